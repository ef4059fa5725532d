/*
 * Shows the stories of one event as a list. Init sends the event ID and type to the story list
 * request. The success handler then either starts a coroutine that loads images and fills the list
 * before fading in, or shows an error popup and returns to the main menu. Tapping an entry
 * requests that story through a nested handler that gets the index and this menu as owner. Banner
 * sprites are kept in a dictionary keyed by image name, which OnUpdateItem reads, and the keys
 * held in m_uKey are released on exit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 無限ストーリー
/// </summary>
public partial class MenuEventStory : BaseMenu
{
	private const string TXT_KEY_TITLE = "eventstory_title";
	private const string TXT_KEY_SYNOPSIS = "eventstory_synopsis";
	private const string TXT_KEY_ERROR_TITLE = "eventstory_error_title";
	private const string TXT_KEY_ERROR_STORY_NON = "eventstory_error_story_non";
	private const string TXT_KEY_ERROR_EVENT_GET = "eventstory_error_event_get";

	// 無限ストーリーリスト
	[SerializeField, Header("--無限ストーリー")]
	private ItemListCreator m_List;

	// 無限ストーリー表示アイテム
	[SerializeField, Header("--リスト表示アイテム")]
	private RectTransform m_ListItem;

	// キービジュアルイメージ
	[SerializeField, Header("--キービジュアルイメージ")]
	private Image m_KeyImage;

	// 無限ストーリーのあらすじ表示テキスト
	[SerializeField, Header("--あらすじ")]
	private Text m_DescText;

	// 無限ストーリーの期間表示テキスト
	[SerializeField, Header("--期間")]
	private Text m_PeriodText;

	// グループボタン制御コンポーネント
	[SerializeField, Header("--ボタン管理")]
	private MenuButtonGroup m_ButtonGroup;

	private List<EventStoryRecord> m_EventData; // イベントストーリー出し分け用リスト
	/// <summary>
	/// Sprite asset keys that OnExit releases one at a time.
	/// </summary>
	private List<ulong> m_uKey; // キービジュアルキー確保用リスト
	private uint m_EventType;
	private uint m_EventID;
	/// <summary>
	/// Sprites keyed by each record's ListImage; OnUpdateItem looks them up directly, so every
	/// record's image must be loaded before the list draws items.
	/// </summary>
	private Dictionary<string, Sprite> m_BannerImageDic;
	/// <summary>
	/// When true, OnBack returns to the event's own page for Coop and UnionBattle instead of the
	/// event select menu.
	/// </summary>
	private bool m_IsBackEventPage;

	// Use this for initialization
	void Start()
	{

	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Story, "イベントストーリー");
		CommonUI.ShowHome();
		// Both collections are created before the request is sent, so OnExit can loop over m_uKey
		// even if the list request fails.
		this.m_BannerImageDic = new Dictionary<string, Sprite>();
		this.m_uKey = new List<ulong>();

		// Missing keys give 0 and false, so without back_eventpage the back path goes to the event
		// select menu.
		this.m_EventType = ParamReader.GetHashValue<uint>(hash, "event_type", 0u);
		this.m_EventID = ParamReader.GetHashValue<uint>(hash, "mst_event_id", 0u);
		this.m_IsBackEventPage = ParamReader.GetHashValue<bool>(hash, "back_eventpage", false);

		Hashtable param = new Hashtable();
		param["mstEventID"] = this.m_EventID;
		param["eventType"] = this.m_EventType;
		Api.Request("story/eventStoryList", param, (result) =>
		{
			APISuccsess(result);
		}, Failed);

	}


	/// <summary>
	/// APIが成功したので無限ストーリー画面の初期化を行います
	/// </summary>
	/// <param name="_result"></param>
	public void APISuccsess(object _result)
	{
		DataReader _hash = new DataReader(_result);
		this.m_EventData = _hash.GetObjectList<EventStoryRecord>("eventList", null);
		// An empty list shows an error popup and sends the player to the main menu instead of
		// drawing the screen.
		if (this.m_EventData.Count > 0)
		{
			// The screen fades in only after InitDisp's enumerator calls end.
			base.StartCoroutine(this.InitDisp(delegate()
			{
				ScreenManager.FadeIn(null);
			}));
		}
		else
		{
			PopupManager.ShowMessage(TextLocalizer.GetText(TXT_KEY_ERROR_TITLE, string.Empty), TextLocalizer.GetText(TXT_KEY_ERROR_STORY_NON, string.Empty), delegate(Action end)
			{
				end();
				UnitySceneManager.LoadMenu(SceneId.MainMenu, null);
			});
		}
	}


	/// <summary>
	/// 無限ストーリーリストのクリック処理
	/// </summary>
	/// <param name="_num"></param>
	private void OnClickStory(int _num)
	{
		// The handler holds the tapped index and this menu, so the selectEvent response can be
		// matched to its record.
		MenuEventStory.EventActionHandler actionHandler = new MenuEventStory.EventActionHandler();
		actionHandler.EventIndex = _num;
		actionHandler.Owner = this;
		SoundManager.PlaySE(2u);
		Hashtable param = new Hashtable();
		param["mstEventStoryID"] = m_EventData[actionHandler.EventIndex].EventStoryId;
		param["masterVersion"] = UserSession.MasterVersion;

		// The failure callback returns null, so no error routine runs here, unlike the list
		// request, which uses Failed.
		Api.Request("story/selectEvent", param, actionHandler.OnVoiceDownloadLoaded, () => { return null; });
	}

	/// <summary>
	/// 戻る処理
	/// </summary>
	protected override void OnBack()
	{
		MenuEventStory.MenuOpener nextSceneData = new MenuEventStory.MenuOpener();
		// MenuId is set to event select first, so any battle type not matched below falls back
		// there.
		base.OnBack();
		nextSceneData.MenuId = SceneId.MenuEventSelect;
		nextSceneData.MenuParams = new Dictionary<string, object>();
		if (this.m_IsBackEventPage)
		{
			// The stored uint is cast to the battle type. Coop and UnionBattle pass the event ID
			// as "id" to their main menus.
			BuildConfig.BattleType eventType = (BuildConfig.BattleType)m_EventType;
			switch (eventType)
			{
				case BuildConfig.BattleType.Coop:
					nextSceneData.MenuId = SceneId.MenuCoopMain;
					nextSceneData.MenuParams["id"] = this.m_EventID;
					break;
				case BuildConfig.BattleType.UnionBattle:
					nextSceneData.MenuId = SceneId.UnionBattleMainMenu;
					nextSceneData.MenuParams["id"] = this.m_EventID;
					break;
				default:
					nextSceneData.MenuId = SceneId.MenuEventSelect;
					break;
			}
		}
		// The next menu opens only after the fade out finishes.
		ScreenManager.FadeOut(new Action(nextSceneData.OpenMenuFourthSlot));
	}

	/// <summary>
	/// 画面終了処理
	/// </summary>
	public override void OnExit()
	{
		base.OnExit();
		for (int index = 0; index < m_uKey.Count; index++)
		{
			SpriteLoader.ReleaseAsset(m_uKey[index]);
		}
	}

	/// <summary>
	/// API接続失敗した時のエラー処理
	/// </summary>
	/// <returns></returns>
	private IEnumerator Failed()
	{
		PopupManager.ShowMessage(TextLocalizer.GetText(TXT_KEY_ERROR_TITLE, string.Empty), TextLocalizer.GetText(TXT_KEY_ERROR_EVENT_GET, string.Empty), delegate (Action end)
		{
			end();
			UnitySceneManager.LoadMenu(SceneId.MainMenu, null);
		});
		// Yields once, so the routine ends right after the popup is shown.
		yield return null;
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	/// <param name="end"></param>
	/// <returns></returns>
	private IEnumerator InitDisp(Action end = null)
    {
		// Key visual, banners and list are loaded by the BannerLoadEnumerator, which then calls end.
		return new BannerLoadEnumerator { Owner = this, End = end };
	}

	private void OnUpdateItem(int index, GameObject obj)
	{
		MenuEventStoryItem menuEventStoryItem = obj.GetComponent<MenuEventStoryItem>();

		// The index comes from the list creator. The dictionary lookup throws if the record's
		// ListImage has no loaded sprite.
		menuEventStoryItem.Init(index, this.m_EventData[index], m_BannerImageDic[m_EventData[index].ListImage]);

	}
}
