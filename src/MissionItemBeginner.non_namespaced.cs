/*
 * Drives one row of a beginner mission list. Init fills the text from the mission data, derives
 * the cleared and reward-received flags, and starts a coroutine that loads the reward's name and
 * sprite. That coroutine keeps the sprite key so OnDestroy can release it. The get button forwards
 * clicks to the callback given to Init. OnGetReward marks the reward as taken, hides the button
 * and plays the stamp animation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MissionItemBeginner : MonoBehaviour
{
	public UserScreenViewModel missionData
	{
		get;
		private set;
	}

	public bool isCleared
	{
		get;
		private set;
	}

	public bool isGotReward
	{
		get;
		private set;
	}

	[Header( "--ミッション内容" )]
	[SerializeField]
	private Text m_MissionDescription;

	[Header( "--報酬名" )]
	[SerializeField]
	private Text m_RewardName;

	[Header( "--報酬数" )]
	[SerializeField]
	private Text m_RewardNum;

	[Header( "--報酬画像" )]
	[SerializeField]
	private Image m_RewardImage;

	[Header( "--グレーアウト画像" )]
	[SerializeField]
	private GameObject m_Grayout;

	[Header( "--受け取りボタン" )]
	[SerializeField]
	private Button m_GetButton;

	[Header( "--済" )]
	[SerializeField]
	private UIEasing m_StampAnime;

	private Action<MissionItemBeginner> m_OnClick;

	private ulong m_ThumResKey;

	private void Start()
	{
		m_GetButton.onClick.AddListener( delegate ( )
		{
			m_OnClick( this );
		} );
	}

	private void OnDestroy()
	{
		SpriteLoader.ReleaseAsset( m_ThumResKey );
	}

	public YieldInstruction Init( UserScreenViewModel _missionData, Action<MissionItemBeginner> _onClick )
	{
		missionData = _missionData;
		// A null callback becomes a no-op, so the button listener can invoke it without checking.
		m_OnClick = ( _onClick ?? ( ( Action<MissionItemBeginner> ) ( _ => { } ) ) );
		m_MissionDescription.text = missionData.Title;
		isGotReward = ( missionData.Mode == global::ClearStatus.RewardReceived );
		// A received reward also counts as cleared, so that row stays grayed out.
		isCleared = ( missionData.Mode == global::ClearStatus.Cleared || isGotReward );
		UpdateShowState();
		m_RewardNum.text = "×" + missionData.Label.Count;
		return StartCoroutine( UserSession.LoadItemsByCount( ( global::BuildConfig.ItemCategory )missionData.Label.Category, missionData.Label.Id, delegate ( string name, ulong key, Sprite sprite )
		{
			m_RewardName.text = name;
			m_RewardImage.sprite = sprite;
			m_ThumResKey = key;
		} ) );
	}

	public void SetStampEnable( bool enable )
	{
		m_StampAnime.gameObject.SetActive( enable );
		if ( enable )
		{
			// Jumps to the final status so the stamp appears fully drawn without animating.
			m_StampAnime.SetAnimeProgress( m_StampAnime.StatusCount - 1 );
		}
		else
		{
			m_StampAnime.Reset();
		}
	}

	public void OnGetReward()
	{
		isGotReward = true;
		UpdateShowState();
		PlayStamp();
	}

	private void UpdateShowState()
	{
		// Cleared gives button on and grayout on; RewardReceived gives button off and grayout on;
		// anything else gives both off.
		m_GetButton.gameObject.SetActive( isCleared && !isGotReward );
		m_Grayout.SetActive( isCleared );
	}

	private CustomYieldInstruction PlayStamp()
	{
		m_StampAnime.gameObject.SetActive( true );
		// Reset first so the stamp animates from its start even if SetStampEnable left it
		// finished. The returned instruction lets a coroutine wait for it to stop.
		m_StampAnime.Reset();
		m_StampAnime.Play( delegate
		{
			SoundManager.PlaySE( 14u, false );
		} );
		return m_StampAnime.WaitForStop();
	}
}
