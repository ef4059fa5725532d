/*
 * Builds a vertical list of stage items, one per quest chapter, and opens a single shared quest
 * panel inside whichever item is tapped. Tapping the open item closes it. Tapping another item
 * collapses the previous one, grows the new one by the panel's height, and moves the panel into
 * it. While m_AnimCoroutine is set, stage taps are ignored. Quest and detail taps are passed on
 * with openingIndex as the chapter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleSelectGroup : MonoBehaviour
{
	[SerializeField]
	[Header("--ステージボタン管理用")]
	[Header("----ステージ関係")]
	private MenuButtonGroup m_StageButtonGroup;

	[SerializeField]
	[Header("--スクロール機能")]
	private UnityEngine.UI.ScrollRect m_ScrollRect;

	[SerializeField]
	[Header("--ステージ項目")]
	private StageSelectItem m_StageSelectPref;

	[SerializeField]
	[Header("--クエスト管理用")]
	[Header("----クエスト関係")]
	private MenuButtonGroup m_QuestButtonGroup;

	[SerializeField]
	[Header("クエスト選択グループ")]
	private QuestSelectGroup m_QuestGroup;

	[SerializeField]
	[Header("アトラス")]
	private UnityUIAtlas m_Atlas;

	private System.Action<int, int> m_OnSelectQuest;

	public int openingIndex { get; private set; }

	private MenuStageBattleSelect m_StageBattleSelect;

	private const int NULL_CHAPTER_INDEX = -1;	// ストーリー章を選択していないときのインデックス

	private List<StageSelectItem> m_Items;

	private StageSelectItem m_OpeningItem;

	private Coroutine m_AnimCoroutine;

	private void Start()
	{
		CommonUI.Show(CommonUI.PageKind.Battle);
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.ShowBP();
		CommonUI.ShowStone();

		m_StageButtonGroup.onClickEvent += OnClickStage;
		m_QuestButtonGroup.onClickEvent += OnClickQuest;
	}

	/// <summary>
	/// Must run before InitOpenStage or any tap, since SelectStage indexes into m_Items.
	/// </summary>
	public void Init(System.Action<int, int> onSelectquest, List<QuestChapter> questList, System.Action<int, int> onSelectAreaDetail)
	{
		m_OnSelectQuest = onSelectquest;
		m_OnSelectAreaDetail = onSelectAreaDetail;

		m_Items = new List<StageSelectItem> ();

		for (int i = 0; i < questList.Count; i++)
		{
			var item = Instantiate(m_StageSelectPref);
			item.transform.SetParent(m_ScrollRect.content.transform);
			item.transform.localPosition = new Vector3( 0, 0, 0 );
			item.transform.localScale = new Vector3( 1,1,1 );
			item.Init (i, questList [i]);
			m_Items.Add (item);
		}
		// Runs only after every item has been placed under the scroll content.
		m_StageButtonGroup.ResetChildReference ();
		openingIndex = NULL_CHAPTER_INDEX;
	}

	/// <summary>
	/// 前回開いていたステージリストを開く
	/// </summary>
	/// <returns>The open stage.</returns>
	public IEnumerator InitOpenStage (int _openNum)
	{
		SelectStage(_openNum, false );

		yield return new WaitForSeconds(0.2f );

		// Example with 5 items: count becomes 4, then 3. Opening index 1 gives (3-1)/3 ≈ 0.67.
		// Opening index 4 gives -1/3, which is clamped to 0, the bottom of the list.
		float count = m_Items.Count - 1;
		if (count > 0) count -= 1;
		
		float rate = Mathf.Max( (count - _openNum) / count, 0 );
		m_ScrollRect.verticalNormalizedPosition = rate;
	}

	private void OnClickStage(int index)
	{
		SelectStage(index, true);
	}

	private void SelectStage(int index, bool playSe)
	{
		// Taps made while an open or close animation runs are dropped.
		if (m_AnimCoroutine != null)
			return;

        // Tapping the chapter that is already open closes it, so each item acts as a toggle.
        if (openingIndex == index)
        {
            CloseQuest();
			SoundManager.PlaySE (SoundManager.ButtonType.Back);
        }
		else
		{
			if(playSe) SoundManager.PlaySE (SoundManager.ButtonType.Select);
			openingIndex = index;
			m_AnimCoroutine = StartCoroutine(ShowStoryCoroutine(m_Items [index]));
		}
    }

	private IEnumerator ShowStoryCoroutine(StageSelectItem item)
	{
		RectTransform uiQuestRt = m_QuestGroup.rectTransform;

		if (m_OpeningItem != null)
		{
			yield return m_QuestGroup.Hide ();
			// This shrink is not awaited, so the old item shrinks while the new one grows.
			m_OpeningItem.ResizeAnime (item.baseHeight, TweenRunner.EasingType.OutQuad, false);
		}

		m_OpeningItem = item;
		yield return item.ResizeAnime(item.baseHeight + uiQuestRt.sizeDelta.y, TweenRunner.EasingType.OutQuad, true);

		// The panel is moved into the item only after the grow finishes, and is set 16 units from
		// the item's anchor. Only its height is kept.
		uiQuestRt.SetParent(item.rectTransform, false);
		uiQuestRt.anchoredPosition = new Vector2(0, 16);
		uiQuestRt.sizeDelta = new Vector2( 0f, uiQuestRt.sizeDelta.y );

        m_QuestGroup.Show(item.m_dataQest , OnClickDetile );

		m_AnimCoroutine = null;
    }

	/// <summary>
	/// Returns null when nothing is open. Otherwise it returns the close coroutine, so callers can
	/// yield on it.
	/// </summary>
	public YieldInstruction CloseQuest()
	{
		if (openingIndex == NULL_CHAPTER_INDEX)
			return null;

		if (m_AnimCoroutine != null)
			StopCoroutine(m_AnimCoroutine);

		m_AnimCoroutine = StartCoroutine(CloseQuestCoroutine(m_Items [openingIndex]));
		// Cleared at once, so openingIndex already reads -1 while the close animation still runs.
		openingIndex = NULL_CHAPTER_INDEX;
		return m_AnimCoroutine;
	}

	private IEnumerator CloseQuestCoroutine(StageSelectItem item)
	{
		yield return m_QuestGroup.Hide ();

		yield return m_OpeningItem.ResizeAnime (item.baseHeight, TweenRunner.EasingType.OutQuad, false);

		m_AnimCoroutine = null;
    }

    private void OnClickQuest(int index)
	{
		SoundManager.PlaySE (SoundManager.ButtonType.Common);
        if (m_OnSelectQuest != null)
            m_OnSelectQuest.Invoke(openingIndex , index);
    }

    private System.Action<int,int> m_OnSelectAreaDetail;    // 章詳細が押された際のコールバック( ichapter , index )

    private void OnClickDetile(int index)
    {
		SoundManager.PlaySE (SoundManager.ButtonType.Common);
		if (m_OnSelectAreaDetail != null) m_OnSelectAreaDetail.Invoke(openingIndex , index );
    }
}
