/*
 * Shows the details screen for one card. Init reads the menu's parameters and gets a CardData4,
 * either passed in or fetched from "card/cardDetail". InitSetCardStatusCoroutine then creates the
 * card image and its overlay objects under CommonUI's front root, fills the labels and sets up the
 * evolution and lock controls. After that, the screen runs on button handlers. A small zoom state
 * machine moves the card between NORMAL, ZOOM and ZOOM_DECO, guarded by m_IsAnim. Locking and
 * album removal go through API requests. Leaving through OnBack, OnMoveCardStory or OnExit
 * destroys the overlay objects through CardInfoDelete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using System;

/// <summary>
/// カードステータス.
/// </summary>
public class CardStatus : BaseMenu
{
	/// <summary>
	/// Zoom states visited in the order NORMAL → ZOOM → ZOOM_DECO → NORMAL: OnCardZoom leaves
	/// NORMAL and OnZoomChangeState advances the other two.
	/// </summary>
	private enum ZoomState : int
	{
		NORMAL = 0,	//通常.
		ZOOM_DECO,	//デコっている拡大.
		ZOOM,		//拡大.
	}
	private ZoomState m_ZoomCardState;
	private SceneId m_BackMenu;	//戻るメニュー格納.
	private bool m_IsCardLock;
	private bool m_IsCardEvolution;
	private uint m_BeforeEvolvedCardId; // 進化前カードID.
	private uint m_AfterEvolvedCardId;  // 進化後カードID.
	private uint m_MstCardId;			// マスタカードID.
	[SerializeField]
	Text m_LevelLbl;			//レベル.
	[SerializeField]
	Text m_LimitBreakLbl;		//限界突破.
	[SerializeField]
	Text m_LimitBreakMaxLbl;		//限界突破.
	[SerializeField]
	TestGauge m_ExpGauge;		//経験値ゲージ.
	[SerializeField]
	Text m_ExpGaugeValueLbl;
	[SerializeField]
	Text m_HpLbl;				//体力.
	[SerializeField]
	Text m_AtkLbl;				//攻撃.
	[SerializeField]
	Text m_DeffenceLbl;         //防御.
	[SerializeField]
	Text m_SpeedLbl;            //速度.
	[SerializeField]
	Text m_SkillNameLbl;        //スキル名.
	[SerializeField]
	Text m_SkillContentLbl;     //スキル内容.
	[SerializeField]
	Text m_SpecialSkillContentLbl; //特殊スキル内容.
	[SerializeField]
	Text[] m_PersonalmapNameLbls; //個人マップ名.
	[SerializeField]
	Text m_PersonalMapValLbl; //個人マップ用LBL.
	[SerializeField]
	DeformationalImage m_PersonalMap; // PersonalMap.
	[SerializeField]
	GameObject m_PrefabCardInfo;    //カード情報
	[SerializeField]
	Image m_CardLockImg;

	[SerializeField]
	Text m_EvolutionChangeLbl;
	[SerializeField]
	GameObject m_EvolutionChangeBtn;

	[SerializeField]
	GameObject m_PrefabCardLockIcon;	//カード施錠アイコン.
	[SerializeField]
	GameObject m_PrefabCardZoomTapGuard;	//カード拡大用タップガード.

	[SerializeField]
	GameObject m_PrefabZoomSideBar;     // サイドバー.
	[SerializeField]
	GameObject m_PrefabZoomCover;     // カバー.

	[SerializeField]
	GameObject m_CardBgBrown;     //カード茶色背景.
	[SerializeField]
	GameObject m_CardBgPink;        //カードピンク背景.

	[SerializeField]
	private UnityUIAtlas m_StoryAtlas;       // アトラス.  
	[SerializeField]
	private SwitchObject m_LockOrRemoveSwitch;
	[SerializeField]
	private SwitchObject m_StatusDispSwitch;
	[SerializeField]
	GameObject m_CardStoryButton;
	[SerializeField]
	private GameObject m_IllustratorObj;        // 絵師.
	[SerializeField]
	private Text m_IllustratorText;             // 絵師.

	/// <summary>
	/// Created by InitSetCardStatusCoroutine and parented to CommonUI's front root rather than to
	/// this menu, so CardInfoDelete must destroy it explicitly; the same holds for the four objects
	/// below.
	/// </summary>
	CardInfo m_CardInfo;
	GameObject m_CardLockIcon;
	UtilObjectMove m_CardObjectMove;
	GameObject m_CardZoomTapGuard;
	GameObject m_CardZoomSideBar;
	GameObject m_CardZoomCover;

	/// <summary>
	/// Compared with UserSession.UserId to decide whether the lock/remove control is shown for a
	/// card opened outside the album.
	/// </summary>
	UInt32 m_TargetUserId;

	/// <summary>
	/// Resting position and scale of the card image in NORMAL state; the shrink animation in
	/// OnZoomChangeState returns the card here.
	/// </summary>
	private static readonly Vector3 CARDINFO_OBJ_POS = new Vector3(-391.5f, 9.5f);
	private static readonly Vector3 CARDINFO_OBJ_SCALE = new Vector3(0.54f, 0.54f, 1.0f);
	private static readonly Vector3 CARDINFO_OBJ_CHANGED_SCALE = new Vector3(0f, 0f, 90f);
	private static readonly Vector3 CARDINFO_LOCK_ICON_OBJ_POS = new Vector3(-198f, 263f);

	/// <summary>
	/// The locked sprite name is this prefix with CARD_LOCK_IMG_ON_FORMAT appended; see
	/// CardLockSet.
	/// </summary>
	private const string CARD_LOCK_IMG_FORMAT = "cai_icon_key";
	private const string CARD_LOCK_IMG_ON_FORMAT = "_lock";

	/// <summary>
	/// Formats level as current over max, with the max in a smaller rich-text size, e.g. Level 5,
	/// MaxLevel 40 gives "5/&lt;size=24&gt;40&lt;/size&gt;".
	/// </summary>
	private const string LEVEL_FORMAT = "{0}/<size=24>{1}</size>";
	private const string LIMIT_BREAK_FORMAT = "{0}/";
	private const string EXP_FORMAT = "{0} / {1}";
	private const string HYPHN_FORMAT = "-";
	private const string PERCENT_FORMAT = "{0}%";
	private const float ROTATE_MOVE_SPEED = 0.2f;

	private CardData4 m_CardParam;

	/// <summary>
	///  初期化.
	/// </summary>
	/// <param name="hash">パラメータ.</param>
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		// Reset on every entry so that OnExit knows whether the overlay objects still need
		// destroying.
		m_IsCardDelete = false;
		CommonUIInitialize();
		m_ZoomCardState = ZoomState.NORMAL;
		m_IsAnim = false;

		// Set to 1 by OnMoveCardStory when the card story menu returns here. This path only
		// rebuilds the display from m_CardParam if it is set, and returns before back_menu and
		// backData are read, so those fields keep their current values.
		if (hash.ContainsKey("back_cardStatusFlg") && (int)hash["back_cardStatusFlg"] == 1)
		{
			if(m_CardParam != null)
				StartCoroutine(InitSetCardStatusCoroutine(m_CardParam, () => 
				{
					ScreenManager.FadeIn(() =>
						{
							ScreenManager.SuppressTransition = false;
						});
				}));
			return;
		}

		m_BackMenu = (SceneId)ParamReader.GetValue<int>(hash, "back_menu", 0); // 戻るべきメニュー.

		m_BackDataHash = new Dictionary<string, object>();
		if(hash.ContainsKey("backData"))
		{
			m_BackDataHash = (Dictionary<string, object>)hash["backData"];
		}

		m_MstCardId = ParamReader.GetValue<uint>(hash, "mstCardId", 0u);
		// アルバムから遷移してきた場合.
		m_LockOrRemoveSwitch.IsOn = ParamReader.GetValue<int>(hash, "albumFlag", 0) == 1;

		m_IsAlbam  = hash.ContainsKey ("albumFlag");

		m_HaveEvolutionFlg = ParamReader.GetValue<bool>(hash, "haveEvolutionFlg", false);
		if (hash.ContainsKey("cardParam"))
		{
			// A nonzero MstCardId in the passed data overrides the "mstCardId" parameter, because
			// InitSetCardStatusCoroutine looks up the master card by m_MstCardId.
			m_CardParam = (CardData4)hash["cardParam"];  //型をキャスト.
			if (m_CardParam.MstCardId != 0)
			{
				m_MstCardId = m_CardParam.MstCardId;
			}
			StartCoroutine(InitSetCardStatusCoroutine(m_CardParam, () => 
			{
				ScreenManager.FadeIn(() =>
					{
						ScreenManager.SuppressTransition = false;
					});
			}));
		}
		else if(hash.ContainsKey("mstCardId") && hash.ContainsKey("targetUserId"))
		{
			Hashtable param = new Hashtable();
			param["userID"] = UserSession.UserId;
			param["targetUserID"] = (uint)hash["targetUserId"];
			param["mstCardID"] = (uint)hash["mstCardId"];
			m_TargetUserId = (uint)hash["targetUserId"];

			Api.Request("card/cardDetail", param, GetCardStatusSuccess, GetCardStatusFaild, true);
		}

	}

	private bool m_IsAlbam;
	private bool m_IsAnim;

	private Dictionary<string, object> m_BackDataHash;

	/// <summary>
	/// Builds m_CardParam from the "cardData" entry of the reply and runs the same setup and
	/// fade-in as the direct path in Init.
	/// </summary>
	private void GetCardStatusSuccess(object result)
	{
		if(result != null)
		{
			DataReader resultData = new DataReader(result);
			if(resultData != null)
			{
				m_CardParam = new CardData4(resultData.GetValue<object>("cardData"));

				if(m_CardParam != null)
				{
					StartCoroutine(InitSetCardStatusCoroutine(
						m_CardParam,
						() =>
						{
							ScreenManager.FadeIn(() =>
								{
									ScreenManager.SuppressTransition = false;
								});
						}));
				}
			}
		}
	}

	private IEnumerator GetCardStatusFaild()
	{
		yield return null;
	}

	/// <summary>
	/// Initialies the set card status coroutine.
	/// </summary>
	/// <returns>The set card status coroutine.</returns>
	IEnumerator InitSetCardStatusCoroutine(CardData4 cardParam, Action endCallback = null)
	{
		//キャラ画像色替え.
		CardMaster mstCard = null;
		// An id of 0 leaves mstCard null, which hides the illustrator, skips the skill and
		// experience section and hides the evolution and story buttons.
		if(m_MstCardId != 0)
			mstCard = MasterTable<CardMaster>.Lookup(m_MstCardId.ToString());

		// When cardParam is null, no overlay objects are created, yet the evolution, status and
		// lock/remove controls below are still set.
		if(cardParam != null)
		{
			m_CardZoomSideBar = Instantiate<GameObject>(m_PrefabZoomSideBar);
			m_CardZoomSideBar.transform.SetParent(CommonUI.GetFrontRoot(), false);
			m_CardZoomSideBar.SetActive(false);
			
			GameObject objcardInfo = Instantiate<GameObject>(m_PrefabCardInfo);

			if(objcardInfo.GetComponent<CardInfo>() != null)
			{
				m_CardInfo = objcardInfo.GetComponent<CardInfo>();
			}

			m_CardInfo.transform.SetParent(CommonUI.GetFrontRoot(), false);
			m_CardInfo.transform.localPosition = CARDINFO_OBJ_POS;
			m_CardInfo.transform.localScale = CARDINFO_OBJ_SCALE;
			m_CardObjectMove = m_CardInfo.GetUtilObjectMove;

			if(m_CardInfo != null)
			{
				//カード画像表示.
				yield return m_CardInfo.InitSetCoroutine(m_MstCardId, cardParam.Rarity);
			}

			// Tapping the card image starts the zoom; later state changes come from the tap guard
			// created below.
			m_CardInfo.SetClickCallback(cardInfo => OnCardZoom());

			// カード施錠アイコン表示.
			m_CardLockIcon = Instantiate<GameObject>(m_PrefabCardLockIcon);
			m_CardLockIcon.transform.SetParent(CommonUI.GetFrontRoot(), false);
			m_CardLockIcon.transform.localPosition = CARDINFO_LOCK_ICON_OBJ_POS;
			m_CardLockIcon.transform.localScale = Vector3.one;

			//カード表示カバー.
			m_CardZoomCover = Instantiate<GameObject>(m_PrefabZoomCover);
			m_CardZoomCover.transform.SetParent(CommonUI.GetFrontRoot(), false);
			m_CardZoomCover.SetActive(false);

			//カード表示用タップガード生成.
			m_CardZoomTapGuard = Instantiate<GameObject>(m_PrefabCardZoomTapGuard);
			m_CardZoomTapGuard.transform.SetParent(CommonUI.GetFrontRoot(), false);
			// The guard covers the screen while zoomed and forwards each tap to OnZoomChangeState.
			m_CardZoomTapGuard.GetComponent<Button>().onClick.AddListener (OnZoomChangeState);
			m_CardZoomTapGuard.SetActive(false);

			//カードステータス表示.
			m_LevelLbl.text = string.Format(LEVEL_FORMAT, cardParam.Level, cardParam.MaxLevel);
			m_LimitBreakLbl.text = string.Format (LIMIT_BREAK_FORMAT, cardParam.LimitBreak);
			m_LimitBreakMaxLbl.text = cardParam.LimitBreakMax.ToString();
			// 絵師.
			m_IllustratorText.text = mstCard != null ? mstCard.Illustrator : string.Empty;
			m_IllustratorObj.SetActive(mstCard != null && !string.IsNullOrEmpty(mstCard.Illustrator));

			//ステータス.
			m_HpLbl.text = cardParam.Hp.ToString();
			m_AtkLbl.text = cardParam.Attack.ToString();
			m_DeffenceLbl.text = cardParam.Defense.ToString();
			m_SpeedLbl.text = cardParam.Speed.ToString();

			if(mstCard != null)
			{
				//スキル
				m_SkillNameLbl.text = mstCard.SkillName;
				string currentValueStr = string.Empty;
				// Experience is measured against the per-level totals returned by
				// GetMissionRewardValue for a level and rarity; the gauge shows progress within
				// the current level.
				UInt32 currentLvTotalExp = UserSession.GetMissionRewardValue((uint)cardParam.Level, (uint)mstCard.Rarity);
				UInt32 neededLvTotalExp = 0;
				UInt32 nextExp = 0;
				UInt32 currentValue = 0;
				
				//最大
				if(cardParam.Level == cardParam.MaxLevel)
				{
					neededLvTotalExp = UserSession.GetMissionRewardValue((uint)(cardParam.Level - 1), (uint)mstCard.Rarity);
					nextExp = currentLvTotalExp - neededLvTotalExp;
					currentValue = (uint)cardParam.TotalExp - neededLvTotalExp;
					
					currentValueStr = string.Format(EXP_FORMAT, currentValue.ToString("#,0"), HYPHN_FORMAT);
				}
				else
				{
					// Below max level the span runs from this level's total to the next one. For
					// example, totals 400 and 500 with TotalExp 450 give a gauge of 50 of 100 and
					// the text "50 / 100".
					neededLvTotalExp = UserSession.GetMissionRewardValue((uint)(cardParam.Level + 1), (uint)mstCard.Rarity);
					nextExp = neededLvTotalExp - currentLvTotalExp;
					currentValue = (uint)cardParam.TotalExp - currentLvTotalExp;
					
					currentValueStr = string.Format(EXP_FORMAT, currentValue.ToString("#,0"), nextExp.ToString("#,0"));
				}
				
				m_ExpGauge.Init(currentValue, nextExp);
				m_ExpGaugeValueLbl.text = currentValueStr;
			}

			//特殊スキル.
			m_SpecialSkillContentLbl.text = cardParam.SpecialSkill;
			m_SpecialSkillContentLbl.gameObject.SetActive(!string.IsNullOrEmpty(cardParam.SpecialSkill));
			m_SkillContentLbl.text = cardParam.SkillDescription;

			//個人マップ.
			List<string> personalmapNameList = new List<string>();
			personalmapNameList = UserSession.GetNoticeTexts(cardParam.MstCardId);
			// Names are written to the labels by position, so the first name goes to the first
			// label and so on.
			for(int i = 0; i < personalmapNameList.Count; i++)
			{
				m_PersonalmapNameLbls[i].text = personalmapNameList[i];
			}
			// The map shape is only redrawn when the card has personal map ids; otherwise the
			// DeformationalImage keeps its previous vertices.
			if(!ArrayUtility.IsNullOrEmpty<int>(cardParam.PersonalMapIds))
			{
				List<Vector2> pointList = new List<Vector2>();
				pointList = UserSession.ConvertMapCoordinates(cardParam.PersonalMapIds);
				m_PersonalMap.SetVertices(pointList);
			}
			//個人進化合計値.
			int personalMapValue = Mathf.FloorToInt((cardParam.PersonalEvolutionBonus / 100f) * 100f);
			m_PersonalMapValLbl.text = string.Format(PERCENT_FORMAT, personalMapValue);

			//施錠されているなら.
			CardLockSet(cardParam.IsLock);
		}

		// For an EvolutionType of 1, this card is the evolved form and CardNo gives its earlier
		// form. For a card that has an evolution, EvolutionCardId gives the later form. In both
		// cases the button starts on the card's own form.
		if(mstCard != null && mstCard.EvolutionType == 1)
		{
			m_AfterEvolvedCardId = m_MstCardId; // 自身が進化後.
			m_BeforeEvolvedCardId = mstCard.CardNo;
			m_EvolutionChangeBtn.SetActive(true);
			EvolvedChangeBtnSet(true);
		}
		else if(mstCard != null && m_HaveEvolutionFlg)
		{
			m_AfterEvolvedCardId = mstCard.EvolutionCardId;
			m_BeforeEvolvedCardId = m_MstCardId; // 自身が進化前.
			m_EvolutionChangeBtn.SetActive(true);
			EvolvedChangeBtnSet(false);
		}
		else
		{
			m_EvolutionChangeBtn.SetActive(false);
		}

		// 所持しているカード.
		bool isMine = cardParam != null && cardParam.MstCardId != 0;
		m_StatusDispSwitch.IsOn = isMine;
		
		// The story button appears only for a known master card with rarity above 1.
		m_CardStoryButton.SetActive(m_MstCardId != 0 && mstCard != null && mstCard.Rarity > 1);

		if(isMine)
		{
			// アルバムから開いた.
			if(m_IsAlbam)
			{
				m_LockOrRemoveSwitch.gameObject.SetActive(true);
			}
			// 手札から開いた.
			else
			{
				// For a card opened outside the album, the lock/remove control appears only when
				// the card's owner is the signed-in user.
				m_LockOrRemoveSwitch.gameObject.SetActive(m_TargetUserId == UserSession.UserId);
			}
		}
		else
		{
			m_LockOrRemoveSwitch.gameObject.SetActive(false);
		}

		if(endCallback != null)
		{
			endCallback();
		}
	}


	/// <summary>
	/// カードのカード拡大処理(ボタン用).
	/// </summary>
	public void OnCardZoom ()
	{
		// m_IsAnim blocks re-entry only outside NORMAL state; the scale animation is started only
		// from NORMAL.
		if(m_ZoomCardState != ZoomState.NORMAL)
		{
			if (m_IsAnim) {
				return;
			}
		}
		m_IsAnim = true;
		SoundManager.PlaySE (1, false);

		m_CardZoomTapGuard.SetActive(true);

		if (m_IsCardLock) {
			m_CardLockIcon.SetActive (false);
		}

		// Backgrounds and the lock icon are hidden for the zoomed view; the shrink callback in
		// OnZoomChangeState shows them again.
		m_CardBgPink.SetActive(false);
		m_CardBgBrown.SetActive(false);

		Vector3 movePos =  CARDINFO_OBJ_POS;

		Vector3 cardRot = Vector3.zero;

		if(m_ZoomCardState == ZoomState.NORMAL)
		{
			m_CardObjectMove.ScaleRotateMoveObj(ROTATE_MOVE_SPEED, Vector3.one , CARDINFO_OBJ_CHANGED_SCALE, movePos, cardRot, () => 
			{
				// The state changes and the side bar appears only when the enlarge animation
				// finishes, so taps on the guard are ignored until then by the m_IsAnim check.
				m_ZoomCardState = ZoomState.ZOOM;
				m_IsAnim = false;
				m_CardZoomSideBar.SetActive(true);
			});
		}
	}

	/// <summary>
	/// ズーム状態変更.
	/// </summary>
	public void OnZoomChangeState()
	{
		if (m_IsAnim) {
			return;
		}
		m_IsAnim = true;
		Vector3 cardRot = Vector3.zero;
		Vector3 movePos =  CARDINFO_OBJ_POS;
		switch(m_ZoomCardState)
		{
			// カード拡大状態ならデコ 表示.
			case ZoomState.ZOOM:
				m_CardInfo.SetDecoration(false);
				m_CardZoomCover.SetActive(true);
				m_ZoomCardState = ZoomState.ZOOM_DECO;
				m_IsAnim = false;
				break;
			// カード拡大状態デコ中はデコをやめる.
			case ZoomState.ZOOM_DECO:
				m_CardInfo.SetDecoration(true);
				m_CardZoomSideBar.SetActive(false);
				m_CardZoomCover.SetActive(false);
				m_CardObjectMove.ScaleRotateMoveObj(ROTATE_MOVE_SPEED, CARDINFO_OBJ_SCALE , Vector3.zero, cardRot, movePos, () => 
					{
						m_CardZoomTapGuard.SetActive(false);
						if(m_IsCardLock)
						{
							m_CardLockIcon.SetActive(true);
						}
						
						m_CardBgPink.SetActive(true);
						m_CardBgBrown.SetActive(true);
					
						m_ZoomCardState = ZoomState.NORMAL;

						m_IsAnim = false;
					});
				break;
			// 通常.
			default:
				break;
		}
	}

	/// <summary>
	/// カードロック.
	/// </summary>
	public void OnCardLock()
	{
		// Ignores presses until CardLockSet has run, once at setup and then again after each reply
		// reaches ApiCardLockSuccess, so only one lock request is active at a time.
		if(m_isLockDone == false)
		{
			return;
		}

		m_isLockDone = false;

		SoundManager.PlaySE (2, false);
		//カードロック対象の切り替え.
		ApiCardLock(!m_IsCardLock);
	}
	/// <summary>
	/// カード進化変更.
	/// </summary>
	public void OnCardEvolvedChange()
	{
		SoundManager.PlaySE (8, false);

		//カード進化変更対象の切り替え.
		EvolvedChangeBtnSet(!m_IsCardEvolution);
	}

	/// <summary>
	/// アルバム削除. 
	/// </summary>
	public void OnRemoveAlbum()
	{

		SoundManager.PlaySE(2, false);
		// Removal happens only if the user confirms; the popup closes either way.
		PopupManager.ShowTwoSelect(
			TextLocalizer.GetText(TextKeys.AlbumResetPopup, string.Empty),
			TextLocalizer.GetText(TextKeys.AlbumNotSeePopupCancel, string.Empty),
			(yes, close) =>
			{
				if(yes)
					ReqRemoveAlbum();
				close();
			});
	}
	
	/// <summary>
	/// アルバム削除. 
	/// </summary>
	void ReqRemoveAlbum()
	{
		Hashtable param = new Hashtable();
		param["userID"] = UserSession.UserId;
		param["mstCardID"] = m_MstCardId;
		
		ScreenManager.SuppressTransition = true;
		// On success the cached album data is dropped and the control switches back from the
		// remove state to the lock state.
		Api.Request("album/releaseAlbum", param, _ =>
		{
			ScreenManager.SuppressTransition = false;
			AlbumRequester.DeleteCache();
			m_LockOrRemoveSwitch.IsOn = false;
		}, null);
	}

	/// <summary>
	/// カードストーリーメニューへ.
	/// </summary>
	public void OnMoveCardStory()
	{
		SoundManager.PlaySE(2, false);

		// back_cardStatusFlg 1 makes Init take its short path when the story menu returns to this
		// screen.
		Dictionary<string, object> moveSceneArgs = new Dictionary<string, object>();
		moveSceneArgs.Add ("selected_card_id", m_MstCardId);
		moveSceneArgs.Add ("back_menu", SceneId.CardStatus);
		moveSceneArgs.Add ("back_cardStatusFlg", 1);

		ScreenManager.FadeOut(() =>
		{
			// Overlay objects live under CommonUI's front root, so they are destroyed before the
			// next menu loads.
			CardInfoDelete();
			UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, moveSceneArgs, false);
		});
	}

	/// <summary>
	/// カードロックAPIボタンコール.
	/// </summary>
	void ApiCardLock(bool isLock)
	{
		Hashtable table = new Hashtable();
		
		table["userID"] = UserSession.UserId;
		table["mstCardID"] = m_MstCardId;
		
		Api.Request("card/cardLock", table, ApiCardLockSuccess, ApiCardLockFaild, true);
	}

	/// <summary>
	/// カードロックAPI成功処理.
	/// </summary>
	/// <param name="result">カードのロック結果.</param>
	void ApiCardLockSuccess(object result)
	{
		if(result != null)
		{
			DataReader resultData = new DataReader(result);
			if(resultData != null)
			{
				// The display follows the server's lock_flg, where 1 means locked, rather than the
				// value requested.
				CardLockSet(resultData.GetValue<int>("lock_flg") == 1 ? true : false);
			}
		}
	}
	
	/// <summary>
	/// カードロックAPI失敗処理.
	/// </summary>
	IEnumerator ApiCardLockFaild()
	{
		yield return null;
	}
	
	/// <summary>
	/// カードの施錠可能アイコン表示.
	/// </summary>
	/// <param name="isLock">施錠アイコン表示するか.</param>
	void CardLockSet(bool isLock)
	{
		// Before the overlays exist, nothing changes, including m_isLockDone.
		if(m_CardLockIcon == null)return;

		if (isLock) { 
			ImageHelper.SetAtlasSprite (m_CardLockImg, m_StoryAtlas.GetSprite (CARD_LOCK_IMG_FORMAT + CARD_LOCK_IMG_ON_FORMAT), false);
		}
		else{
			ImageHelper.SetAtlasSprite (m_CardLockImg, m_StoryAtlas.GetSprite (CARD_LOCK_IMG_FORMAT), false);
		}

		m_CardLockIcon.SetActive(isLock);
		m_IsCardLock = isLock;
		m_isLockDone = true;
	}

	/// <summary>
	/// 進化変更ボタンセット処理.
	/// </summary>
	void EvolvedChangeBtnSet(bool isEvolved)
	{
		// true shows the evolved card with the evolved label, false the earlier form. An id of 0
		// keeps the current image but still updates the label and m_IsCardEvolution.
		if(isEvolved)
		{
			m_EvolutionChangeLbl.text = TextLocalizer.GetText (TextKeys.CardInfoChangeAfter, string.Empty);
			if(m_AfterEvolvedCardId != 0)
			{
				m_CardInfo.Init(m_AfterEvolvedCardId, 2);
			}
		}
		else
		{
			m_EvolutionChangeLbl.text = TextLocalizer.GetText (TextKeys.CardInfoChangeBefore, string.Empty);
			if(m_BeforeEvolvedCardId != 0)
			{
				m_CardInfo.Init(m_BeforeEvolvedCardId, 0);
			}
		}
		m_IsCardEvolution = isEvolved;
		m_CardInfo.ButtonComponentSet(true);
	}

	protected override void OnBack ()
	{
		base.OnBack ();

		Dictionary<string, object> dicParam = new Dictionary<string, object>();
		// cardStatus 1 and the saved backData are passed back to the menu named by back_menu.
		dicParam.Add ("cardStatus", 1);

		if(m_BackDataHash != null)
		{
			dicParam.Add ("backData", m_BackDataHash);
		}

		ScreenManager.SuppressTransition = true;
		ScreenManager.FadeOut( () =>
		{
			CardInfoDelete();
			UnitySceneManager.LoadMenu(m_BackMenu, dicParam, false);
		});

	}

	public void onStoneShop()
	{
		
	}

	private bool m_isLockDone;

	private bool m_IsCardDelete;

	/// <summary>
	/// カードインフォオブジェクト.
	/// </summary>
	private void CardInfoDelete()
	{
		// Sets m_IsCardDelete so that OnExit does not try to destroy these objects a second time.
		if(m_CardInfo != null)
		{
			DestroyImmediate(m_CardInfo.gameObject);
		}
		if(m_CardLockIcon != null)DestroyImmediate(m_CardLockIcon);
		if(m_CardZoomTapGuard != null)DestroyImmediate(m_CardZoomTapGuard);
		if(m_CardZoomSideBar != null)DestroyImmediate(m_CardZoomSideBar);
		if(m_CardZoomCover != null)DestroyImmediate(m_CardZoomCover);

		m_IsCardDelete = true;
	}

	public override void OnExit()
	{
		base.OnExit ();
		if(!m_IsCardDelete)
		{
			CardInfoDelete();
		}
		// Restores the footer that CommonUIInitialize hid on entry.
		CommonUI.ShowFooter();
	}

	/// <summary>
	/// Commons the UI initialize.
	/// </summary>
	private void CommonUIInitialize()
	{
		CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText (TextKeys.CardInfoTitle, string.Empty));
		CommonUI.HideFooter();
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
	}

	private bool m_HaveEvolutionFlg;
}
