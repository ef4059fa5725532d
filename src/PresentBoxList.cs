/*
 * Drives a present-box screen with two tabs, unreceived presents and receive history. Init sets
 * the texts, the sort arrow and the request tables, then CreatePresentBoxList posts the mode, sort
 * and type filter to "presentBox/presentList". The result becomes one PresentBoxListItemData per
 * entry, and ItemListCreator fills visible rows through onItemUpdateCallback. Sort, filter and tab
 * changes update the shared state and request the list again. Receiving one present or all of them
 * first runs the purchase restore routine, then posts to "presentBox/receivePresent", shows the
 * returned message, and reloads the list when that message closes.
 */
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;

[RequireComponent(typeof(ToggleGroup), typeof(ItemListCreator))]
public class PresentBoxList : MonoBehaviour {
	#region 定数

	/// <summary>
	/// Indexed by Convert.ToInt32(enable) in APISucsess: 0 is the disabled look for an empty list,
	/// 1 is the enabled look.
	/// </summary>
	private static readonly string[] FILE_NAME_ALL_RECEIVE_BTN = { "com_btn_s_gray", "com_btn_s_off_yellow" };
	/// <summary>
	/// Indexed by the ListMode value, so slot 0 is an unused empty key because ListMode starts at
	/// 1.
	/// </summary>
	private static readonly string[] TXT_ID_SUBTITLE = { "", "menu_prebox_list_subtitle", "menu_prebox_recieved_subtitle" };
	private static readonly string TXT_ID_WARNINGTITLE = "menu_prebox_list_warningtitle";
	private static readonly string[] TXT_ID_LISTMODE = { "", "menu_prebox_list_title", "menu_prebox_recieved_title" };
	private static readonly string[] TXT_ID_ALL_RECEIVED = { "menu_prebox_btn_recieved", "menu_prebox_btn_recieve_all" };
	private static readonly string TXT_ID_BTN_TAB_LIST = "menu_prebox_btn_tab_list";
	private static readonly string TXT_ID_BTN_TAB_RECIEVED = "menu_prebox_recieved_title";
	private const string TXT_ID_BTN_RECIEVE = "menu_prebox_btn_recieve";
	private const string TXT_ID_BTN_RECIEVED = "menu_prebox_btn_recieved";
	private const string TEXT_ID_GETTING_TITLE = "menu_prebox_gettitle";

	/// <summary>
	/// Uses the same 0/1 index as FILE_NAME_ALL_RECEIVE_BTN: gray when disabled, white when
	/// enabled.
	/// </summary>
	private static readonly Color32[] COLOR_ALL_RECEIVE_FONT = {
		new Color32(180, 180, 180, 255),
		new Color32(255, 255, 255, 255),
	};
	/// <summary>
	/// Indexed by ListMode like the title and subtitle arrays.
	/// </summary>
	private static readonly string[] TEXT_ID_EMPTY = { "", "menu_prebox_list_empty", "menu_prebox_recieved_empty" };

	//未受け取り報酬ボタン
	[SerializeField]
	[Header("--未受け取り報酬ボタン")]
	Toggle m_TgglNotReceive = null;
	//未受け取り報酬ボタンテキスト
	[SerializeField]
	[Header("--未受け取り報酬ボタンテキスト")]
	Text m_TxtNotReceive = null;
	//受け取り履歴ボタン
	[SerializeField]
	[Header("--受け取り履歴ボタン")]
	Toggle m_TgglHistoryReceive = null;
	//受け取り履歴ボタンテキスト
	[SerializeField]
	[Header("--受け取り履歴ボタンテキスト")]
	Text m_TxtHistoryReceive = null;
	//タイトル
	[SerializeField]
	[Header("--タイトル")]
	Text m_TxtTitle = null;
	//サブタイトル
	[SerializeField]
	[Header("--サブタイトル")]
	Text m_TxtSubTitle = null;
    //注意文言タイトル
    [SerializeField]
    [Header("--注意文言タイトル")]
    Text m_TxtWarningTitle = null;
    //ソートボタン
    [SerializeField]
	[Header("--ソートボタン")]
	Button m_BtnSort = null;
	//ソート画像トランスフォーム
	[SerializeField]
	[Header("--ソート画像トランスフォーム")]
	RectTransform m_TraSort = null;
	//フィルタ切替ボタン
	[SerializeField]
	[Header("--フィルタ切替ボタン")]
	Button m_BtnFilter = null;
	//フィルタボタンテキスト
	[SerializeField]
	[Header("--フィルタボタンテキスト")]
	Text m_TxtFilter = null;
	//一括受け取りボタン
	[SerializeField]
	[Header("--一括受け取りボタン")]
	Button m_BtnAllRecieve = null;
	//一括受け取りボタン画像
	[SerializeField]
	[Header("--一括受け取りボタン画像")]
	Image m_ImgAllReceive = null;
	//一括受け取りボタンテキスト
	[SerializeField]
	[Header("--一括受け取りボタンテキスト")]
	Text m_TxtAllReceive = null;
	//リストアイテム(元データ)
	[SerializeField]
	[Header("--リストアイテム(元データ)")]
	PresentBoxListItem m_ListItemOrigin = null;

