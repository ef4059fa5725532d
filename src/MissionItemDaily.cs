/*
 * A Unity row for one daily mission. Init stores the mission record and click callback, fills in
 * the description, progress and button state, and then loads the reward item's name and sprite
 * asynchronously to fill in the reward text and icon. Start connects the get button to the stored
 * callback. OnGetReward refreshes the progress display, and OnDestroy releases the loaded sprite
 * by its resource key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MissionItemDaily : MonoBehaviour
{
	[Header("--ミッション内容")]
	[SerializeField]
	private Text m_MissionDescription;

	[Header("--報酬テキスト")]
	[SerializeField]
	private Text m_RewardText;

	[Header("--報酬表示用")]
	[SerializeField]
	private RewardItem m_RewardItem;

	[Header("--受け取りボタン")]
	[SerializeField]
	private Button m_GetButton;

	[Header("--受け取りボタン切り替え用")]
	[SerializeField]
	private SwitchMultiObject m_GetButtonSwitch;

	[Header("--達成率数値")]
	[SerializeField]
	private Text m_ProgressNum;

	[Header("--達成率ゲージ")]
	[SerializeField]
	private UIGauge m_ProgressGauge;

	private Action<MissionItemDaily> m_OnClick;

	/// <summary>
	/// Resource key returned by the item loader and released in OnDestroy.
	/// </summary>
	private ulong m_ThumResKey;

	public MasterRecord missionData { get; private set; }

	public bool canGetReward => missionData.Mode == ClearStatus.Cleared;

	public string itemName { get; private set; }

	public int itemNum => missionData.Label.Num;

	private void Start()
	{
		m_GetButton.onClick.AddListener(delegate
		{
			// Init replaces a null callback with an empty delegate, so this call needs no null
			// check.
			m_OnClick(this);
		});
	}

	private void OnDestroy()
	{
		SpriteLoader.ReleaseAsset(m_ThumResKey);
	}

	public void Init(MasterRecord _missionData, Action<MissionItemDaily> _onClick)
	{
		missionData = _missionData;
		m_OnClick = _onClick ?? delegate(MissionItemDaily _)
		{
		};
		m_MissionDescription.text = missionData.Title;
		UpdateShowState();
		BuildConfig.ItemCategory presentType = (BuildConfig.ItemCategory)missionData.Label.Type;
		UserSession.LoadItemsByCount(presentType, missionData.Label.Id, delegate(string name, ulong resKey, Sprite sprite)
		{
			itemName = name;
			m_RewardText.text = string.Format("{0}×{1}", itemName, missionData.Label.Num);
			m_RewardItem.Init(sprite, missionData.Label.Num, presentType, missionData.Label.Id);
			m_ThumResKey = resKey;
			// Only type 3 rewards receive a selection handler that opens the item detail.
			if (missionData.Label.Type == 3)
			{
				m_RewardItem.Init(sprite, missionData.Label.Num, presentType, missionData.Label.Id, 0u, OnRewardItemSelected, 1);
			}
			else
			{
				m_RewardItem.Init(sprite, missionData.Label.Num, presentType, missionData.Label.Id);
			}
		});
	}

	private static void OnRewardItemSelected(uint itemId, uint itemCount)
	{
		UserSession.OpenItemDetail(itemId, itemCount, SceneId.MissionDaily, null, null);
	}

	public void OnGetReward()
	{
		UpdateShowState();
	}

	private void UpdateShowState()
	{
		// A count of 2 with MaxCount 5 gives a gauge amount of 0.4.
		m_ProgressGauge.Amount = (float)missionData.Count / (float)missionData.MaxCount;
		m_ProgressNum.text = string.Format(TextLocalizer.GetText(HelpTextKind.Menu, "mission_percent_complete", string.Empty) + ":{0}/{1}", missionData.Count, missionData.MaxCount);
		// The switch index is the status value minus one, so status 1 selects index 0.
		m_GetButtonSwitch.Switch((int)(missionData.Mode - 1));
	}
}
