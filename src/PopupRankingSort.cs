/*
 * Shows a sort popup that builds one item per choice in a two-column grid and passes the tapped
 * index to the caller's callback before closing. Open must run first, since it stores the callback
 * that OnItemClick invokes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupRankingSort : PopupBase
{
	[SerializeField]
	private GameObject m_ItemObj;

	[SerializeField]
	private GridLayoutGroup m_Grid;

	[SerializeField]
	private RectTransform m_RectTra;

	[SerializeField]
	private UtilScrollRectSe m_ScrollSE;

	private Action<int> m_OnSelect;

	private static readonly string SortTitleKey = "common_sort";

	public void OnEnter()
	{
		SoundManager.PlaySE(3u, false);
		OnClose();
	}

	private void OnItemClick(int index)
	{
		SoundManager.PlaySE(2u, false);
		// Depends on Open having stored this callback.
		m_OnSelect(index);
		OnClose();
	}

	public void OnClose()
	{
		// Both closing paths, confirm and item tap, come through here.
		m_ScrollSE.ScrollEnabled = false;
		Close();
	}

	public void Open(RecordLoader record, int selectedIndex, Action<int> onSelect)
	{
		m_OnSelect = onSelect;
		// The height is one row for every two choices, rounded up. For example, 5 choices with
		// cell 40 and spacing 10 give 150, and 4 choices give 100.
		float num = (float)Math.Ceiling((double)record.Choices.Count / 2.0) * (m_Grid.cellSize.y + m_Grid.spacing.y);
		m_RectTra.sizeDelta = new Vector2(m_RectTra.sizeDelta.x, num);
		for (int i = 0; i < record.Choices.Count; i++)
		{
			GameObject obj = UnityEngine.Object.Instantiate(m_ItemObj);
			NumberFormatter.AttachChild(m_Grid.gameObject, obj);
			obj.GetComponent<MenuRankingSortItem>().Init(i, record.Choices[i], selectedIndex == i);
			// The first choice is hidden when PrimaryValue is zero, but it still counts toward the
			// height and keeps index 0.
			if (i == 0 && record.PrimaryValue == 0)
			{
				obj.gameObject.SetActive(value: false);
			}
		}
		ButtonGroup.onClickEvent += OnItemClick;
		// This runs after every item is attached, so it sees the full set of children.
		ButtonGroup.ResetChildReference();
		Open(TextLocalizer.GetText(SortTitleKey, string.Empty), OnEnter);
	}
}