	RectTransform m_RectListItem;
	ItemListCreator m_ItemListCreator;
	//アイテムなしテキスト
	[SerializeField]
	[Header("--アイテムなしテキスト")]
	Text m_TxtEmpty = null;
	[SerializeField]
	UtilScrollRectSe m_ScrollSe = null;
	#endregion // 定数

	#region 変数

	private UnityUIAtlas m_Atlas;
	private ListMode m_eListMode;
	private SortMode m_eSort;
	private PresentBoxEntry m_ePresentType;
    /// <summary>
    /// Selected type filter, loaded by PopupPresentFilter.RunFilter in Init and replaced by the
    /// filter popup; GetSortTypeCSV turns it into the "presentType" value.
    /// </summary>
    private List<PresentBoxEntry> m_ePresentTpyeList = new List<PresentBoxEntry>();
    private EntryLoaderScreen m_PresentBoxData;
	//リストアイテムデータ
	public PresentBoxListItemData[] m_ListItemsData = null;
    /// <summary>
    /// Two separate request tables, one for listing and one for receiving; each gets "userID" once
    /// in Init, and its other keys are overwritten before every request.
    /// </summary>
    private Hashtable m_RequestHash;
    private Hashtable m_RequestHash_Receive;
    StringBuilder types;


	#endregion // 変数

	#region Enum

	/// <summary>
	/// Sent as the "sort" value of both requests.
	/// </summary>
	private enum SortMode {
		eNewSort = 1,
		eOldSort = 2,
	}

	/// <summary>
	/// Sent as "mode" and used as the index into the text arrays.
	/// </summary>
	public enum ListMode {
		eLook = 1,
		eHistory,
		Length,
	}

	enum ReceiveMode {
		eOneReceive = 1,
		eAllReceive = 2,
	}

	enum ButtonAction {
		eSortNewOld = 0,
		eFilterType,
		eAllRecieve,
	}

	/// <summary>
	/// Values are joined into the "presentType" CSV; Length (6) is sent when nothing is selected.
	/// </summary>
	public enum PresentBoxEntry {
		eAll = 0,
		eCard = 1,
		eItem = 2,
		eStone = 3,
		eIncense = 4,
		eOther = 5,
        Length = 6,
	}

	#endregion // Enum

	#region MonoBehaviour

	private void Start() {
		m_BtnSort.onClick.AddListener(OnSortListNewOld);
		m_BtnFilter.onClick.AddListener(OnFilterListType);
		m_BtnAllRecieve.onClick.AddListener(OnAllReceive);
	}

	#endregion // MonoBehaviour

	#region パブリック

	/// <summary>
	/// Sets every field the handlers read (atlas, item creator, request tables), so the buttons
	/// wired in Start depend on Init having run.
	/// </summary>
	public void Init( UnityUIAtlas atlas , System.Action succes) {
		m_eListMode = ListMode.eLook;
        m_ePresentTpyeList = PopupPresentFilter.RunFilter();

		m_TxtSubTitle.text = TextLocalizer.GetText( TXT_ID_SUBTITLE[( int )m_eListMode] , string.Empty );
        m_TxtWarningTitle.text = TextLocalizer.GetText(TXT_ID_WARNINGTITLE, string.Empty);
        m_TxtFilter.text = TextLocalizer.GetText( TextKeys.TXT_ID_MODE_FILTER , string.Empty );


		m_Atlas = atlas;
		m_eSort = SortMode.eNewSort;
		m_TxtTitle.text = TextLocalizer.GetText( TXT_ID_LISTMODE[1] , string.Empty );
		m_TxtNotReceive.text = TextLocalizer.GetText( TXT_ID_BTN_TAB_LIST , string.Empty );
		m_TxtHistoryReceive.text = TextLocalizer.GetText( TXT_ID_BTN_TAB_RECIEVED , string.Empty );

		// Called after m_eSort is reset to eNewSort, so the arrow starts unflipped.
		setNewOldList();
		m_ItemListCreator = GetComponent<ItemListCreator>();
		m_RectListItem = m_ListItemOrigin.GetComponent<RectTransform>();

        // Only the unreceived-tab toggle is observed; onValueChanged reads its false value as a
        // switch to the history tab.
        m_TgglNotReceive.onValueChanged.AddListener((value) => {
            onValueChanged(value);
        });

        m_RequestHash = new Hashtable();
        m_RequestHash["userID"] = UserSession.UserId;
        m_RequestHash_Receive = new Hashtable();
        m_RequestHash_Receive["userID"] = UserSession.UserId;
        CreatePresentBoxList( succes );
	}

