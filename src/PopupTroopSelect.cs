/*
 * Init keeps the callbacks, restores the last chosen deck index from player prefs and pages the
 * deck view to it. Each page change updates and saves that index, so the buttons and the next
 * opening use the deck last shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 部隊選択 (pick the deck to go with; unit edit and auto edit from here)
public class PopupTroopSelect : MonoBehaviour
{
	[SerializeField]
	private BattleDeck m_Deck;
	[SerializeField]
	private Text m_SupportNameText;
	private List<DeckData> m_Decks;
	private int m_DeckIndex;
	private Action<int> m_OnGo;
	private Action m_OnBack;
	private Action m_OnUnitEdit;
	private Action<int> m_OnAutoEdit;
	private Action m_OnRedisp;

	public void Init(int areaNum, GameRecord area, List<DeckData> decks, FriendProfile support, Action<int> onGo, Action onBack, Action onUnitEdit, Action<int> onAutoEdit, Action onRedisp)
	{
		m_Decks = decks;
		m_OnGo = onGo;
		m_OnBack = onBack;
		m_OnUnitEdit = onUnitEdit;
		m_OnAutoEdit = onAutoEdit;
		m_OnRedisp = onRedisp;
		m_DeckIndex = PlayerPrefsHelper.GetIntPref(PrefKey.SelectingDeckIndex, 0);
		m_SupportNameText.text = support != null ? support.UserName : string.Empty;
		// No sprites are supplied. Tapping a card opens its detail with
		// SceneId.MenuStageBattleSelect.
		m_Deck.Init(decks, null, new Dictionary<uint, Sprite>(), m_DeckIndex, OnPageChanged, (mstCardId, cardUid) => UserSession.OpenCardDetail(mstCardId, cardUid, SceneId.MenuStageBattleSelect, null));
		Disp();
	}

	public void Disp()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	private void OnPageChanged(int page)
	{
		m_DeckIndex = page;
		PlayerPrefsHelper.SetIntPref(PrefKey.SelectingDeckIndex, page);
	}

	public void OnGoButton() { m_OnGo(m_DeckIndex); }
	/// <summary>
	/// Hides before the back callback runs.
	/// </summary>
	public void OnBackButton() { Hide(); m_OnBack(); }
	public void OnUnitEditButton() { m_OnUnitEdit(); }
	/// <summary>
	/// Auto edit gets the current index first, then the redisplay callback runs.
	/// </summary>
	public void OnAutoEditButton() { m_OnAutoEdit(m_DeckIndex); m_OnRedisp(); }
}
