/*
 * Shows a popup of period switches (an "all" switch at index 0, then one switch per NoticeInfo)
 * and keeps the chosen states in a static bool array. Open builds the switches from a template and
 * seeds their states either from a passed-in array or from the switches themselves. Pressing
 * button 1 copies the switch states into that array and calls the close callback; any other button
 * closes without saving. The static Filtering methods read the array, so they use the last saved
 * choice even after the popup closes, and they pass the input through unchanged while no array is
 * set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class PopupSelectPeriod : FilterPopupBase{
    //=========================================================================================
    // UI部品
    //=========================================================================================
    // --スイッチボタン管理
	
	[SerializeField]
	[Header("--スイッチボタン管理")]
	private GameObject m_Item = null;
    // --すべてボタン
	
	[Header("--すべてボタン")]
	[SerializeField]
	private SwitchObject m_AllButton = null;
    // --アイテムのボタングループ
	[SerializeField]
	[Header("--アイテムのボタングループ")]
	private MenuButtonGroup m_ItemButtonGroup = null;

    [SerializeField]
    private Text[] m_BtnAllTexts = null;
    [SerializeField]
    private Text[] m_BtnTexts = null;

    //=========================================================================================
    // 内部変数
    //=========================================================================================
    private SwitchObject[] m_itemList = null;
    private List<NoticeInfo> m_groupList = null;
    private Action m_onClickClose = null;
    private const string DECISION_KEY = "common_decision";
    private const string CANCEL_KEY = "common_yameru";

    /// <summary>
    /// Static, so it is shared by every instance and by the static Filtering methods; index 0
    /// belongs to the "all" switch and index i to period i - 1.
    /// </summary>
    private static bool[] s_activeArray = null;
    private static readonly string BTN_ALL_KEY = "eventstory_popup_button_all";
    private static readonly string[] BTN_KEYS = {
        DECISION_KEY,
        CANCEL_KEY
    };

    //=========================================================================================
    // 外部プロパティ
    //=========================================================================================
    /// <summary>フィルター項目アクティブ配列</summary>
    public static bool[] SelectionMask {
        get {
            return s_activeArray;
        }
        set {
            s_activeArray = value;
        }
    }

    public static List<EventInfo> Filtering(MenuData2 orgData)
    {
        List<NoticeInfo> selectedPeriods = Filtering(orgData.FilterEntries);
        // When ArrayUtility.JKBEBHHCBAD returns true for the selected periods, no events are
        // returned.
        if (ArrayUtility.JKBEBHHCBAD<NoticeInfo>(selectedPeriods))
        {
            return new List<EventInfo>();
        }
        // Each period is a half-open range: an event starting exactly at EndDate is excluded, but
        // one starting at StartDate is kept; an event matching several periods still appears once.
        var tmp = from evt in orgData.MenuEntries
        where selectedPeriods.Any(period => evt.StartTime >= period.StartDate && evt.StartTime < period.EndDate)
        select evt;

        return tmp.ToList();
    }

    //=========================================================================================
    // 内部メソッド
    //=========================================================================================


	/// <summary>
	/// スイッチオブジェクトのスイッチ状況を取得し配列に格納
	/// </summary>
    private void SetSimpleSwitchStates(){
        // Assumes s_activeArray is at least as long as m_itemList, which Open ensures by assigning
        // or sizing it from the same switches.
        for(uint i = 0; i < m_itemList.Length; i++){
            s_activeArray[i] = m_itemList[i].HEMABLEMLCB;
        }
	}

    public static List<NoticeInfo> Filtering(List<NoticeInfo> equipGroups) {
        if(s_activeArray == null) {
            return equipGroups;

        } else {
            List<NoticeInfo> returnValue = new List<NoticeInfo>();
            // Starts at 1 so that the "all" flag at index 0 is skipped; for example, {true, false,
            // true} yields only equipGroups[1].
            for(int i = 1; i < s_activeArray.Length; i++) {
                if(s_activeArray[i]) {
                    returnValue.Add(equipGroups[i - 1]);
                }
            }
            return returnValue;
        }
    }

    public void Open(string title, List<NoticeInfo> groupList, Action onClickClose, bool[] known) {

        m_onClickClose = onClickClose;
        m_groupList = groupList;
        m_itemList = new SwitchObject[m_groupList.Count + 1];
        m_itemList[0] = m_AllButton;
        for(int i = 0; i < m_groupList.Count; i++) {
            GameObject item = m_Item;
            // The first period reuses the template object itself; the rest are copies placed under
            // the template's parent.
            if(i != 0) {
                item = GameObject.Instantiate(m_Item);
                NumberFormatter.OFEPOMHCIBH(m_Item.transform.parent, item.transform);
            }

            Text[] text = item.GetComponentsInChildren<Text>(true);
            for(int j = 0; j < text.Length; j++) {
                text[j].text = m_groupList[i].Title;
            }
            m_itemList[i + 1] = item.GetComponent<SwitchObject>();

            var menuButtonContents = item.GetComponentsInChildren<MenuButtonContents>(true);
            for(int k = 0; k < menuButtonContents.Length; k++) {
                // Numbering from 1 makes each button's index match its slot in m_itemList, because
                // slot 0 is the "all" switch.
                menuButtonContents[k].buttonNum = i + 1;
            }
        }

        m_ItemButtonGroup.onClickEvent += OnClickItem;
        m_ItemButtonGroup.ResetChildReference();
        ButtonGroup.ResetChildReference();

        s_activeArray = known;
        // A supplied array is pushed onto the switches and must hold at least groupList.Count + 1
        // entries.
        if (s_activeArray == null && m_itemList != null) {
            s_activeArray = new bool[m_itemList.Length];
            s_activeArray = m_itemList.Select((obj) => obj.HEMABLEMLCB).ToArray();
        } else {
            for(int i = 0; i < m_itemList.Length; i++) {
                m_itemList[i].HEMABLEMLCB = s_activeArray[i];
            }
        }
        for(int i = m_BtnAllTexts.Length, j = 0; j < i; j++) {
            m_BtnAllTexts[j].text = TextLocalizer.GetText(BTN_ALL_KEY, string.Empty);
        }
        for(int i = m_BtnTexts.Length, j = 0; j < i; j++) {
            // Entry j takes key BTN_KEYS[j], so m_BtnTexts can hold at most two texts: decision
            // first, then cancel.
            m_BtnTexts[j].text = TextLocalizer.GetText(BTN_KEYS[j], string.Empty);
        }

		// フィルター表示
        Open(title, () => {
            OnButtonPressed(0);
        });
	}

    public void OnClickItem(int buttonIndex) {
        SoundManager.PlaySE(3u, false);
        ApplyToggleGroup(m_itemList, buttonIndex);
    }

    /// <summary>決定押下時の処理</summary>
	protected override void OnButtonPressed(int buttonIndex) {
        base.OnButtonPressed(buttonIndex);

		// Only index 1 saves the states and fires the callback; every other index just plays a
		// sound, and Close runs in both cases.
		if(buttonIndex == 1){
            SoundManager.PlaySE(2u, false);
            SetSimpleSwitchStates();
            if(m_onClickClose != null) {
                m_onClickClose();
            }
		}else{
            SoundManager.PlaySE(3u, false);
		}
		Close();
	}
}
