using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One chapter of a union's main story: a StorySelectItem per story of the chapter, made from the
/// story template under the story root.
/// </summary>
public class ChapterSelectItem : MonoBehaviour
{
	[SerializeField] StorySelectItem m_StoryPrefab;
	[SerializeField] Transform m_StoryRoot;

	public MenuData mainStory { get; private set; }
	public MenuData.ChapterData chapterData { get; private set; }
	public List<StorySelectItem> Items { get; } = new List<StorySelectItem>();

	public void Init(MenuData _mainStory, MenuData.ChapterData _chapterData, Action<StorySelectItem> onClickStory)
	{
		mainStory = _mainStory;
		chapterData = _chapterData;
		for (int i = 0; i < chapterData.Stories.Count; i++)
		{
			if (i >= Items.Count)
			{
				StorySelectItem story = Instantiate(m_StoryPrefab);
				story.transform.SetParent(m_StoryRoot, false);
				Items.Add(story);
			}
			Items[i].gameObject.SetActive(true);
			Items[i].Init(this, i, onClickStory);
		}
		for (int i = chapterData.Stories.Count; i < Items.Count; i++) Items[i].gameObject.SetActive(false);
	}

	public void HideStory()
	{
		foreach (StorySelectItem story in Items) story.gameObject.SetActive(false);
	}
}