	#endregion // パブリック


	#region API

	//リストのデータを作成します。
	private void CreatePresentBoxList(System.Action succes = null ) {
		// Raised while the list request is pending; APISucsess lowers it at its end.
		ScreenManager.SuppressTransition = true;
		m_RequestHash["mode"] = (uint)m_eListMode;
        m_RequestHash["sort"] = (uint)m_eSort;
        m_RequestHash["presentType"] = GetSortTypeCSV();
		// On success the optional callback is forwarded into the APISucsess coroutine, which runs
		// it once the list is rebuilt.
		Api.Request("presentBox/presentList", m_RequestHash, ( result ) => { StartCoroutine( APISucsess( result , succes ) ); } , () => Failed());
	}

	private IEnumerator APISucsess(object result , System.Action succes = null) {

		m_PresentBoxData = new EntryLoaderScreen(result);

        //リストアイテムのデータ数を取得します
        int iItemNum = m_PresentBoxData.Entries.Count;
		// The receive-all button is hidden in history mode; in list mode it is enabled only when
		// there are entries, e.g. 0 entries gives btntype 0: gray sprite, the "received" text and
		// gray font.
		if ( m_eListMode == ListMode.eHistory ) {
			m_BtnAllRecieve.gameObject.SetActive( false );
		} else {
			m_BtnAllRecieve.gameObject.SetActive( true );
			bool enable = iItemNum != 0;
			m_BtnAllRecieve.enabled = enable;
			int btntype = Convert.ToInt32(enable);
			m_ImgAllReceive.sprite = m_Atlas.GetSprite(FILE_NAME_ALL_RECEIVE_BTN[btntype]);
			m_TxtAllReceive.text = TextLocalizer.GetText(TXT_ID_ALL_RECEIVED[btntype], string.Empty);
			m_TxtAllReceive.color = COLOR_ALL_RECEIVE_FONT[btntype];
		}

		m_ListItemsData = new PresentBoxListItemData[ iItemNum ];
		for ( int i = 0; i < iItemNum; i++ ) {
			//リストアイテムの中身を作る
			m_ListItemsData[i] = new PresentBoxListItemData();
			// Each item's Set runs as its own coroutine, so item data may still be filling when
			// ItemListCreator.Init runs below.
			StartCoroutine( m_ListItemsData[i].Set( m_PresentBoxData.Entries[i] , onReceive , this , m_Atlas , m_eListMode ) );
		}

		//リストアイテムを表示します
		m_ItemListCreator.Init( iItemNum , m_RectListItem , onItemUpdateCallback ,null, true );

		m_ScrollSe.Reset();

        // The empty message follows the mode, e.g. eHistory (2) selects
        // "menu_prebox_recieved_empty".
        if (iItemNum == 0)
        {
            m_TxtEmpty.gameObject.SetActive(true);
            m_TxtEmpty.text = TextLocalizer.GetText(TEXT_ID_EMPTY[(int)m_eListMode], string.Empty);
        }
		else
        {
            m_TxtEmpty.gameObject.SetActive(false);
        }

		// The caller's callback runs before SuppressTransition is cleared; the sort handler uses
		// it to flip the arrow only after the new list has loaded.
		if ( succes != null )
			succes();
		ScreenManager.SuppressTransition = false;
		yield return null;
	}

	private IEnumerator Failed() {
		ScreenManager.SuppressTransition = false;
		yield return null;
	}

    /// <summary>
    /// count is the row index into m_ListItemsData, which was sized to the entry count in
    /// APISucsess.
    /// </summary>
    void onItemUpdateCallback(int count, GameObject obj) {
		PresentBoxListItem script = obj.GetComponent< PresentBoxListItem >();
        script.Set(m_ListItemsData[count], m_eListMode);
    }

    void setNewOldList() {
		// A Y scale of -1 flips the sort arrow for oldest-first, and +1 keeps it upright for
		// newest-first.
		ArrayUtility.SetScale(m_TraSort, 1f, (m_eSort == SortMode.eOldSort ? -1 : +1), 1f);
	}

	void OnSortListNewOld() {
		SoundManager.PlaySE(1);
		// Toggles between the two orders; the arrow update waits for the reload callback so it
		// matches the list shown.
		m_eSort = (m_eSort == SortMode.eNewSort ? SortMode.eOldSort : SortMode.eNewSort);
		CreatePresentBoxList(() => {
			setNewOldList();
		});
	}

