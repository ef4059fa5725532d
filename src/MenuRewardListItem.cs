/*
 * Shows one achievement reward row in a reward list: the point threshold text, a reward thumbnail
 * with its name and count, and a receive button whose sprite, label, colour and clickability
 * follow the reward's receive status. Init stores the data, fills the text and button, creates the
 * thumbnail once, and starts a coroutine that waits for the reward image before filling it in. A
 * click sends a receive request to the endpoint chosen by the mode. On success the stored callback
 * gets the result, the entry is marked as received, and the button is redrawn.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;



public class MenuRewardListItem : MonoBehaviour
{
	public enum RewardCategory
	{
		All,
		Point,
		Ranking,
		UnionRanking
	}

	public enum EventRewardMode
	{
		Coop,
		UnionBattle,
		UnionBattleUnionReward
	}

	[SerializeField]
	[Header("--ポイントテキスト")]
	private Text m_PtText;

	[Header("--名前テキスト")]
	[SerializeField]
	private Text m_NameText;

	[Header("--受け取りボタン")]
	[SerializeField]
	private Image m_ButtonImage;

	[Header("--受け取りテキスト")]
	[SerializeField]
	private Text m_ButtonText;

	[Header("--受け取りボタン")]
	[SerializeField]
	private Button m_Button;

	[SerializeField]
	[Header("--サムネ表示の親オブジェクト")]
	private GameObject m_RewardParent;

	[Header("--ボタン画像")]
	[SerializeField]
	private Sprite[] m_ButtonSprites;

	private AchievementReward m_Data;

	private RewardItem m_RewardItem;

	private RewardCategory m_Type;

	private uint m_EventId;

	private Action<object, RewardPresentEntry[]> m_ReceiveCall;

	private EventRewardMode m_eRewardType;

	private const string SUB_CARD_NAME_FORMAT = "[{0}]{1}";

	public const string BUTTON_COLOR_GREY = "#b4b4b4ff";

	private const string PT_TEXT_FORMAT = "coop_allpoint_point_text";

	private const string COUNT_TEXT_FORMAT = "common_symbol_cross";

	private const float BUTTON_RECIVED_COLOR = 0.8f;

	/// <summary>
	/// Indexed by the integer value of EventRewardMode, so Coop (0) maps to the first entry and
	/// UnionBattle (1) to the second; API_NAME follows the same order.
	/// </summary>
	private static readonly SceneId[] BACK_MENU = new SceneId[2]
	{
		SceneId.MenuCoopReward,
		SceneId.UnionBattleRewardList
	};

	private static readonly string[] API_NAME = new string[2] { "eventRaid/receiveReward", "eventSupporter/receiveReward" };

	/// <summary>
	/// Indexed by ReceiveType minus one in ButtonSet, in the same order as m_ButtonSprites.
	/// </summary>
	private static readonly string[] BUTTON_TEXT = new string[3] { "coop_item_receive_notachieve", "common_receive", "common_receive_already" };

	public void Init(uint eventId, AchievementReward _data, RewardCategory type, Action<object, RewardPresentEntry[]> receiveCall, EventRewardMode reward = EventRewardMode.Coop)
	{
		m_Data = _data;
		m_ReceiveCall = receiveCall;
		m_Type = type;
		m_EventId = eventId;
		m_eRewardType = reward;
		// A non-empty BorderText replaces the formatted point count.
		if (!string.IsNullOrEmpty(_data.BorderText))
		{
			m_PtText.text = _data.BorderText;
		}
		else
		{
			m_PtText.text = string.Format(TextLocalizer.GetText(PT_TEXT_FORMAT), NumberFormatter.FormatNumber(_data.BorderCount));
		}
		ButtonSet();
		// The thumbnail is instantiated only on the first Init, so calling Init again on this row
		// reuses the same child instead of adding another.
		if (m_RewardItem == null)
		{
			GameObject original = UnityEngine.Object.Instantiate(Resources.Load("MenuPrefabs/RewardItem")) as GameObject;
			NumberFormatter.AttachChild(m_RewardParent, original);
			m_RewardItem = original.GetComponent<RewardItem>();
		}
		StartCoroutine(ItemInit(_data));
	}

	private IEnumerator ItemInit(AchievementReward _data)
	{
		// Until the image arrives, the row shows an empty name and a blank thumbnail, and the
		// coroutine polls once per frame.
		if (_data.Formatter.Image == null)
		{
			m_NameText.text = string.Empty;
			m_RewardItem.Init(null, 0, BuildConfig.ItemCategory.Item, 0u);
			while (_data.Formatter.Image == null)
			{
				yield return null;
			}
		}
		// If Init ran again with different data while this coroutine waited, m_Data no longer
		// matches, and the outdated coroutine writes nothing over the newer row.
		if (m_Data.AchieveId == _data.AchieveId)
		{
			BuildConfig.ItemCategory itemRewardType = (BuildConfig.ItemCategory)_data.Formatter.PresentType;
			if (itemRewardType == BuildConfig.ItemCategory.Card)
			{
				m_RewardItem.Init(_data.Formatter.Image, 0, itemRewardType, _data.Formatter.PresentValue, 0u, delegate(uint presentId, uint presentValue)
				{
					UserSession.ShowPresentDetail(presentId, presentValue, BACK_MENU[(int)m_eRewardType], null, null);
				}, 2);
			}
			else
			{
				m_RewardItem.Init(_data.Formatter.Image, 0, itemRewardType, _data.Formatter.PresentValue);
			}
			m_NameText.text = _data.Formatter.Text + "  " + TextLocalizer.GetText(COUNT_TEXT_FORMAT) + NumberFormatter.FormatNumber(_data.Formatter.PresentCount);
		}
	}

	private void ButtonSet()
	{
		// A ReceiveType of 2 gives index 1, which selects the second sprite and BUTTON_TEXT[1].
		int buttonIndex = (int)(m_Data.ReceiveType - 1);
		m_ButtonImage.sprite = m_ButtonSprites[buttonIndex];
		m_ButtonText.text = TextLocalizer.GetText(BUTTON_TEXT[buttonIndex]);
		Color color = Color.white;
		if (m_Data.ReceiveType == BuildConfig.AchievementStatus.NotAchieved)
		{
			ColorUtility.TryParseHtmlString(BUTTON_COLOR_GREY, out color);
		}
		else if (m_Data.ReceiveType == BuildConfig.AchievementStatus.AlreadyRecieve)
		{
			color.a = 0.8f;
		}
		m_ButtonText.color = color;
		// Only the not-yet-received status leaves the button clickable.
		m_Button.enabled = m_Data.ReceiveType == BuildConfig.AchievementStatus.NotReceiveYet;
	}

	public void OnButtonClocked()
	{
		SoundManager.PlaySE(2u, false);
		Hashtable hashtable = new Hashtable();
		switch (m_eRewardType)
		{
		case EventRewardMode.Coop:
			hashtable["achieveType"] = (int)m_Type;
			hashtable["achieveID"] = m_Data.AchieveId;
			hashtable["mstEventRaidID"] = m_EventId;
			break;
		case EventRewardMode.UnionBattle:
			hashtable["achieveType"] = (int)m_Type;
			hashtable["achieveID"] = m_Data.AchieveId;
			hashtable["mstEventSupporterID"] = m_EventId;
			break;
		// Any other mode is logged and no request is sent.
		default:
			DebugLog.LogError(m_eRewardType.ToString());
			return;
		}
		// Captured so the success callback marks the entry that was actually requested.
		AchievementReward requestData = m_Data;
		Api.Request(API_NAME[(int)m_eRewardType], hashtable, delegate(object result)
		{
			RewardPresentEntry[] obj = new RewardPresentEntry[1] { requestData.Formatter };
			m_ReceiveCall(result, obj);
			requestData.ReceiveType = BuildConfig.AchievementStatus.AlreadyRecieve;
			ButtonSet();
		}, null);
	}
}
