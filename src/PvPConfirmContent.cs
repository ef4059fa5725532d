/*
 * Builds a PvP confirm panel that shows a user's five-card deck in a list view, a drum view and an
 * info window. Init stores the user data and returns the InitCoro coroutine, which creates and
 * fills the cards from a prefab, wires their detail callbacks and hands them to the list view and
 * the window. Tapping a card in the list opens the drum at that index and hides the effect circle.
 * Tapping the drum's top card goes back to the list and shows the circle. m_isLongClick is shared
 * by the long-press and drum-tap handlers and is cleared only by the detail flow's completion
 * callback.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PvPConfirmContent : MonoBehaviour
{
	const string STATIC_LAYER = "CommonUI";

	/// <summary>
	/// Values are indices into the Effect array passed to Init.
	/// </summary>
	enum ConfirmPart
	{
		eEffCircle,
		eCardGroup,
		eWindow,
		eConfirm,
	}

	enum CardListKind
	{
		List,
		Drum,
	}

	[SerializeField, Header("カードプレハブ")]
	CardInfo m_CardOrigin;

	[SerializeField, Header("カードグループ")]
	PvPCardGroup m_CardGroup;

	[SerializeField, Header("情報窓")]
	PvPInfoWindow m_ConfirmInfoWindow;

	[SerializeField, Header("カード確認ドラム")]
	PvPCardDrum m_CardsDrum;

	//--------------------------------------------------------------------
	const int CardNum = 5;
	/// <summary>
	/// One slot per card, filled in InitCoro and shared by the list view and the drum view.
	/// </summary>
	CardInfo[] m_Cards;
	GameObject m_EfeCircle;
	EnemyUserInfo m_pvpUserData;
	bool m_isLongClick;

	//--------------------------------------------------------------------
	public void InitTransform(Transform trns, Transform parent, Transform trnsData)
	{
		trns.SetParent(parent);
		trns.localPosition = trnsData.localPosition;
		trns.localScale = trnsData.localScale;
	}

	//--------------------------------------------------------------------
	public YieldInstruction Init(EnemyUserInfo userData, MenuPvPBattleConfirm.PvPSide userType, GameObject[] Effect)
	{
		// This must be set before the coroutine starts, because InitCoro reads it.
		m_pvpUserData = userData;
		
		return StartCoroutine(InitCoro(userType, Effect));
	}

	public IEnumerator InitCoro(MenuPvPBattleConfirm.PvPSide userType, GameObject[] Effect)
	{
		//エフェクトサークルを取得
		m_EfeCircle = Effect[(int)ConfirmPart.eEffCircle];
		m_isLongClick = false;


		//ドラム・カードグループの生成と初期化
		{
			//展開ドラムをオフにする
			m_CardsDrum.Init(Effect[(int)CardListKind.Drum], OnClickDrumTopCard);
			m_CardsDrum.gameObject.SetActive(false);

			//カード情報の生成と初期化
			m_Cards = new CardInfo[CardNum];

			// The side picks where the level data comes from. It is indexed only for non-zero card
			// types.
			var deckDatas = userType == MenuPvPBattleConfirm.PvPSide.MyData ? 
				UserSession.ABOKKKPJMEA(m_pvpUserData.Deck) :
				m_pvpUserData.Deck.MFMKHNGIGBL;

			for (int i = 0; i < CardNum; ++i)
			{
				m_Cards[i] = Instantiate(m_CardOrigin);

				// If the deck list holds 3 entries, slots 3 and 4 get type 0 and level 0.
				uint cardType = m_pvpUserData.Deck.JKNMLLOOFCI.Count > i ? m_pvpUserData.Deck.JKNMLLOOFCI[i] : 0u;
				var cardLv		= cardType != 0u ? deckDatas[i].DCAOMOLPNFG : 0;
				// Each card finishes its Init before the next one is created.
				yield return m_Cards[i].Init(cardType, cardLv);

				// Reuses cardType above, so a deck list shorter than CardNum yields an empty slot.
				var cardId = cardType;
				var ownerUserId = m_pvpUserData.UserId;
				m_Cards[i].CardDetailSetCallback(cardId, ownerUserId, (cardNum, cardUserId) =>
				{
					// A zero card number marks an empty slot, so no detail opens.
					if (cardNum != 0)
					{
						uint userId = cardUserId;
						// A user id of 0 falls back to the session's own user.
						if (userId == 0)
							userId = UserSession.UserId;
						UserSession.PFICNBHOINL(cardNum, userId, SceneId.MenuPvPBattleConfirm, null, null);
						SoundManager.PlaySE(2u, false);
					}
				});

				m_Cards[i].LongCallbackComponentSet(false); //長押し機能はSEを無しで設定
			}
	
			//一覧ビューへ
			m_CardGroup.Init(OnClickCardGroup, OnLongClickCardGroup);
			m_CardGroup.CardInit(m_Cards);
		
			
			m_ConfirmInfoWindow.Init(m_pvpUserData, userType);
		}
	}

	public void OnClickCardGroup(int cardIdx)
	{
		//ドラムビューへ
		m_CardsDrum.gameObject.SetActive(true);
		m_CardsDrum.CardInit(m_Cards, cardIdx);
		m_EfeCircle.gameObject.SetActive(false);
	}

	void OnClickDrumTopCard()
	{
		if (m_isLongClick)	//長押しだったらリターン
			return;

		//一覧ビューへ
		m_CardGroup.gameObject.SetActive(true);
		m_CardGroup.CardInit(m_Cards);
		m_EfeCircle.gameObject.SetActive(true);

		SoundManager.PlaySE(1u, false);
	}
	private void OnLongClickCardGroup(int cardIdx)
	{
		uint cardId = m_pvpUserData.Deck.JKNMLLOOFCI[cardIdx];
		if ( cardId == 0)
			return;

		if (m_isLongClick)	//長押しだったらリターン
			return;

		m_isLongClick = true;
		
		uint userId = m_pvpUserData.UserId;

		if (userId == 0)
			userId = UserSession.UserId;

		// The completion callback clears the flag, so further long presses and drum taps are
		// blocked until the detail flow ends.
		UserSession.PFICNBHOINL(cardId, userId, SceneId.MenuPvPBattleConfirm, null, () => { m_isLongClick = false; });
		SoundManager.PlaySE(2u, false);
	}

	public void StopDrumEffect()
	{
		m_CardsDrum.AllStopEffect();
	}
}
