using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chapters of one union page (union id = page index + 1), read from the cached story list
/// (UserSession.storyList, story/storyList). The last chapter is the current one: it is the
/// storyGroup and the page shows its background. A union with no chapters reports null.
/// </summary>
public class ChapterSelectGroup : MonoBehaviour
{
	[SerializeField] ChapterSelectItem m_ChapterPrefab;

	readonly List<ChapterSelectItem> m_Chapters = new List<ChapterSelectItem>();

	public ChapterSelectItem storyGroup { get; private set; }

	public void Init(int pageIndex, Action<ChapterSelectItem> onUpdateChapter, Action<StorySelectItem> onClickStory)
	{
		MenuData mainStory = UserSession.storyList.ValueList.Find(m => m.UnionId == (uint)(pageIndex + 1));
		int count = mainStory != null ? mainStory.Chapters.Count : 0;
		for (int i = 0; i < count; i++)
		{
			if (i >= m_Chapters.Count)
			{
				ChapterSelectItem chapter = Instantiate(m_ChapterPrefab);
				chapter.transform.SetParent(transform, false);
				m_Chapters.Add(chapter);
			}
			m_Chapters[i].gameObject.SetActive(true);
			m_Chapters[i].Init(mainStory, mainStory.Chapters[i], onClickStory);
		}
		for (int i = count; i < m_Chapters.Count; i++) m_Chapters[i].gameObject.SetActive(false);
		storyGroup = count > 0 ? m_Chapters[count - 1] : null;
		onUpdateChapter(storyGroup);
	}

	/// <summary>The chapters need no resources of their own: onEnd runs at once.</summary>
	public void Load(Action onEnd)
	{
		onEnd();
	}

	public void HideStory()
	{
		foreach (ChapterSelectItem chapter in m_Chapters) chapter.HideStory();
	}
}
