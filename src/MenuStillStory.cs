/*
 * Shows a filtered list of stills six per page, loading a sprite for each still on the current
 * page and handing it to a banner item. Init builds six banner slots: the serialized item plus
 * five clones. It then requests the still list, applies the filter and draws the page named by the
 * "page" parameter. Each redraw loads the page's sprites in order, fills or hides the slots,
 * releases the previous page's sprites by key, and updates the arrows and page counters. Clicking
 * a banner leaves for the story scene and passes the current page back so that returning restores
 * it.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// ------------------------------------------------
/// ADV章メニュー.
/// </summary>
public class MenuStillStory : BaseMenu
{
	const string TXT_KEY_TITLE = "stillstory_title";
	const string TXT_KEY_BTN = "common_filter";
	const string TXT_KEY_SLASH = "common_symbol_slash";
	const string TXT_KEY_NON = "stillstory_non_text";

	[SerializeField, Header("--バナーボタン")]
	MenuStillStoryItem m_Item;

	[SerializeField, Header("--今のページテキスト")]
	Text m_NowPagetext;

	[SerializeField, Header("--最大ページテキスト")]
	Text m_MaxPageText;

	[SerializeField, Header("--前へ矢印")]
	Image m_BackArrow;

	[SerializeField, Header("--次へ矢印")]
	Image m_NextArrow;

	[SerializeField, Header("--条件がない時の表示")]
	GameObject m_NoneShowObj;

	[SerializeField]
	Text m_TxtFilterButton;
	[SerializeField]
	Text m_TxtSlash;
	[SerializeField]
	Text m_TxtNon;

	List<StillData> m_StillList;
	List<StillData> m_ShowStillList;

	List<MenuStillStoryItem> m_StillItemList;
	/// <summary>
	/// Zero-based page index; Init restores it from "page" and a new filter resets it to 0.
	/// </summary>
	int m_NowPageIdx;

	/// <summary>
	/// Load keys of the sprites on the current page; m_ImageList fills in the same order, so index
	/// i of each list belongs to the same still.
	/// </summary>
	List<UInt64> m_uKeyList = new List<UInt64>();
	List<Sprite> m_ImageList = new List<Sprite>();
	readonly int MAX_SHOW_CNT = 6;

	void Start()
	{
		m_TxtFilterButton.text = TextLocalizer.GetText(TXT_KEY_BTN, "");
		m_TxtSlash.text = TextLocalizer.GetText(TXT_KEY_SLASH, "");
		m_TxtNon.text = TextLocalizer.GetText(TXT_KEY_NON, "");
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Story, TextLocalizer.GetText(TXT_KEY_TITLE, ""));
		CommonUI.ShowHome();

		// With no "page" entry the menu opens on the first page.
		m_NowPageIdx = ParamReader.Get<int>(hash, "page", 0);

		m_StillList = new List<StillData>();
		m_StillItemList = new List<MenuStillStoryItem>();
		m_ShowStillList = new List<StillData>();
		m_uKeyList = new List<UInt64>();
		m_ImageList = new List<Sprite>();

		CreateStillObjects();
		APIReqest();
	}

	/// <summary>
	/// スチル一覧取得API.
	/// </summary>
	void APIReqest()
	{
		Api.Request("story/stillList", null, (result) =>
		{
			// The full list is kept in m_StillList so the filter popup can always refilter from
			// every still, while m_ShowStillList holds only the filtered result.
			var typeConvertList = result as List<object>;
			for(int i = 0; i < typeConvertList.Count; i++){
				m_StillList.Add(new StillData(typeConvertList[i]));
			}

			m_ShowStillList = PopupStillFilter.RunFilter(m_StillList);

			OnUpdate(() =>
			{
				ScreenManager.FadeIn(null);
			});
		}, null);
	}

	/// <summary>
	/// スチルオブジェクト作成.
	/// </summary>
	void CreateStillObjects()
	{
		for (int i = 0; i < MAX_SHOW_CNT; i++)
		{
			// Slot 0 reuses the serialized item and the other slots are clones added under the
			// same parent, so the parent's layout orders the six banners.
			var still = m_Item;
			if (i != 0)
			{
				still = Instantiate<MenuStillStoryItem>(m_Item);
				NumberFormatter.AddChild(m_Item.transform.parent, still.transform);
			}
			m_StillItemList.Add(still);
		}
	}

	void OnUpdate(System.Action endcall = null)
	{
		StartCoroutine(UpdateStillItem(endcall));
	}

	IEnumerator UpdateStillItem(System.Action endcall)
	{
		ScreenManager.LoadingCounter.AddCount();
		ScreenManager.IsLoading = true;
		// Old keys are copied and released only after the new page is assigned, so sprites still
		// on screen are not freed before their replacements arrive.
		var oldkeylist = new List<UInt64>(m_uKeyList);
		m_uKeyList.Clear();
		m_ImageList.Clear();

		for (int i = 0; i < MAX_SHOW_CNT; i++)
		{
			// Example: page index 2 and slot 3 give 3 + 6 * 2 = still 15.
			int stillIndex = i + (MAX_SHOW_CNT * m_NowPageIdx);
			if (m_ShowStillList.Count <= stillIndex)
				break;

			// Each load is awaited before the next starts, which keeps the callbacks, and so
			// m_ImageList, in page order.
			yield return StartCoroutine(LoadImage(m_ShowStillList[stillIndex].FileName));
		}

		for (int i = 0; i < MAX_SHOW_CNT; i++)
		{
			int stillIndex = i + (MAX_SHOW_CNT * m_NowPageIdx);
			if (m_ShowStillList.Count > stillIndex){
				// m_ImageList[i] assumes the loader callback fired once per file in page order, so
				// image i matches stillIndex; a load that adds nothing shifts every later banner's
				// image.
				m_StillItemList[i].Init(stillIndex, m_ShowStillList[stillIndex], m_ImageList[i], OnClickBook);
			}else{
				// Slots past the end of the filtered list are hidden, for example slots 1 to 5 on
				// a last page holding one still.
				m_StillItemList[i].Hide();
			}
		}

		ScreenManager.LoadingCounter.SubCount();
		ResourceUnload(oldkeylist);
		UpdateShowObj();

		ScreenManager.IsLoading = false;
		if (endcall != null) endcall();
	}

	IEnumerator LoadImage(string _stillName)
	{
		yield return StartCoroutine(SpriteLoader.LoadStillAsync(_stillName, (_loadkey, _fileType, _sprFile) =>
		{
			m_uKeyList.Add(_loadkey);
			m_ImageList.Add(_sprFile);
		}));
	}

	void UpdateShowObj()
	{
		m_BackArrow.enabled = m_NowPageIdx > 0;
		// Example: with 13 stills, page 1 shows the next arrow because 13 > 12, while page 2 does
		// not because 13 > 18 is false.
		m_NextArrow.enabled = m_ShowStillList.Count > (m_NowPageIdx + 1) * MAX_SHOW_CNT;

		// Ceiling division: 13 stills give 13 / 6 = 2, plus 1 for the remainder, so 3 pages.
		m_MaxPageText.text = ((m_ShowStillList.Count / MAX_SHOW_CNT) + (m_ShowStillList.Count % MAX_SHOW_CNT > 0 ? 1 : 0)).ToString();
		// An empty list shows 0 as the current page instead of 1.
		m_NowPagetext.text = m_MaxPageText.text == "0" ? "0" : ((m_NowPageIdx + 1).ToString());

		m_NoneShowObj.SetActive(m_ShowStillList.Count <= 0);
	}

	void ResourceUnload(List<UInt64> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			SpriteLoader.ReleaseAsset(list[i]);
		}
		ResourceManager.Instance.DidReceiveMemoryWarning("");
	}

//▲========== private関数 ==========▲
//▼========== public関数 ==========▼

	/// <summary>
	/// 矢印クリック.
	/// </summary>
	public void OnClickArrow(int _num)
	{
		SoundManager.PlaySE(2u, false);

		// _num is added straight to the page index before the redraw.
		m_NowPageIdx += _num;
		OnUpdate();
	}

	/// <summary>
	/// フィルタークリック.
	/// </summary>
	public void OnClickFilter()
	{
		SoundManager.PlaySE(2u, false);
		// The popup gets the unfiltered list and returns its result through OnUpdateFilter.
		PopupManager.ShowPopupStillFilter(m_StillList, OnUpdateFilter);
	}
	/// <summary>
	/// フィルター適応時更新.
	/// </summary>
	void OnUpdateFilter(List<StillData> _list)
	{
		// The redraw starts again at the first page, since the new list may have fewer pages.
		m_NowPageIdx = 0;
		m_ShowStillList = _list;

		OnUpdate();
	}

	/// <summary>
	/// バナークリック.
	/// </summary>
	void OnClickBook(int _num)
	{
		// _num is the stillIndex that UpdateStillItem gave the banner, so it indexes the filtered
		// list.
		var bookData = m_ShowStillList[_num];
		var param = new Dictionary<string, object> {
			{ "story_name", bookData.ScriptName },
			{ "back_menu" , SceneId.MenuStillStory },
		};

		// The story scene receives this page in "back_data", and returning passes it to Init as
		// "page".
		var backdata = new Dictionary<string, object> {
			{ "page", m_NowPageIdx},
		};
		param.Add("back_data", backdata);

		// Story stills first call story/selectMain and check the returned voice data, then open
		// either the download scene or the story.
		if(bookData.StillType == StillData.StillKind.Story){
			param.Add("type", StoryScene.StoryCategory.MAIN);
			param.Add("id", bookData.UnionId);
			param.Add("story_id", bookData.VoiceId);

			var data = new Hashtable();
			data["mstMainStoryID"] = bookData.MainStoryId;
			data["mstUnionID"] = bookData.UnionId;
			data["masterVersion"] = UserSession.MasterVersion;

			Api.Request("story/selectMain", data, (obj) =>
			{
				var reader = new DataReader(obj);
				var voiceData = new ScreenData(reader.GetValue<object>("voiceDownloadData"));
				ScreenManager.FadeOut(() =>
				{
					VoiceDataManager.CheckVoiceAvailable(voiceData, (needDownload) =>
					{
						if (needDownload) {
							VoiceDataManager.OpenDownloadScene(voiceData, AppState.Story, param);
						} else {
							UnitySceneManager.LoadScene(AppState.Story, param, true);
						}
					});
				});
			}, () => { return null; });
		}else{
			// Other kinds skip the request and load the story directly after stopping the BGM.
			param.Add("type", bookData.StillType == StillData.StillKind.Awakeing ? StoryScene.StoryCategory.AWAKEN : StoryScene.StoryCategory.EPISODE);
			ScreenManager.FadeOut(() =>
			{
				SoundManager.StopBGM(false);
				UnitySceneManager.LoadScene(AppState.Story, param, true);
			});
		}
	}

	protected override void OnBack ()
	{
		base.OnBack ();

		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, null, true);
		});
	}

	public override void OnExit()
	{
		base.OnExit();
		// Releases the sprites of the page still on screen when the menu closes.
		ResourceUnload(m_uKeyList);
	}

}
