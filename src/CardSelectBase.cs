/*
 * Drives a card-picking screen with three modes chosen at Init: unit edit, card story and
 * skinship. Init reads the mode, the return scene, the card being replaced and the cards in the
 * current edit from the hash, then builds the list. CreateCardList fills the grid from
 * userCardList, and OnInitCardGridItem sets each cell's masks, locks and icons from the mode and
 * the current selection. A tap either toggles a card into m_SelectCardParams while the run button
 * is visible, or opens another scene with that card. The leave and album buttons choose what the
 * run button does, and a successful run removes the chosen cards and rebuilds the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class CardSelectBase : CharaSelectBase
{
	/// <summary>
	/// Cards ticked in select mode; cleared whenever select mode toggles and after a successful
	/// run.
	/// </summary>
	private List<CardData4> m_SelectCardParams = new List<CardData4>();
	/// <summary>
	/// Ids from the skinship breakaway list request; replaced only when the response has the
	/// breakawayCardIDs key.
	/// </summary>
	private List<uint> m_BreakAwayIdList = new List<uint>();
	/// <summary>
	/// Set on each Init; while true, Filtering rebuilds userCardList but skips the grid rebuild.
	/// </summary>
	private bool m_FilterInit = true;
	/// <summary>
	/// Master card ids of the current selection, filled by GetSelectCard and passed to the leave
	/// and album coroutines.
	/// </summary>
	private List<uint> m_SelectMstCardIds = new List<uint>();
	[Header("--カード一覧プレハブ")]
	[SerializeField]
	private CardList m_CardListPrefab;
	[SerializeField]
	[Header("--カード一覧の親オブジェ")]
	private Transform m_CardListRoot;
	[SerializeField]
	[Header("--メニューボタン管理")]
	private MenuButtonGroup m_ButtonGroup;
	[Header("--実行ボタン")]
	[SerializeField]
	private Button m_RunButton;
	[Header("--表示するカードがない時の表示")]
	[SerializeField]
	private GameObject m_NoneShowObj;
	[SerializeField]
	[Header("--カード枚数")]
	private Text m_NowCardNum;
	[Header("--脱退選択スイッチオブジェクト")]
	[SerializeField]
	private SwitchObject m_LeaveSwitchObject;
	[Header("--アルバム登録スイッチオブジェクト")]
	[SerializeField]
	private SwitchObject m_AddAlbumSwitchObject;
	/// <summary>
	/// Card being replaced in unit edit mode; 0 means none, and ShiftReplaceCard moves this card to
	/// the front.
	/// </summary>
	private uint m_ReplaceID;
	/// <summary>
	/// Created from m_CardListPrefab on the first CreateCardList and reused afterwards.
	/// </summary>
	private CardList m_CardList;
	/// <summary>
	/// Cards in the unit being edited, read from the hash; unit edit mode iterates it in
	/// OnInitCardGridItem, so it must be non-null there.
	/// </summary>
	private List<CardData4> m_EditingCards;
	/// <summary>
	/// Ids that get the editing mask whenever select mode is on.
	/// </summary>
	private List<uint> m_EditingCardsAll;
	/// <summary>
	/// Action the run button invokes; set by OnClickLeave or OnClickAlbum.
	/// </summary>
	private Action m_OnClickRun;
	/// <summary>
	/// Handlers indexed by the menu button group's click index, in the order built in Start.
	/// </summary>
	private Action[] m_ButtonFuncs;
	private CardSelectMode m_Type;
	private SceneId m_BackMenu;
	/// <summary>
	/// Shown after the owned card count in m_NowCardNum.
	/// </summary>
	private const int CARD_LIST_MAX_COUNT = 200;
	private const int CARD_LIST_CREATE_INIT_COUNT = 8;
	/// <summary>
	/// Scroll position saved in OnExit; the next list build restores it once and then resets it to
	/// 0.
	/// </summary>
	private float m_HorizontalScrollValue;
	private string m_SelectAddCardNames;
	/// <summary>
	/// Sum of SelfSaleCount over the selected cards that have master data.
	/// </summary>
	private int m_SelectTotalPrice;
	/// <summary>
	/// True after the first full Init; later Inits without an unitEdit key keep the earlier mode
	/// and parameters.
	/// </summary>
	private bool m_IsInit;

	/// <summary>
	/// Select mode is the run button's own visibility, so showing or hiding that button turns the
	/// mode on or off.
	/// </summary>
	private bool isSelectMode
	{
		get
		{
			return m_RunButton.gameObject.activeInHierarchy;
		}
		set
		{
			m_RunButton.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// Index n from the button group calls m_ButtonFuncs[n], so the seven entries here follow the
	/// group's button order; an index outside 0 to 6 throws.
	/// </summary>
	private void Start()
	{
		m_ButtonFuncs = new Action[7]
		{
			OnClickSort,
			OnClickSortOrder,
			OnClickFilter,
			OnClickSwitchDisp,
			OnClickRun,
			OnClickLeave,
			OnClickAlbum
		};
		m_ButtonGroup.onClickEvent += delegate(int n)
		{
			m_ButtonFuncs[n]();
		};
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		m_FilterInit = true;
		// Clears any drag left over from the previous visit before the list is rebuilt.
		if (m_CardList != null && m_CardList.GetItemListCreator.GetScrollRectEx() != null)
		{
			m_CardList.GetItemListCreator.GetScrollRectEx().DragReset();
		}
		if (m_CardList != null)
		{
			m_CardList.GetScrollRectSe.BBBPJGCBBEE = false;
		}
		// Both select-mode switches start off.
		m_LeaveSwitchObject.HEMABLEMLCB = false;
		m_AddAlbumSwitchObject.HEMABLEMLCB = false;
		// A returning visit without the unitEdit key reuses the stored mode and parameters;
		// otherwise they are read again from the hash, with defaults MainMenu, UnitEdit, 0 and
		// null.
		if (m_IsInit && !hash.ContainsKey("unitEdit"))
		{
			StartCoroutine(CreateList());
		}
		else
		{
			m_BackMenu = ParamReader.DNEIPADMFPB(hash, "back", SceneId.MainMenu);
			m_Type = ParamReader.DNEIPADMFPB(hash, "type", CardSelectMode.UnitEdit);
			m_ReplaceID = ParamReader.DNEIPADMFPB(hash, "replace_card_id", 0u);
			m_EditingCards = ParamReader.DNEIPADMFPB(hash, "editing_card_List", (List<CardData4>)null);
			// Skinship also fetches the breakaway list and locks the back key for the tutorial
			// step.
			if (m_Type == CardSelectMode.SkinShip)
			{
				StartCoroutine(CheckBreakAwayList());
				TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.SkinshipSeparation);
			}
			m_IsInit = true;
			StartCoroutine(CreateList());
		}
		switch (m_Type)
		{
		case CardSelectMode.SkinShip:
			CommonUI.ShowTitle(CommonUI.ContentCategory.Relation, TextLocalizer.GetText(TextKeys.GDHLDHGNMJI, string.Empty));
			break;
		case CardSelectMode.CardStory:
			CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText(TextKeys.LLKOBEIGAHD, string.Empty));
			break;
		case CardSelectMode.UnitEdit:
			CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(TextKeys.LONNPBGPHAK, string.Empty));
			break;
		}
		// Skinship uses layout 4 and every other mode uses layout 0.
		CommonUI.SetButtonLayout((CommonUI.LayoutKind)((m_Type == CardSelectMode.SkinShip) ? 4 : 0));
		CommonUI.HideFooter();
		CommonUI.ShowHome();
	}

	/// <summary>
	/// Posts the user id to the breakaway list endpoint, and the result callback parses each
	/// non-null entry into m_BreakAwayIdList. The coroutine ends at once, so the list fills only
	/// when the response arrives.
	/// </summary>
	private IEnumerator CheckBreakAwayList()
	{
		Hashtable postData = new Hashtable();
		postData["userID"] = UserSession.UserId;
		Api.Request("skinship/breakawayCardList", postData, delegate(object result)
		{
			DataReader reader = new DataReader(result);
			if (reader.HasDataKey("breakawayCardIDs"))
			{
				m_BreakAwayIdList = new List<uint>();
				List<object> list = reader.GetValue<List<object>>("breakawayCardIDs");
				if (list != null)
				{
					for (int i = 0; i < list.Count; i++)
					{
						if (list[i] != null)
						{
							// uint.Parse throws if an entry's text is not an unsigned integer.
							m_BreakAwayIdList.Add(uint.Parse(list[i].ToString()));
						}
					}
				}
			}
		}, BreakAwayListCheckFaild, true);
		yield break;
	}

	/// <summary>
	/// Waits two frames, then keeps waiting until the timed UI check has finished or no connection
	/// is reported.
	/// </summary>
	private IEnumerator BreakAwayListCheckFaild()
	{
		yield return null;
		yield return null;
		while (!TimedUIManager.GetFirstCheckFinished() && !TimedUIManager.NoConnect())
		{
			yield return null;
		}
	}

	/// <summary>
	/// Joins the bracketed names of the breakaway cards found in the master table, with
	/// TextKeys.KHNIBGJAIIM before each name except index 0. It shows them in a popup and clears
	/// the list when the popup callback runs.
	/// </summary>
	private void PopupBreakAwayList()
	{
		if (m_BreakAwayIdList != null && m_BreakAwayIdList.Count > 0)
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < m_BreakAwayIdList.Count; i++)
			{
				CardMaster cardMaster = MasterTable<CardMaster>.Lookup(m_BreakAwayIdList[i].ToString());
				if (cardMaster != null)
				{
					if (i != 0)
					{
						stringBuilder.Append(TextKeys.KHNIBGJAIIM + cardMaster.GetBracketedName());
					}
					else
					{
						stringBuilder.Append(cardMaster.GetBracketedName());
					}
				}
			}
			PopupManager.ShowSkinShipBreakAwayList(TextLocalizer.GetText(TextKeys.MEMENMFNABB, string.Empty), stringBuilder.ToString(), delegate
			{
				m_BreakAwayIdList.Clear();
			});
		}
	}

	/// <summary>
	/// Skinship returns to the stored back menu and destroys loaded scenes; other modes return to
	/// UnitEdit with cardSelectBase set to 1 and keep them.
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();
		if (m_Type == CardSelectMode.SkinShip)
		{
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(m_BackMenu, null, _isAllDestroy: true);
			});
		}
		else
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("cardSelectBase", 1);
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(SceneId.UnitEdit, dictionary, _isAllDestroy: false);
			});
		}
	}

	/// <summary>
	/// Moves the first card whose APIBBMNFNDC equals cardID to index 0; if none matches, the order
	/// is unchanged.
	/// </summary>
	private void ShiftReplaceCard(uint cardID)
	{
		for (int i = 0; i < userCardList.Count; i++)
		{
			if (userCardList[i].APIBBMNFNDC == cardID)
			{
				CardData4 item = userCardList[i];
				userCardList.RemoveAt(i);
				userCardList.Insert(0, item);
				break;
			}
		}
	}

	/// <summary>
	/// Walks a copy, so removing from userCardList doesn't shift the indices being read; cards
	/// whose AELDHLNJCOH is 0 are dropped.
	/// </summary>
	private void RemoveNoStoryCard()
	{
		List<CardData4> list = new List<CardData4>(userCardList);
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].AELDHLNJCOH == 0)
			{
				userCardList.Remove(list[i]);
			}
		}
	}

	/// <summary>
	/// After base.CreateCardList, applies the mode's reordering or filtering to userCardList and
	/// then rebuilds the grid from it.
	/// </summary>
	protected override void CreateCardList(Action createEndCallback = null)
	{
		isChangeSortOrder = false;
		base.CreateCardList();
		// For example, 37 owned cards show 37, then the TextKeys.KLIANLNAOML text, then 200.
		m_NowCardNum.text = UserSession.CharacterList.Count + TextKeys.KLIANLNAOML + CARD_LIST_MAX_COUNT;
		switch (m_Type)
		{
		case CardSelectMode.UnitEdit:
			ShiftReplaceCard(m_ReplaceID);
			break;
		case CardSelectMode.CardStory:
			RemoveNoStoryCard();
			break;
		}
		m_NoneShowObj.SetActive(userCardList.Count <= 0);
		// One select callback and one long-click callback per card, matching userCardList index
		// for index.
		List<Action<CardGridItem>> selectCallbacks = new List<Action<CardGridItem>>();
		for (int i = 0; i < userCardList.Count; i++)
		{
			selectCallbacks.Add(OnSelectCard);
		}
		if (m_CardList == null)
		{
			m_CardList = UnityEngine.Object.Instantiate(m_CardListPrefab);
			m_CardList.transform.SetParent(m_CardListRoot, worldPositionStays: false);
			m_CardList.transform.localPosition = Vector3.zero;
		}
		m_CardList.GetScrollRectSe.CGOHLCOBOLE = userCardList.Count > 0;
		List<Action<CardGridItem>> longClickCallbacks = new List<Action<CardGridItem>>();
		// During the tutorial, long presses get null handlers, so they can't open the card status
		// screen.
		if (TutorialManager.IsTutorialActive)
		{
			for (int j = 0; j < userCardList.Count; j++)
			{
				longClickCallbacks.Add(null);
			}
		}
		else
		{
			for (int k = 0; k < userCardList.Count; k++)
			{
				longClickCallbacks.Add(OnLongClickSelectCard);
			}
		}
		// When the build ends, a saved scroll position above 0 is restored once and cleared, and
		// then the caller's callback runs.
		m_CardList.UserListCreate(userCardList, selectCallbacks, OnInitCardGridItem, CARD_LIST_CREATE_INIT_COUNT, longClickCallbacks, delegate
		{
			if (m_HorizontalScrollValue > 0f)
			{
				m_CardList.GetScrollRectSe.HorizontalNormalizedPosition = m_HorizontalScrollValue;
				m_HorizontalScrollValue = 0f;
			}
			if (createEndCallback != null) createEndCallback();
		});
	}

	/// <summary>
	/// Opens the card status screen, which returns here; if callbackData is not a CardData4, only
	/// back_menu is sent.
	/// </summary>
	private void OnLongClickSelectCard(CardGridItem gridItem)
	{
		CardData4 cardData = gridItem.callbackData as CardData4;
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("back_menu", SceneId.CardSelectBase);
		if (cardData != null)
		{
			dictionary.Add("mstCardId", cardData.APIBBMNFNDC);
			dictionary.Add("targetUserId", UserSession.UserId);
		}
		ScreenManager.SuppressTransition = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.CardStatus, dictionary, _isAllDestroy: false);
		});
	}

	/// <summary>
	/// Indices past userCardList are ignored. The mode's rules run first; in select mode the
	/// editing mask is then set again and SetSeEnable depends on the editing and lock state.
	/// </summary>
	private void OnInitCardGridItem(int index, CardGridItem gridItem)
	{
		if (userCardList.Count <= index)
		{
			return;
		}
		uint cardId = userCardList[index].APIBBMNFNDC;
		CardData4 cardData = gridItem.callbackData as CardData4;
		switch (m_Type)
		{
		case CardSelectMode.UnitEdit:
		{
			// The replaced card gets the remove mask; other cards in the edited unit get the
			// editing mask, skipping id 0 and the replaced id.
			gridItem.SetRemoveMaskEnbale(m_ReplaceID != 0 && m_ReplaceID == cardId);
			bool isEditing = false;
			for (int j = 0; j < m_EditingCards.Count; j++)
			{
				if (m_EditingCards[j].APIBBMNFNDC != 0 && m_EditingCards[j].APIBBMNFNDC != m_ReplaceID && m_EditingCards[j].APIBBMNFNDC == cardId)
				{
					isEditing = true;
					break;
				}
			}
			gridItem.SetEditingMaskEnbale(isEditing);
			gridItem.SetLock(userCardList[index].DBDPNCPCJAC);
			break;
		}
		case CardSelectMode.CardStory:
			gridItem.SetEditingMaskEnbale(isEditing: false);
			gridItem.SetLock(isLock: false);
			// The cell is unlocked first and then locked again only in select mode, when the
			// card's DBDPNCPCJAC is set.
			gridItem.SetLock(userCardList[index].DBDPNCPCJAC && isSelectMode);
			break;
		case CardSelectMode.SkinShip:
			gridItem.SetEditingMaskEnbale(isEditing: false);
			gridItem.SetLock(isLock: false);
			if (cardData != null)
			{
				gridItem.SetBreakAwayReleseIcon(cardData.OCDJCFHEPJE == 2);
			}
			gridItem.SetLock(userCardList[index].DBDPNCPCJAC && isSelectMode);
			break;
		}
		// isSelectMode is tested inside the loop, so outside select mode every cell ends up
		// unselected.
		bool isSelected = false;
		for (int k = 0; k < m_SelectCardParams.Count; k++)
		{
			if (isSelectMode && m_SelectCardParams[k].APIBBMNFNDC == cardId)
			{
				isSelected = true;
				break;
			}
		}
		gridItem.SetSelectingMaskEnbale(isSelected);
		if (isSelectMode)
		{
			bool isEditingAll = false;
			for (int l = 0; l < m_EditingCardsAll.Count; l++)
			{
				if (userCardList[index].APIBBMNFNDC == m_EditingCardsAll[l])
				{
					isEditingAll = true;
					break;
				}
			}
			// In skinship select mode, an editing card with OCDJCFHEPJE 2 loses its breakaway
			// icon.
			if (m_Type == CardSelectMode.SkinShip && isEditingAll && cardData != null && cardData.OCDJCFHEPJE == 2)
			{
				gridItem.SetBreakAwayReleseIcon(is_breakaway: false);
			}
			gridItem.SetEditingMaskEnbale(isEditingAll);
			// A cell is enabled only when it is neither editing nor locked.
			gridItem.SetSeEnable(!gridItem.isEditing && !gridItem.isLocking);
		}
		else if (m_Type == CardSelectMode.SkinShip)
		{
			if (cardData != null)
			{
				if (cardData.OCDJCFHEPJE == 1)
				{
					gridItem.SetSeEnable(false);
				}
				else
				{
					gridItem.SetSeEnable(true);
				}
				gridItem.SetBreakAwayReleseIcon(cardData.OCDJCFHEPJE == 2);
			}
			else
			{
				gridItem.SetSeEnable(true);
			}
		}
		else
		{
			gridItem.SetSeEnable(true);
		}
	}

	/// <summary>
	/// In select mode, toggles the tapped card in m_SelectCardParams unless it is editing or
	/// locked, and enables the run button only while something is selected. Otherwise it opens
	/// another scene, chosen by the mode.
	/// </summary>
	private void OnSelectCard(CardGridItem item)
	{
		CardData4 cardData = item.callbackData as CardData4;
		if (isSelectMode)
		{
			if (!item.isEditing && !item.isLocking)
			{
				item.SetSelectingMaskEnbale(!item.isSelecting);
				if (item.isSelecting)
				{
					m_SelectCardParams.Add(cardData);
				}
				else
				{
					m_SelectCardParams.Remove(cardData);
				}
				m_RunButton.interactable = (m_SelectCardParams.Count > 0);
			}
		}
		else
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			switch (m_Type)
			{
			case CardSelectMode.UnitEdit:
				d.Add("cardSelectBase", 1);
				d.Add("selected_card", cardData);
				ScreenManager.FadeOut(delegate
				{
					UnitySceneManager.LoadMenu(SceneId.UnitEdit, d, _isAllDestroy: false);
				});
				break;
			case CardSelectMode.CardStory:
				d.Add("selected_card_param", cardData);
				ScreenManager.FadeOut(delegate
				{
					UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, d, _isAllDestroy: true);
				});
				break;
			case CardSelectMode.SkinShip:
				if (TutorialManager.IsTutorialActive)
				{
					TutorialManager.TutorialProcessRun();
				}
				// OCDJCFHEPJE 1 does nothing, 2 asks to release the breakaway, and any other value
				// opens the skinship card status.
				switch (cardData.OCDJCFHEPJE)
				{
				case 1:
					break;
				case 2:
					BreakAwayRelease(cardData);
					break;
				default:
					d.Add("userCardParamData", cardData);
					ScreenManager.FadeOut(delegate
					{
						UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, d, _isAllDestroy: true);
					});
					break;
				}
				break;
			}
		}
	}

	/// <summary>
	/// The message uses the card's bracketed name, or an empty name if the master lookup fails.
	/// Confirming sends the release request, and a thrown exception starts the failure wait
	/// instead.
	/// </summary>
	private void BreakAwayRelease(CardData4 cardParam)
	{
		CardMaster cardMaster = MasterTable<CardMaster>.Lookup(cardParam.APIBBMNFNDC.ToString());
		string text = string.Empty;
		if (cardMaster != null)
		{
			text = cardMaster.GetBracketedName();
		}
		string message = string.Format(TextLocalizer.GetText(TextKeys.NKBICAOAGDC, string.Empty), text);
		PopupManager.ShowSkinShipBreakAwayConfirm(TextLocalizer.GetText(TextKeys.AJPADLINMNH, string.Empty), message, delegate
		{
			try
			{
				new ApiRequestContext { DataSource = cardParam, Owner = this }.RequestBreakawayRelease();
			}
			catch
			{
				StartCoroutine(BreakAwayReleaseRequestFailed());
			}
		});
	}

	/// <summary>
	/// Starts the AWAY story named by scriptName, with back data that reopens this screen in
	/// skinship mode; a null result does nothing.
	/// </summary>
	private void BreakAwayReleaseRequestSuccess(object result)
	{
		if (result != null)
		{
			DataReader reader = new DataReader(result);
			if (reader != null)
			{
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("story_name", reader.GetValue<string>("scriptName"));
				dictionary.Add("type", StoryScene.StoryCategory.AWAY);
				dictionary.Add("back_menu", SceneId.CardSelectBase);
				Dictionary<string, object> backData = new Dictionary<string, object>();
				backData.Add("type", CardSelectMode.SkinShip);
				dictionary.Add("back_data", backData);
				StoryScene.Hash = dictionary;
				ScreenManager.FadeOut(delegate
				{
					UnitySceneManager.LoadScene(AppState.Story, null, true);
				});
			}
		}
	}

	private IEnumerator BreakAwayReleaseRequestFailed()
	{
		yield return null;
		yield return null;
		while (!TimedUIManager.GetFirstCheckFinished() && !TimedUIManager.NoConnect())
		{
			yield return null;
		}
	}

	/// <summary>
	/// Passes every owned card id to the filter popup, which hands its result to Filtering.
	/// </summary>
	private void OnClickFilter()
	{
		SoundManager.PlaySE(2u, false);
		PopupManager.ShowPopupCardFilter(UserSession.CharacterList.Select((CardData4 c) => c.APIBBMNFNDC).ToList(), Filtering);
	}

	/// <summary>
	/// Rebuilds userCardList from the filtered ids in their given order, then sorts it; First
	/// throws if an id is not in CharacterList.
	/// </summary>
	private void Filtering(List<uint> filterList)
	{
		userCardList.Clear();
		for (int i = 0; i < filterList.Count; i++)
		{
			int num = i;
			userCardList.Add(UserSession.CharacterList.First((CardData4 c) => c.APIBBMNFNDC == filterList[num]));
		}
		userCardList = PopupCardSort.Sort(userCardList);
		if (!m_FilterInit)
		{
			SortOrderListUpdate(userCardList);
			CreateCardList();
		}
	}

	private void OnClickSwitchDisp()
	{
		m_CardList.OnDispAddChange(soundPlay: true);
	}

	private void OnClickRun()
	{
		SoundManager.PlaySE(2u, false);
		if (m_OnClickRun != null)
		{
			m_OnClickRun();
		}
	}

	private void OnClickLeave()
	{
		SoundManager.PlaySE(2u, false);
		OnSwitchSelectMode(0);
		m_OnClickRun = OnRunLeave;
	}

	private void OnClickAlbum()
	{
		SoundManager.PlaySE(2u, false);
		OnSwitchSelectMode(1);
		m_OnClickRun = OnRunAlbum;
	}

	/// <summary>
	/// Clears the selection and flips select mode. While select mode is on, only the switch
	/// matching selectState (0 leave, 1 album) is lit, and the visible cells are redrawn. Two calls
	/// in a row leave select mode.
	/// </summary>
	private void OnSwitchSelectMode(int selectState)
	{
		m_SelectCardParams.Clear();
		m_RunButton.interactable = false;
		isSelectMode = !isSelectMode;
		m_LeaveSwitchObject.HEMABLEMLCB = (selectState == 0 && isSelectMode);
		m_AddAlbumSwitchObject.HEMABLEMLCB = (selectState == 1 && isSelectMode);
		m_CardList.UpdataDispItem(OnInitCardGridItem);
	}

	/// <summary>
	/// Gathers names, price and ids first; on success, the chosen cards are removed from the grid.
	/// </summary>
	private void OnRunLeave()
	{
		GetSelectCard();
		StartCoroutine(CharaLeave.LeaveMemberCoroutine(m_SelectAddCardNames, m_SelectTotalPrice, m_SelectMstCardIds, delegate(bool success)
		{
			if (success)
			{
				RemoveSelectingCard();
			}
		}));
	}

	private void OnRunAlbum()
	{
		GetSelectCard();
		StartCoroutine(AddAlbum.AddAlbumCoroutine(m_SelectAddCardNames, m_SelectMstCardIds, delegate(bool success)
		{
			if (success)
			{
				RemoveSelectingCard();
			}
		}));
	}

	/// <summary>
	/// Ids are recorded for every selected card, but names and price only for cards with master
	/// data. For example, two cards with SelfSaleCount 10 and 15 give a total of 25, and their
	/// names are joined by TextKeys.KHNIBGJAIIM.
	/// </summary>
	private void GetSelectCard()
	{
		m_SelectMstCardIds.Clear();
		m_SelectTotalPrice = 0;
		m_SelectAddCardNames = string.Empty;
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < m_SelectCardParams.Count; i++)
		{
			m_SelectMstCardIds.Add(m_SelectCardParams[i].APIBBMNFNDC);
			CardMaster cardMaster = MasterTable<CardMaster>.Lookup(m_SelectCardParams[i].APIBBMNFNDC.ToString());
			if (cardMaster != null)
			{
				if (i != 0)
				{
					stringBuilder.Append(TextKeys.KHNIBGJAIIM + cardMaster.GetBracketedName());
				}
				else
				{
					stringBuilder.Append(cardMaster.GetBracketedName());
				}
				m_SelectTotalPrice += cardMaster.SelfSaleCount;
			}
		}
		m_SelectAddCardNames = stringBuilder.ToString();
	}

	/// <summary>
	/// Removes every entry whose id is among the selected ones, rebuilds the grid and clears the
	/// selection, leaving the run button disabled.
	/// </summary>
	private void RemoveSelectingCard()
	{
		uint[] array = new uint[m_SelectCardParams.Count];
		for (int i = 0; i < m_SelectCardParams.Count; i++)
		{
			array[i] = m_SelectCardParams[i].APIBBMNFNDC;
		}
		userCardList.RemoveAll((CardData4 item) => AFCOEIGANLC.OOAEKMKBHED(array, item.APIBBMNFNDC));
		CreateCardList();
		m_RunButton.interactable = false;
		m_SelectCardParams.Clear();
	}

	/// <summary>
	/// Saves the horizontal scroll position so the next list build can restore it.
	/// </summary>
	public override void OnExit()
	{
		base.OnExit();
		m_HorizontalScrollValue = m_CardList.GetItemListCreator.GetScrollRectEx().horizontalNormalizedPosition;
	}
}