	void OnFilterListType() {
		SoundManager.PlaySE(1);
        // The popup passes back the new type selection, which replaces the filter before the
        // reload.
        PopupManager.ShowPopupPresentFilter((list) => {
            m_ePresentTpyeList = list;
            CreatePresentBoxList(null);
        });
    }

	/// <summary>
	/// receiveType is a ReceiveMode value and ID is a present entry Id; the sort and filter are
	/// sent along with them.
	/// </summary>
	void ApiReceive( int receiveType , uint ID) {
        SoundManager.PlaySE(2);
		ScreenManager.SuppressTransition = true;

		// The receive request is built only after the restore routine reports success; its failure
		// callback starts Failed, which lowers SuppressTransition.
		StartCoroutine(PurchaseFlow.RestorePurchasesRoutine(() => {
			m_RequestHash_Receive["receiveType"] = receiveType;
			m_RequestHash_Receive["ID"] = ID;
			m_RequestHash_Receive["sort"] = (uint)m_eSort;
			m_RequestHash_Receive["presentType"] = GetSortTypeCSV();
			Api.Request("presentBox/receivePresent", m_RequestHash_Receive, (result) => StartCoroutine(APIReceiveSucsess(result)), () => Failed());
		}, () => StartCoroutine(Failed())));

		
	}
	/// <summary>
	/// Runs when the result message closes and requests the list again with the current mode, sort
	/// and filter.
	/// </summary>
	void ClosePopUp() {
		SoundManager.PlaySE(1);
		CreatePresentBoxList(null);
		ScreenManager.SuppressTransition = false;
	}

	private IEnumerator APIReceiveSucsess(object result) {
		ApiResponse GetResult = new ApiResponse(result);
		// Shows the server's message text under the "getting" title; on close the list reloads,
		// then the popup's own callback runs.
		PopupManager.ShowMessage(TextLocalizer.GetText(TEXT_ID_GETTING_TITLE, string.Empty), GetResult.Text, (callback) => { ClosePopUp(); callback(); }, null);
		yield return null;
	}
	void OnAllReceive() {
		// Sends the first entry's Id with all-receive mode; the button is disabled when the list
		// is empty.
		ApiReceive(( int )ReceiveMode.eAllReceive, m_PresentBoxData.Entries[0].Id);
	}
	/// <summary>
	/// Passed to each item's data as its receive handler.
	/// </summary>
	void onReceive(uint id) {
		ApiReceive(( int )ReceiveMode.eOneReceive , id );
	}
	void onValueChanged(bool value) {
		// Switches only on a real change (look to history on false, history to look on true); any
		// other value returns with no request.
		if (value == false && m_eListMode == ListMode.eLook) m_eListMode = ListMode.eHistory;
		else if (value == true && m_eListMode == ListMode.eHistory) m_eListMode = ListMode.eLook;
        else return;

        // For example, history (2) selects "menu_prebox_recieved_title" and
        // "menu_prebox_recieved_subtitle".
        int listMode = (int)m_eListMode;
		m_TxtTitle.text = TextLocalizer.GetText( TXT_ID_LISTMODE[ listMode ] , string.Empty );
		m_TxtSubTitle.text = TextLocalizer.GetText( TXT_ID_SUBTITLE[ listMode ] , string.Empty );
		SoundManager.PlaySE(1);
		CreatePresentBoxList(null);
	}

	/// <summary>
	/// Releases the sprites held by each item's data when the screen is destroyed.
	/// </summary>
	void OnDestroy() {
		if ( m_ListItemsData == null )
			return;

		int iNum = m_ListItemsData.Length;
		for ( int i = 0 ; i < iNum ; i++ ) {
			m_ListItemsData[i].UnloadSprite();
		}
	}

	#endregion // API

    /// <summary>
    /// Builds the "presentType" value: an empty selection gives "6", a selection containing eAll
    /// gives "0", and e.g. [eCard, eStone] gives "1,3".
    /// </summary>
    private string GetSortTypeCSV()
    {
        if (ArrayUtility.IsEmpty(m_ePresentTpyeList))
        {
            return ((int)PresentBoxEntry.Length).ToString();
        }
        else if (m_ePresentTpyeList.Contains(PresentBoxEntry.eAll))
        {
            return ((int)PresentBoxEntry.eAll).ToString();
        }
        else
        {
            // A new builder on each call keeps earlier results from being appended.
            types = new StringBuilder();
            for (int i = 0; i < m_ePresentTpyeList.Count; i++)
            {
                if (i != 0)
                {
                    types.Append(",");
                }
                types.Append((int)m_ePresentTpyeList[i]);
            }
            return types.ToString();
        }
    }
}
