/*
 * Base for event reward list screens. Init either restores the screen after returning from a card
 * status view or reads the event ID and hands off to the subclass's ApiReq. Subclasses then use
 * the shared helpers: load sprites per reward through SetLoadItemData, scroll the list to the
 * first reward still open, show the receive result popup, and set the period and no-reward labels.
 * Asset keys collected in resourceKeyList are released in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// イベント報酬一覧の基底クラス
/// </summary>
public abstract class MenuEventRewardListBase : BaseMenu
{
	/// <summary>
	/// リソース読み込みタイプ
	/// </summary>
	public enum RewardListType
	{
		POINT_REWARD, //!< ポイント報酬
		RANKING_REWARD, //!< ランキング報酬
	}
	
	// 初期化ハッシュ
	protected Dictionary<string, object> initHash = new Dictionary<string, object>();

	// 読み込んだリソースのリスト
	protected List<ulong> resourceKeyList = new List<ulong>();
	
	// イベントID
	protected uint eventId;
	
	/// <summary>
	/// 期間ラベル複製用
	/// </summary>
	[SerializeField, Header("--期間ラベル")]
	protected Text m_PeriodLbl;

	/// <summary>
	/// 報酬が無い時のラベル
	/// </summary>
	[SerializeField, Header("--報酬が無い時のテキスト")]
	protected Text m_NotRewardLbl;

	// ウィンドウタイトル
	private const string WINDOW_TITLE = "coop_title";
	
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		// Stored after base.Init so that subclass code run from CommonUIInit, BackCardStatus or
		// ApiReq can read the same arguments.
		initHash = hash;

		CommonUIInit();

		// A "cardStatus" key marks a return from the card status view: the subclass rebuilds its
		// state in BackCardStatus, and the transition lock is cleared only once the fade-in
		// completes.
		if (hash.ContainsKey("cardStatus"))
		{
			BackCardStatus();
			
			// 戻ったら表示
			ScreenManager.FadeIn(() => ScreenManager.IsTransitionLocked = false);
		}
		else
		{
			// 引数の内容で切り分け
			eventId = ParamReader.GetValue<uint>(hash, "id", 0u);

			// The event ID defaults to 0 when "id" is absent.
			ApiReq();
		}
	}

	protected virtual void BackCardStatus()
	{
		
	}

	protected abstract void ApiReq();

	/// <summary>
	/// 共通UIの初期化
	/// </summary>
	protected virtual void CommonUIInit()
	{
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutD);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(WINDOW_TITLE, string.Empty));
		CommonUI.ShowHome();
	}
	
	/// <summary>
	/// ポイント報酬のアイテムリストの移動
	/// </summary>
	/// <param name="listData"> ポイント報酬のリストデータ</param>
	/// <param name="itemList">　移動するアイテムのリスト</param>
	protected void ListMovePointRewardReceiveItem(List<AchievementReward> listData, ItemListCreator itemList)
	{
		for (int i = 0; i < listData.Count; i++)
		{
			if (listData[i].ReceiveType == BuildConfig.AchievementStatus.NotReceiveYet || listData[i].ReceiveType == BuildConfig.AchievementStatus.NotAchieved)
			{
				// Scrolls to the first entry that is either not yet received or not yet achieved,
				// so already received entries at the top are skipped; if none match, the list
				// stays where it is.
				itemList.MoveItem(i);
				return;
			}
		}
	}
	
	/// <summary>
	/// ランキング報酬のアイテムリストの移動
	/// </summary>
	/// <param name="listData"> ランキング報酬のリストデータ</param>
	/// <param name="itemList">　移動するアイテムのリスト</param>
	protected void ListMoveRankingRewardReceiveItem(List<AchievementRankReward> listData, ItemListCreator itemList)
	{
		for (int i = 0; i < listData.Count; i++)
		{
			// Same search as the point reward version, but the status is read from Reward.
			if (listData[i].Reward == BuildConfig.AchievementStatus.NotReceiveYet || listData[i].Reward == BuildConfig.AchievementStatus.NotAchieved)
			{
				itemList.MoveItem(i);
				break;
			}
		}
	}

	/// <summary>
	/// 報酬の受け取り
	/// </summary>
	protected void ReceiveReward(object _result,SceneId _backMenu,Dictionary<string,object> _backData = null, params RewardPresentEntry[] _data)
	{
		DataReader reader = new DataReader(_result);
		// The server's message is shown as the popup body in both branches below.
		string openRewardMessage = reader.GetValue<string>("rewardMessage");

		bool isJump = false;
		RewardPresentEntry J_Data = null;
		
		for (int i = 0; i < _data.Length; i++)
		{
			// Only the first EventStory entry (PresentType 8) is used. With no such entry, the
			// plain receive popup is shown instead.
			if (_data[i].PresentType == (int)BuildConfig.ItemCategory.EventStory)
			{
				isJump = true;
				J_Data = _data[i];
				break;
			}
		}

		// ジャンプ
		if (isJump)
		{
			// Buttons are passed as Close then Read Story, so selection index 1 means Read Story.
			PopupManager.ShowMultiSelect(TextLocalizer.GetText(TextKeys.STORY_RELEASE_TITLE, string.Empty), openRewardMessage, (int _selectIndex, System.Action _callback) =>
			{
				// ストーリーを開く
				if (_selectIndex == 1)
				{
					Hashtable param = new Hashtable();
					// The entry's PresentValue is used as the event story ID, both for this
					// request and as "story_id" in the scene data.
					param["mstEventStoryID"] = J_Data.PresentValue;
					param["masterVersion"] = UserSession.MasterVersion;

					Api.Request("story/selectEvent", param, (object result) =>
					{
						DataReader storyReader = new DataReader(result);
						ScreenData screenData = new ScreenData(storyReader.GetValue<object>("voiceDownloadData"));

						Dictionary<string, object> sceneData = new Dictionary<string, object>();
						sceneData.Add("story_name", storyReader.GetValue<string>("scriptName"));
						sceneData.Add("first_rewards", storyReader.GetObjectList<RewardPresentEntry>("rewardDataList", null));
						if (_backData != null)
						{
							sceneData.Add("back_data", _backData);
						}
						sceneData.Add("back_menu", _backMenu);
						sceneData.Add("type", StoryScene.StoryCategory.EVENT);
						sceneData.Add("story_id", J_Data.PresentValue);
						sceneData.Add("id", eventId);

						// The scene change waits for the fade-out; the voice check then picks
						// between the voice download scene and loading the story scene directly,
						// passing the same scene data either way.
						ScreenManager.FadeOut(() =>
						{
							VoiceDataManager.CheckVoiceAvailable(screenData, (bool isAvailable) =>
							{
								if (isAvailable)
								{
									VoiceDataManager.OpenDownloadScene(screenData, AppState.Story, sceneData);
								}
								else
								{
									UnitySceneManager.LoadScene(AppState.Story, sceneData, true);
								}
							});
						});
					}, () => null);
				}

				// Runs for either button, right after the story request is started when Read Story
				// was chosen.
				_callback();
			}, new string[] { TextLocalizer.GetText(TextKeys.CLOSE, string.Empty), TextLocalizer.GetText(TextKeys.READ_STORY, string.Empty) });
		}
		else
		{
			PopupManager.ShowMessage(TextLocalizer.GetText(TextKeys.REWARD_RECEIVE_TITLE, string.Empty), openRewardMessage, 
				end =>
				{
					end();
				}, null);
		}
	}
	
	/// <summary>
	/// ポイント報酬のリソースの読み込み
	/// </summary>
	protected IEnumerator LoadResourcePointItem(List<AchievementReward> _listData,System.Action _endCallback)
	{
		// 引数のNULLチェック
		if (_listData != null)
		{
			// リストの数だけ回す
			for (int i = 0; i < _listData.Count; i++)
			{
				// ポイント報酬のリソース取得
				yield return SetLoadItemData(_listData[i].Formatter, RewardListType.POINT_REWARD);
			}

			// Called only after every entry's load has finished; with a null list it is never
			// called.
			_endCallback();
		}
	}
	
	/// <summary>
	/// ランキング報酬のリソースの読み込み
	/// </summary>
	protected IEnumerator LoadResourceRankingItem(List<AchievementRankReward> _listData,System.Action _endCallback)
	{
		// 引数のNULLチェック
		if (_listData != null)
		{
			int remaining = 0;

			// リストの数だけ回す
			for (int i = 0; i < _listData.Count; i++)
			{
				// Reset per entry; each started load decrements it through its end callback.
				remaining = _listData[i].Items.Count;

				// ランキング報酬のリソース取得
				for (int j = 0; j < _listData[i].Items.Count; j++)
				{
					// All item loads for one entry run in parallel; entries are handled one after
					// another.
					StartCoroutine(SetLoadItemData(_listData[i].Items[j], RewardListType.RANKING_REWARD, () => remaining--));
				}

				// For an entry with no items the count is already 0 and the wait ends at once;
				// otherwise it ends only after every started load has invoked its callback.
				yield return new WaitUntil(() => remaining <= 0);
			}

			_endCallback();
		}
	}

	/// <summary>
	/// アイテム情報の読み込み
	/// </summary>
	protected abstract IEnumerator SetLoadItemData(RewardPresentEntry _data,RewardListType _rewardType,System.Action endCall = null);

	/// <summary>
	/// 期間ラベル変更
	/// </summary>
	/// <param name="period"></param>
	protected void ChangePeriodLbl(string period)
	{
		if (m_PeriodLbl == null)
		{
			return;
		}
		
		m_PeriodLbl.text = period;
	}

	/// <summary>
	/// 報酬が無い時のテキストの制御
	/// </summary>
	protected void SetNotRewardLbl(bool isActive, string notRewardText = null)
	{
		if (m_NotRewardLbl == null)
		{
			return;
		}
		
		m_NotRewardLbl.gameObject.SetActive(isActive);
		
		// A null or empty text leaves the label's current text in place and only changes its
		// visibility.
		if (!string.IsNullOrEmpty(notRewardText))
		{
			m_NotRewardLbl.text = notRewardText;
		}
	}

	/// <summary>
	/// 画面遷移した時にリソースを開放
	/// </summary>
	protected virtual void OnDestroy()
	{
		for (int i = 0; i < resourceKeyList.Count; i++)
		{
			// Every key recorded in resourceKeyList during loading is released when the screen
			// object is destroyed.
			SpriteLoader.ReleaseAsset(resourceKeyList[i]);
		}
	}
}
