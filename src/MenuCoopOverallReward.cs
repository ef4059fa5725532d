/*
 * Two screen components. MenuRankingSortItem fills one ranking range button with its label, text
 * color, background sprite and button number. MenuCoopOverallReward shows a co-op event's overall
 * rewards: Init reads the event data from the passed hash, requests the reward list from the
 * server by raid id, loads each reward's name and picture, then fills the scrolling list and the
 * receive period. The banner sprite's key, kept by the loader callback, is released in OnExit, and
 * OnBack returns to the co-op main menu with the same raid id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rankingのソート項目コンポーネント
/// </summary>
public class MenuRankingSortItem : MonoBehaviour
{
	#region Serialize

	/// <summary>
	/// Serialize
	/// </summary>
	[SerializeField]
	Text m_Title;
	[SerializeField]
	Image m_BG;
	[SerializeField]
	MenuButtonContents m_Button;
	[SerializeField]
	Sprite[] m_ButtonImages;

	#endregion Serialize

	#region Readonly

	/// <summary>
	/// Readonly
	/// </summary>
	const string m_TitleTemple = "coop_ranking_title";

	//定数
	const string TXT_KEY_WAVY = "common_symbol_wavy_full";
	const string TXT_KEY_MYRANK = "coop_ranking_myrank";

	#endregion Readonly

	//パネル初期化
	public void Init(int num, DisplayRangeRecord data, bool isSelect)
	{
		string txt = TextLocalizer.GetText(m_TitleTemple, string.Empty);
		// Index 0 shows the player's own rank. Any other index shows the start, then the wavy
		// symbol, then the end, each number formatted through the same template. An End of 0 or
		// less leaves the range open, so Start 101 with End 0 shows only the formatted 101
		// followed by the wavy symbol.
		m_Title.text = num == 0 ? TextLocalizer.GetText(TXT_KEY_MYRANK, string.Empty): string.Format(txt, NumberFormatter.FormatNumber(data.Start)) + TextLocalizer.GetText(TXT_KEY_WAVY, string.Empty) + (data.End > 0 ? string.Format(txt, NumberFormatter.FormatNumber(data.End)):string.Empty);

		Color color = Color.white;
		// If parsing fails, color keeps the white set above. Selected items get white text and the
		// others dark grey.
		ColorUtility.TryParseHtmlString(isSelect? "#ffffffff": "#3c3c3cff", out color);
		m_Title.color = color;

		// m_ButtonImages needs at least two sprites: index 0 for the selected look and index 1 for
		// the unselected look.
		m_BG.sprite = m_ButtonImages[isSelect ? 0 : 1];

		m_Button.buttonNum = num;

		gameObject.SetActive(true);
	}
}

/// <summary>
/// 全体報酬
/// </summary>
public class MenuCoopOverallReward : BaseMenu
{
	#region TxtKey

	static readonly string TXT_KEY_TITLE = "coop_title";
	static readonly string TXT_KEY_PERIOD_FORMAT = "eventstory_time_format";
	static readonly string TXT_KEY_DATE_FORMAT = "eventstory_date_format";

	static readonly string TXT_KEY_POPUP_TILE = "common_recieve_popup_title";
	static readonly string TXT_KEY_POPUP_MESSAGE = "common_revieve_popup_msg";

	#endregion TxtKey

	#region Field

	[Header("--開催期間")]
	[SerializeField]
	Text m_PeriodText;

	[Header("--受け取り期間")]
	[SerializeField]
	Text m_RewardPeriodText;

	[SerializeField]
	[Header("--キービジュアル")]
	Image m_KeyImage;
	[Header("--リスト表示")]
	[SerializeField]
	ItemListCreator m_List;
	[SerializeField]
	RectTransform m_ListItem; //リストの雛形
	[SerializeField]
	GameObject m_NotListText;

	List<AchievementReward> m_Data;
	EventScriptData m_CoopData;
	UInt64 m_uKey;

	#endregion Field

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutD);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(TXT_KEY_TITLE, string.Empty));
		CommonUI.ShowHome();

		// Init needs an EventScriptData under "data". Its raid id drives both the reward request
		// and the back navigation.
		m_CoopData = ParamReader.GetParam<EventScriptData>(hash, "data", null);

		Hashtable reqHash = new Hashtable();
		reqHash["mstEventRaidID"] = m_CoopData.EventRaidData.RaidId;

		Api.Request("eventRaid/allReward", reqHash, (result) =>
		{
			DataReader json = new DataReader(result);
			m_Data = json.GetObjectList<AchievementReward>("rewardList", null);
			// each row waits for its reward's picture and name: load them, as the reward lists do
			foreach (AchievementReward reward in m_Data)
			{
				RewardPresentEntry item = reward.Formatter;
				// Each iteration has its own item, so each callback writes the name and sprite
				// into its own entry. These loads run as coroutines, started before the list is
				// built below.
				StartCoroutine(UserSession.LoadItemsByCount((BuildConfig.ItemCategory)item.PresentType, item.PresentValue, (name, key, sprite) => { item.Text = name; item.Image = sprite; }));
			}

			gameObject.SetActive(true);

			m_List.Init(m_Data.Count, m_ListItem,(index,obj) =>
			{
				obj.GetComponent<MenuRewardListItem>().Init(m_CoopData.EventRaidData.RaidId, m_Data[index], MenuRewardListItem.RewardCategory.All, ReceiveReward, MenuRewardListItem.EventRewardMode.Coop);
			}, null, true);
			// The empty-list text shows only when the server returned no rewards.
			m_NotListText.SetActive(m_Data.Count <= 0);

			// The fade-in callback also unlocks input, so whichever of the two finishes last
			// leaves input open.
			ScreenManager.InputLocked = false;

			m_RewardPeriodText.text = json.GetValue<string>("point_receive_time");

		}, null, false);

		//画像
		StartCoroutine(SpriteLoader.LoadSprite(m_CoopData.EventRaidData.BannerImage,(ulong uKey, ResourceHandle ojb, Sprite sp) =>
		{
			m_KeyImage.sprite = sp;
			// The key is kept so that OnExit can release the banner asset.
			m_uKey = uKey;
		}));

		//開催日時
		string dateFormat = TextLocalizer.GetText(TXT_KEY_DATE_FORMAT, string.Empty);
		// Start and end times both use the localized date format, then fill the two slots of the
		// period format.
		m_PeriodText.text = string.Format(TextLocalizer.GetText(TXT_KEY_PERIOD_FORMAT, string.Empty), m_CoopData.EventRaidData.StartTime.ToString(dateFormat), m_CoopData.EventRaidData.EndTime.ToString(dateFormat));

		//フェードイン
		ScreenManager.FadeIn(() => { ScreenManager.InputLocked = false; });
	}
	#region Dataswitching
	protected override void OnBack()
	{
		base.OnBack();
		SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
		// Input stays locked until the next scene loads. The raid id is passed as "id" so the
		// co-op main menu reopens on the same event.
		ScreenManager.InputLocked = true;
		Dictionary<string, object> next = new Dictionary<string, object>();
		next["id"] = m_CoopData.EventRaidData.RaidId;
		ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.MenuCoopMain, next, true));
	}
    #endregion

    #region Revceive

    /// <summary>
    /// Handed to every list row. It ignores the result and the entries, and only shows a fixed
    /// popup whose closing callback just calls end.
    /// </summary>
    void ReceiveReward(object _result, params RewardPresentEntry[] _data)
	{
		PopupManager.ShowMessage(TextLocalizer.GetText(TXT_KEY_POPUP_TILE, string.Empty), TextLocalizer.GetText(TXT_KEY_POPUP_MESSAGE, string.Empty),(end)=>
		{
			end();
		}, null);
	}

	#endregion Revceive

	public override void OnExit()
	{
		base.OnExit();
		// Frees the banner loaded in Init, using the key the loader returned.
		SpriteLoader.ReleaseAsset(m_uKey);

		CommonUI.HideSp();
		CommonUI.ShowFooter();
		CommonUI.HideHome();
	}
}
