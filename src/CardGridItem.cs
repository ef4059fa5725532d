/*
 * Binds one card to a list cell. Set stores the card, index and both tap callbacks, then turns
 * every mask and icon off and the tap sound back on. Each Set…Enbale or SetLock call keeps its
 * flag and the matching object's visibility in step. OnItemTap and OnItemLongTap pass the item
 * itself to the stored callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One card in a CardList: holds its card (callbackData), its tap and long-tap callbacks and the
/// masks and icons the select screens switch on and off.
/// </summary>
public class CardGridItem : BaseGridItem
{
	[SerializeField] public GameObject normalObj;
	[SerializeField] GameObject m_EditingMask;
	[SerializeField] GameObject m_SelectingMask;
	[SerializeField] GameObject m_RemoveMask;
	[SerializeField] GameObject m_LockIcon;
	[SerializeField] GameObject m_BreakAwayIcon;
	[SerializeField] GameObject m_AddDispObj;
	[SerializeField] Text m_LevelLbl;

	Action<CardGridItem> m_OnClick;
	Action<CardGridItem> m_OnLongClick;
	/// <summary>
	/// Starts true and Set turns it back on, so only a SetSeEnable(false) made after Set silences
	/// the tap.
	/// </summary>
	bool m_SeEnable = true;

	public object callbackData { get; private set; }
	public int itemIndex { get { return ItemIndex; } }
	public bool isEditing { get; private set; }
	public bool isLocking { get; private set; }
	public bool isSelecting { get; private set; }

	public int GetMaxLimitBreakCount
	{
		// Gives 0 when callbackData is not a CardData4.
		get { var card = callbackData as CardData4; return card != null ? card.LimitBreakMax : 0; }
	}

	public void Set(int index, CardData4 card, Action<CardGridItem> onClick, Action<CardGridItem> onLongClick)
	{
		ItemIndex = index;
		callbackData = card;
		m_OnClick = onClick;
		m_OnLongClick = onLongClick;
		if (m_LevelLbl != null) m_LevelLbl.text = card.Level.ToString();
		// Clearing here means a reused item shows none of its previous card's masks; screens
		// switch them on after Set.
		SetEditingMaskEnbale(false);
		SetSelectingMaskEnbale(false);
		SetRemoveMaskEnbale(false);
		SetLock(false);
		SetBreakAwayReleseIcon(false);
		SetSeEnable(true);
	}

	public void SetOnLongClickCallback(Action<CardGridItem> callback) { m_OnLongClick = callback; }

	public void SetEditingMaskEnbale(bool isEditing) { this.isEditing = isEditing; SetActive(m_EditingMask, isEditing); }

	public void SetSelectingMaskEnbale(bool isSelecting) { this.isSelecting = isSelecting; SetActive(m_SelectingMask, isSelecting); }

	/// <summary>
	/// Unlike editing, selecting and lock, the remove mask keeps no flag, so only its object shows
	/// the state.
	/// </summary>
	public void SetRemoveMaskEnbale(bool isRemove) { SetActive(m_RemoveMask, isRemove); }

	public void SetLock(bool isLock) { isLocking = isLock; SetActive(m_LockIcon, isLock); }

	public void SetBreakAwayReleseIcon(bool is_breakaway) { SetActive(m_BreakAwayIcon, is_breakaway); }

	public void SetSeEnable(bool enable) { m_SeEnable = enable; }

	public void SetDispAdd(bool disp) { SetActive(m_AddDispObj, disp); }

	public override void OnItemTap()
	{
		if (m_SeEnable) SoundManager.PlaySE(2u, false);
		if (m_OnClick != null) m_OnClick(this);
	}

	public override void OnItemLongTap()
	{
		if (m_OnLongClick != null) m_OnLongClick(this);
	}

	static void SetActive(GameObject obj, bool active)
	{
		// Unassigned objects are skipped, so a prefab may leave out any mask or icon.
		if (obj != null) obj.SetActive(active);
	}
}
