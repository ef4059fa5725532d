/*
 * Fills one row of a ranking reward list with the rank range, up to five reward slots and a
 * receive button. Init stores the row data, then the ItemSet coroutine fills the reward slots as
 * their images arrive. When the row is received, OnClickButton sends the server request and, on
 * success, marks the row received, redraws the button and passes the result to the caller's
 * callback. RankingRewardType chooses the request parameters, the API path and the scene to go
 * back to from card details.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MenuRewardRankingListItem : MonoBehaviour
{
    [Header("--順位")]
    [SerializeField] Text m_RankingText;
    [SerializeField]
    [Header("--受け取りボタン")]
    Image m_ButtonImage;
    [SerializeField]
    [Header("--受け取りテキスト")]
    Text m_ButtonText;
    [SerializeField]
    [Header("--受け取りボタン")]
    Button m_Button;
    [Header("--報酬プレハブ")]
    [SerializeField] GameObject m_RewardItem;
    [Header("--報酬生成親")]
    [SerializeField] GameObject m_ItemParent;
    [SerializeField]
    [Header("--ボタン画像")]
    Sprite[] m_ButtonSprites;

    /// <summary>
    /// Built once on the first Init and reused by later Init calls on the same object.
    /// </summary>
    List<RewardItem> m_ItemObjList = new List<RewardItem>();
    private AchievementRankReward m_Data;
    private uint m_EventId;
    private Coroutine m_InitCoro;
    private Action<object, RewardPresentEntry[]> m_ReceiveCall;
    RankingRewardType m_eRewardType = RankingRewardType.Coop;

    const string RANK_FORMAT = "coop_ranking_format";
    const int MAX_ITEM_NUM = 5;
	const string TXT_ID_CROSS = "common_symbol_cross";
	const int TEXT_SIZE = 16;
	const float BUTTON_COLOR = 0.8f;

	public enum RankingRewardType
    {
        Coop,
        UnionBattle,
        UnionBattleUnionReward
    }

    /// <summary>
    /// Indexed by (int)RankingRewardType, so its order must match the enum, as must API_NAME.
    /// </summary>
    static readonly SceneId[] BACK_MENU = new SceneId[]
    {
        SceneId.MenuCoopReward,
        SceneId.UnionBattleRewardList,
        SceneId.UnionBattleUnionRewardList
    };

    static readonly string[] BUTTON_NAME_FORMATS = new string[] {
		"coop_item_receive_notachieve",
		"common_receive",
		"common_receive_already"
	};

    static readonly string[] API_NAME = new string[]
    {
        "eventRaid/receiveReward",
        "eventSupporter/receiveReward",
        "eventSupporter/receiveReward"
    };

	public void Init(uint _id, AchievementRankReward _data, Action<object, RewardPresentEntry[]> receiveCall, RankingRewardType rewardType = RankingRewardType.Coop)
    {
        m_Data = _data;
        m_EventId = _id;
        m_ReceiveCall = receiveCall;
        m_eRewardType = rewardType;
        // Stops any coroutine still filling slots from an earlier Init, so that it cannot write
        // over this row.
        if (null != m_InitCoro)
        {
            StopCoroutine(m_InitCoro);
        }

        // Creates MAX_ITEM_NUM slots only while the list is empty, so reusing the row does not add
        // more slots.
        if (m_ItemObjList.Count <= 0)
        {
            for (int i = 0; i < MAX_ITEM_NUM; i++)
            {
                GameObject _obj = Instantiate(m_RewardItem);
                NumberFormatter.SetParent(m_ItemParent, _obj);
                m_ItemObjList.Add(_obj.GetComponent<RewardItem>());
            }
        }

        ButtonSet();

        // A non-empty DisplayText wins. Otherwise the localized format gets both values, e.g.
        // PrimaryValue 1 and SecondaryValue 10 for a 1–10 band.
        if(!string.IsNullOrEmpty(_data.DisplayText))
        {
            // 順位ボーナス
            m_RankingText.text = _data.DisplayText;
        }
        else
        {
            // 順位帯
            m_RankingText.text = string.Format(TextLocalizer.GetText(RANK_FORMAT, string.Empty), NumberFormatter.FormatNumber(_data.PrimaryValue), NumberFormatter.FormatNumber(_data.SecondaryValue));
        }
        m_InitCoro = StartCoroutine(ItemSet(_data));
    }

    IEnumerator ItemSet(AchievementRankReward _data)
    {
        for (int i = 0; i < m_ItemObjList.Count; i++)
        {
            // Slots past the item count are hidden, e.g. 3 items leave slots 3 and 4 inactive.
            m_ItemObjList[i].gameObject.SetActive(_data.Items.Count > i);
		}

		for (int i = 0; i < _data.Items.Count; i++)
        {
            // Yields once per frame until this item's image has loaded.
            while (_data.Items[i].Image == null)
                yield return null;
            // Ends early if Init has given this row data with a different StatusFlag while the
            // coroutine waited.
            if (m_Data.StatusFlag != _data.StatusFlag)
                yield break;

            BuildConfig.ItemCategory _type = (BuildConfig.ItemCategory)_data.Items[i].PresentType;
			// Card rewards are shown with a count of 1, and tapping one opens its detail view,
			// which returns to the BACK_MENU scene for the current reward type.
			if (BuildConfig.ItemCategory.Card == _type)
			{
				m_ItemObjList[i].Init(_data.Items[i].Image, 1, _type, _data.Items[i].PresentValue, 0, (id, subId) => UserSession.ShowCardDetail(id, subId, BACK_MENU[(int)m_eRewardType], null, null), 2);
			}
			else
			{
				m_ItemObjList[i].Init(_data.Items[i].Image, _data.Items[i].PresentCount, _type, _data.Items[i].PresentValue);
			}

            m_ItemObjList[i].SetTextAnchor(TextAnchor.UpperCenter);
            m_ItemObjList[i].SetTextSpach(0.6f);
            // Label is the item text, a space, the localized cross symbol and the count.
            m_ItemObjList[i].SetNumText(_data.Items[i].Text + " " + TextLocalizer.GetText(TXT_ID_CROSS, string.Empty) + NumberFormatter.FormatNumber(_data.Items[i].PresentCount));
			m_ItemObjList[i].SetTextSize(TEXT_SIZE);
		}
	}

    public void OnClickButton()
    {
        SoundManager.PlaySE(2);

        System.Collections.Hashtable param = new System.Collections.Hashtable();

        // Coop sends mstEventRaidID, the union types send mstEventSupporterID, and only
        // UnionBattleUnionReward uses achieveType 3.
        if (RankingRewardType.Coop == m_eRewardType)
        {
            param["mstEventRaidID"] = m_EventId;
            param["achieveType"] = 2;
        }
        else if (RankingRewardType.UnionBattle == m_eRewardType)
        {
            param["mstEventSupporterID"] = m_EventId;
            param["achieveType"] = 2;
        }
        else if (RankingRewardType.UnionBattleUnionReward == m_eRewardType)
        {
            param["mstEventSupporterID"] = m_EventId;
            param["achieveType"] = 3;
        }
        param["achieveID"] = m_Data.StatusFlag;
        // Nothing is changed before the request. The callback marks the row received and redraws
        // the button before it hands the result and item array to m_ReceiveCall.
        Api.Request(API_NAME[(int)m_eRewardType], param, (result) =>
        {
            m_Data.Reward = BuildConfig.AchievementStatus.AlreadyRecieve;
            ButtonSet();
            m_ReceiveCall(result, m_Data.Items.ToArray());
        }, null);
    }

    void ButtonSet()
    {
        // 受け取り不可と未達成は非表示
        if (m_Data.Reward == BuildConfig.AchievementStatus.CantRecieve || m_Data.Reward == BuildConfig.AchievementStatus.NotAchieved)
        {
            m_Button.gameObject.SetActive(false);
        }
        else
        {
            m_Button.gameObject.SetActive(true);

            // Reward minus one picks matching entries in m_ButtonSprites and BUTTON_NAME_FORMATS,
            // so both arrays follow the numeric order of AchievementStatus.
            int _flg = (int)(m_Data.Reward - 1);

            m_ButtonImage.sprite = m_ButtonSprites[_flg];
            m_ButtonText.text = TextLocalizer.GetText( BUTTON_NAME_FORMATS[_flg], string.Empty );

            Color color = Color.white;

            // An already-received row keeps its button visible, with the label faded to alpha 0.8.
            if (m_Data.Reward == BuildConfig.AchievementStatus.AlreadyRecieve)
            {
                color.a = BUTTON_COLOR;
            }

            m_ButtonText.color = color;

            // Only a row that is not yet received can be clicked.
            m_Button.enabled = BuildConfig.AchievementStatus.NotReceiveYet == m_Data.Reward;
        }
    }
}
