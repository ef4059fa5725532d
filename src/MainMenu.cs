/*
 * Runs the main menu screen. Init starts a coroutine that may first report a finished bite-mark
 * story, then requests either the tutorial data or the regular main-menu data. Each request
 * returns a WaitWhile that stays pending until one of its two callbacks clears a local flag. The
 * response either sends the player to another scene (event movie, login bonus or bite-mark story)
 * or fills the screen: mission and present badges, top and bottom banners, commanders, background,
 * header and icons, followed by a fade-in. Button group events subscribed in Start are routed
 * through enum-indexed switches to scene loads or popups. OnExit releases the background sprite
 * whose key was stored during setup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : BaseMenu
{
	// メインメニュー内でのみ定義
	const int SMALL_BANNER_HEIGHT = 148; // バナーのサイズ小
	const int LARGE_BANNER_HEIGHT = 248; // バナーのサイズ大

	// メインメニュー用
	enum MainMenuButton
	{
		/// <summary>
		/// Member order matters because OnClickMainMenu casts the group's click index to this enum,
		/// and FadeInEnd uses SkinShip as an index into the group's content.
		/// </summary>
		Story,
		Gacha,
		SkinShip,
		Battle,
	}

	// インフォメーション用
	enum InfoButton
	{
		/// <summary>
		/// These values must match the info group's button indices; OnClickInfoButton casts to
		/// them, and FadeInEnd uses Option to find the tutorial highlight target.
		/// </summary>
		Edit,
		Option,
		Present,
		Mission,
		News,
		Correlation,
	}

	[SerializeField]
	[Header("--メインメニューボタングループ")]
	private MenuButtonGroup m_MainMenuGroup;

	[Header("--インフォボタングループ")]
	[SerializeField]
	private MenuButtonGroup m_InfoButtonGroup;

	[Header("--表示するリーダー武将のセット")]
	[SerializeField]
	private MainMenuCommanderSet m_CommanderSet;

	[SerializeField]
	[Header("--バナーのページ")]
	private PagingGrid m_BannerPage;

	[Header("--バナーRectTransform")]
	[SerializeField]
	private RectTransform m_BannerTrans;

	[SerializeField]
	[Header("--応援バナーRectTransform")]
	private RectTransform m_CheerBannerTrans;

	[SerializeField]
	[Header("--メインメニューボタンのエフェクト生成コンポーネント")]
	private InstantiatePrefab[] m_MainButtonEffects;

	/// <summary>
	/// MissionButtonSet sets its flag from the mission type, and OnClickMission reads the same flag
	/// to choose which mission scene to load.
	/// </summary>
	[SerializeField]
	[Header("--ミッションボタン切り替え用")]
	private SwitchObject m_MissionButttonSwitch;

	[Header("--ミッションボタンバッジオブジェ")]
	[SerializeField]
	private GameObject m_MissionBadge;

	[SerializeField]
	[Header("--ミッションボタンバッジ数")]
	private Text m_MissionBadgeNum;

	// タッチを拾う用のオブジェクト達
	[SerializeField]
	private GameObject[] m_ButtonObj;

	// バッジ
	[SerializeField]
	[Header("--プレゼント未受取アイコン")]
	private GameObject m_PresentBadge;

	[SerializeField]
	[Header("--お知らせアイコン")]
	private GameObject m_NewsIcon;

	/// <summary>
	/// The sprite load callback in MainMenuCoroutine fills this in, and BackGroundResourceRelease
	/// passes it to SpriteLoader on exit. Until the load succeeds it keeps its initial value.
	/// </summary>
	ulong m_MainMenuBackgroundResourceKey = 0; // セットしている背景が持つリソースのキー
	[Header("--拠点ヘッダー")]
	[SerializeField]
	private MainMenuHeader m_MainMenuHeader;
	[SerializeField]
	[Header("--上段バナーリスト")]
	private MenuBannerList m_TopBannerList;
	[Header("--下段バナーリスト")]
	[SerializeField]
	private MenuBannerList m_BottomBannerList;
	[Header("--背景")]
	[SerializeField]
	private Image m_BackGroundImg;
	[SerializeField]
	[Header("--下段バナーレイアウト")]
	private GridLayoutGroup m_BottomBannerGridLayout;
	[Header("--物語アイコン")]
	[SerializeField]
	private GameObject m_StoryBadge;
	[SerializeField]
	[Header("--交流アイコン")]
	private GameObject m_SkinShipBadge;

	//-----------------------------------------------------------------

	private void Start()
	{
		// The int each group passes is cast to MainMenuButton or InfoButton in the handlers.
		m_MainMenuGroup.onClickEvent += OnClickMainMenu;
		m_InfoButtonGroup.onClickEvent += OnClickInfoButton;

		// Auto-scroll starts off and is switched on in MainMenuCoroutine, after the bottom banner
		// list has been handled.
		m_BottomBannerList.GetPagingGrid.m_AutoScroll = false;
	}

	IEnumerator InitCoroutine(Dictionary<string, object> hash)
	{
		// Only the presence of the key is tested, since BiteMarkScenario stores it with a null
		// value. Because of the yield, the bite-mark notice completes before the menu request is
		// sent.
		if (hash != null && hash.ContainsKey("biteMarkFinish") == true)
		{
			// バイトマーク終了の通知
			yield return ReqBiteMarkFinish();
		}

		if (TutorialManager.IsNotEnded)
		{
			// Both branches send their response to OnSuccessMainMenuAPI, so tutorial and regular
			// users build the screen the same way.
			yield return ReqTutorialAPI();
		}
		else
		{
			yield return ReqMainMenuAPI();
		}
	}

	/// <summary>
	/// The returned WaitWhile polls isPending, which is captured by both callbacks. Whichever
	/// callback runs clears it, so the waiting coroutine resumes after success or failure alike;
	/// the second callback returns null and discards nothing else.
	/// </summary>
	private CustomYieldInstruction ReqBiteMarkFinish()
	{
		bool isPending = true;

		Hashtable param = new Hashtable();

		param["userID"] = UserSession.UserId2;

		// バイトマーク終了のリクエスト
		Api.Request("bitemark/userUpdate", param,
			(result) =>
			{
				OnSuccessBiteMarkFinished(result);
				isPending = false;
			},
			() =>
			{
				isPending = false;
				return null;
			});

		return new WaitWhile(() => isPending == true);
	}

	private void OnSuccessBiteMarkFinished(object result)
	{
	}

	/// <summary>
	/// Uses the same pending-flag pattern as ReqBiteMarkFinish, but sends the tutorial endpoint.
	/// </summary>
	private CustomYieldInstruction ReqTutorialAPI()
	{
		bool isPending = true;

		Hashtable param = new Hashtable();

		param["userID"] = UserSession.UserId2;

		// チュートリアル中のメインメニュー用リクエスト
		Api.Request("tutorial/main", param,
			(result) =>
			{
				OnSuccessMainMenuAPI(result);
				isPending = false;
			},
			() =>
			{
				isPending = false;
				return null;
			});

		return new WaitWhile(() => isPending == true);
	}

	private CustomYieldInstruction ReqMainMenuAPI()
	{
		bool isPending = true;

		Hashtable param = new Hashtable();

		param["userID"] = UserSession.UserId2;

		// メインメニュー用リクエスト
		Api.Request("main/alwaysProcess", param,
			(result) =>
			{
				OnSuccessMainMenuAPI(result);
				isPending = false;
			},
			() =>
			{
				isPending = false;
				return null;
			});

		return new WaitWhile(() => isPending == true);
	}

	/// <summary>
	/// The setup runs as its own coroutine, so the request's WaitWhile finishes once isPending
	/// clears and InitCoroutine does not wait for the screen setup to complete.
	/// </summary>
	private void OnSuccessMainMenuAPI(object result)
	{
		StartCoroutine(MainMenuCoroutine(result));
	}

	IEnumerator MainMenuCoroutine(object result)
	{
		EventResponse main = new EventResponse(result);

		// Branch priority: event movie, then login bonus, then bite-mark script. The menu is built
		// only when none of these apply, and each redirect fades to black over 0 seconds before
		// loading in the fade callback.
		if (main.EventMovieData != null)
		{
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add("eventMovieData", main.EventMovieData);
			ScreenManager.FadeOut(0.0f, Color.black, () =>
			{
				UnitySceneManager.LoadMenu(SceneId.MenuEventAnnounce, dic, true);
			});
		}
		else if (main != null)
		{
			if (main.IsLoginBonus == true)
			{
				// ログインボーナスへ遷移
				ScreenManager.FadeOut(0.0f, Color.black, () =>
				{
					UnitySceneManager.LoadMenu(SceneId.LoginBonus, null, false);
				});
			}
			else if (string.IsNullOrEmpty(main.BiteMarkScript) == false)
			{
				BiteMarkScenario(main.BiteMarkScript);
			}
			else
			{
				// ミッションボタンのセット
				MissionButtonSet(main.MissionData.MissionType, main.MissionData.ReceivableCount);

				// プレゼント未受取アイコンのセット
				m_PresentBadge.SetActive(main.IsPresentFlag);

				// ---------------------------------
				// 上段下段リストに分ける処理
				// ---------------------------------
				List<BannerRecord> TopList = new List<BannerRecord>();
				List<BannerRecord> BottomList = new List<BannerRecord>();
				// Example: banner types [1, 0, 1, 3] give two bottom banners (the 1s) and two top
				// banners (0 and 3).
				for (int i = 0; i < main.BannerDataList.Count; i++)
				{
					if (main.BannerDataList[i].BannerType == 1) // 1を下段
					{
						BottomList.Add(main.BannerDataList[i]);
					}
					else // それ以外は上段
					{
						TopList.Add(main.BannerDataList[i]);
					}
				}
				// 下段バナーをセット
				if (BottomList.Count > 0)
				{
					// The bottom list is initialized only when it has entries, yet auto-scroll
					// below is enabled either way. The click callback ignores the index.
					m_BottomBannerList.Init(BottomList, (index) =>
					{
						OnClickBanner();
					});
				}
				m_BottomBannerList.GetPagingGrid.m_AutoScroll = true;

				// バナーの高さを設定
				SetBannerLayout(TopList.Count > 0);

				// 上段のバナーをセット
				if (TopList.Count > 0)
				{
					// SetBannerLayout has already shrunk the banner height for this case, because
					// it received true whenever TopList is non-empty.
					m_TopBannerList.InitNotPage(TopList, (index) =>
					{
						OnClickCheerBanner();
					});
				}

				// The commander set is awaited first, then the background sprite. The sprite
				// callback both applies the image and stores the key that OnExit releases.
				yield return m_CommanderSet.Init(main, null);

				yield return StartCoroutine(SpriteLoader.LoadSpriteSlot50(main.BgName, (key, handle, sprite) =>
				{
					ImageHelper.SetAtlasSprite(m_BackGroundImg, sprite, false);
					m_MainMenuBackgroundResourceKey = key;
				}));
				// ヘッダー系初期化
				m_MainMenuHeader.HeaderItemUpdate();
				m_MainMenuHeader.OnUpdateUserData();
				m_MainMenuHeader.OnUpdateStoneCount();
				// The skin-ship icon shows if any of the four quartz balances is positive; the
				// story icon shows when GameMode is above zero.
				m_SkinShipBadge.SetActive(UserSession.QuartzFree > 0 || UserSession.QuartzPaid > 0 || UserSession.QuartzEvent > 0 || UserSession.QuartzBonus > 0);
				m_StoryBadge.SetActive(UserSession.GameMode > 0);

				SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);

				// 共通UIを非表示
				CommonUI.Hide();

				// AndroidのBackButtonの処理を登録
				if (TutorialManager.IsNotEnded == false)
				{
					// The back key exit popup is registered only outside the tutorial, which
					// matches FadeInEnd unlocking the back key only in that case.
					InputManager.BackKeyEventPush(UserSession.ShowAppExitPopup);
				}

				// 最初のニュースオープン処理
				if (UserSession.isBusy == false &&
					TutorialManager.IsNotEnded == false)
				{
					// Setting isBusy makes later passes through this check take the else branch
					// for as long as it stays true. That branch shows the news icon from the
					// response instead of opening news.
					UserSession.isBusy = true;

					// お知らせ新着アイコンを一旦非表示
					m_NewsIcon.SetActive(false);

					// On this path OnClickChara runs as the news popup's callback; the else branch
					// calls it directly.
					OpenNews(true);
				}
				else
				{
					// お知らせ新着アイコンのセット
					m_NewsIcon.SetActive(main.IsInfoFlag);

					m_CommanderSet.OnClickChara();
				}

				// 画面遷移終了後のフェードイン
				ScreenManager.FadeIn(FadeInEnd);
			}
		}
	}


	private void FadeInEnd()
	{
		// During the tutorial, the current step picks the object to spotlight: the SkinShip main
		// button or the Option info button. Any other step passes null to TutorialProcessRun.
		if (TutorialManager.IsNotEnded)
		{
			GameObject objSpot = null;

			switch (TutorialManager.Instance.CurrentProgress)
			{
				case TutorialManager.TutorialProgress.SkinshipMenuStartDesc:
					objSpot = m_MainMenuGroup.GetContent((int)MainMenuButton.SkinShip).gameObject;
					break;
				case TutorialManager.TutorialProgress.CreditDesc:
					objSpot = m_InfoButtonGroup.GetContent((int)InfoButton.Option).gameObject;
					break;
				default:
					break;
			}

			TutorialManager.TutorialProcessRun(objSpot);
		}
		else
		{
			InputManager.BackKeyEventLock(false);
		}
	}

	// ミッションボタン状態セット
	private void MissionButtonSet(int missionType, int receivableCount)
	{
		// Example: 150 becomes 99, and -3 becomes 0, which hides the badge.
		receivableCount = Mathf.Clamp(receivableCount, 0, 99);

		// ボタン切り替え
		m_MissionButttonSwitch.HEMABLEMLCB = (missionType != 2);

		// ボタン上に表示するバッジ
		m_MissionBadge.SetActive(receivableCount != 0);
		// The text is updated even when the badge is hidden.
		m_MissionBadgeNum.text = receivableCount.ToString();
	}

	/// <summary>
	/// バイトマークのストーリーへ遷移する
	/// </summary>
	private void BiteMarkScenario(string script)
	{
		Dictionary<string, object> dic = new Dictionary<string, object>();
		// back_data holds the biteMarkFinish key that InitCoroutine checks for. Its value is
		// deliberately null, since only the key's presence is tested.
		Dictionary<string, object> backData = new Dictionary<string, object>();
		backData.Add("biteMarkFinish", null);
		dic.Add("story_name", script);
		dic.Add("type", StoryScene.StoryCategory.EVENT);
		dic.Add("back_menu", SceneId.MainMenu);
		dic.Add("back_data", backData);

		ScreenManager.FadeOut(0.0f, Color.black, () =>
		{
			UnitySceneManager.LoadScene(AppState.Story, dic, true);
		});
	}

	// バナーのサイズを切り替える
	private void SetBannerLayout(bool isEnableCheerBanner)
	{
		m_CheerBannerTrans.gameObject.SetActive(isEnableCheerBanner);
		// Example: with top banners the cheer row is shown and the height is 148; without them it
		// is hidden and the height is 248. Cell width copies the banner rect's current width.
		float bannerHeight = isEnableCheerBanner ? SMALL_BANNER_HEIGHT : LARGE_BANNER_HEIGHT;
		m_BannerTrans.sizeDelta = new Vector2(m_BannerTrans.sizeDelta.x, bannerHeight);
		m_BottomBannerGridLayout.cellSize = new Vector2(m_BannerTrans.sizeDelta.x, bannerHeight);
	}

	/// <summary>メインメニューボタンが押された時の処理</summary>
	private void OnClickMainMenu(int index)
	{
		// The commander voice is stopped before any route is taken. An index outside the four enum
		// values only stops the voice.
		m_CommanderSet.StopVoice();

		switch ((MainMenuButton)index)
		{
			case MainMenuButton.Story: OnClickStory(); break;
			case MainMenuButton.Gacha: OnClickGacha(); break;
			case MainMenuButton.SkinShip: OnClickSkinShip(); break;
			case MainMenuButton.Battle: OnClickBattle(); break;
		}
	}

	/// <summary>メインメニューのStoryボタンが押された時の処理</summary>
	private void OnClickStory()
	{
		SoundManager.PlaySE(2u, false);

		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.StoryMenuSelect, null, false);
		});
	}

	/// <summary>メインメニューのGachaボタンが押された時の処理</summary>
	private void OnClickGacha()
	{
		SoundManager.PlaySE(2u, false);

		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.GachaMenu, null, false);
		});
	}

	/// <summary>メインメニューのSkinShipボタンが押された時の処理</summary>
	private void OnClickSkinShip()
	{
		SoundManager.PlaySE(2u, false);

		Dictionary<string, object> hash = new Dictionary<string, object>();
		// The card select scene receives its mode through this dictionary under "type".
		hash.Add("type", CardSelectBase.CardSelectMode.SkinShip);

		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.CardSelectBase, hash, false);
		});
	}

	/// <summary>メインメニューのBattleボタンが押された時の処理</summary>
	private void OnClickBattle()
	{
		SoundManager.PlaySE(2u, false);

		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.MenuBattleSelect, null, false);
		});
	}

	/// <summary>インフォの武将情報が押された時の処理</summary>
	private void OnClickEdit()
	{
		SoundManager.PlaySE(2u, false);

		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.UnitEdit, null, false);
		});
	}

	/// <summary>インフォのショッピングが押された時の処理</summary>
	private void OnClickShop()
	{
		SoundManager.PlaySE(2u, false);
		ShopManager.OpenShop();

	}

	/// <summary>インフォのオプションが押された時の処理</summary>
	private void OnClickOption()
	{
		SoundManager.PlaySE(3u, false);

		// プレゼントアイコンの表示をコールバック
		PopupManager.ShowPopupOption(SetPresentIconDisp);
	}

	/// <summary>インフォのプレゼントボックスが押された時の処理</summary>
	private void OnClickPresent()
	{
		SoundManager.PlaySE(2u, false);

		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.PresentBox, null, false);
		});
	}

	/// <summary>インフォのミッションが押された時の処理</summary>
	private void OnClickMission()
	{
		// A missionType other than 2 set the flag true and leads to the beginner missions; a
		// missionType of 2 leads to the daily missions.
		SoundManager.PlaySE(2u, false);

		// ボタンのフラグで遷移先を判定
		if (m_MissionButttonSwitch.HEMABLEMLCB == true)
		{
			// 初心者ミッションに遷移
			ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu(SceneId.MissionBeginner, null, false);
			});
		}
		else
		{
			// 常設ミッションに遷移
			ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu(SceneId.MissionDaily, null, false);
			});
		}
	}

	private void OnClickCorrelation()
	{
		SoundManager.PlaySE(2u, false);
		Dictionary<string, object> dic = new Dictionary<string, object>();
		// The correlation scene receives MainMenu under the "back" key.
		dic.Add("back", SceneId.MainMenu);

		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(SceneId.MenuStoryCorrelation, dic, false);
		});
	}

	/// <summary>初期化処理</summary>
	public override void Init(Dictionary<string, object> hash)
	{
		// Init returns right after starting the coroutine, so the screen fills in only after the
		// requests and the setup coroutine run.
		base.Init(hash);

		StartCoroutine(InitCoroutine(hash));
	}

	IEnumerator GetBiteMarkFaild()
	{
		yield return null;
	}

	/// <summary>バナーが押された時の処理</summary>
	public void OnClickBanner()
	{
		// 汎用的なクリック音
		SoundManager.PlaySE(2u, false);
	}

	/// <summary>応援バナーボタンが押された時の処理</summary>
	public void OnClickCheerBanner()
	{
		// 汎用的なクリック音
		SoundManager.PlaySE(2u, false);
	}

	/// <summary>BP横の＋ボタンが押された時の処理</summary>
	public void OnClickBPPlus()
	{
		SoundManager.PlaySE(2u, false);

		// BP回復ポップアップ
		PopupManager.ShowPopupRecovery(BuildConfig.PointType.BP, null);
	}

	/// <summary>コイン横の＋ボタンが押された時の処理</summary>
	public void OnClickCoinPlus()
	{
		SoundManager.PlaySE(3u, false);
	}

	/// <summary>ジェム横の＋ボタンが押された時の処理</summary>
	public void OnClickStonePlus()
	{
		SoundManager.PlaySE(2u, false);
		ShopManager.OpenShop();
	}

	/// <summary>お知らせボタンが押されたときの処理</summary>
	public void OnClickNews()
	{
		// 汎用的なクリック音
		SoundManager.PlaySE(2u, false);

		OpenNews();
	}

	private void OpenNews(bool isFirst = false)
	{
		// The callback is passed only for the first automatic open; opens from the news button
		// pass null.
		System.Action callback = () =>
		{
			// ホームに移動
			m_CommanderSet.OnClickChara();
		};
		// isFirstアリなら起動後の初回起動だけその処理にしてやる
		PopupManager.ShowPopupNews(isFirst ? callback : null);
	}

	// 画像リソースの解放
	private void BackGroundResourceRelease()
	{
		// If the background never loaded, the key still holds its initial value when it is passed
		// here.
		SpriteLoader.ReleaseResource(m_MainMenuBackgroundResourceKey);
	}

	/// <summary>終了時に呼ばれるべき処理</summary>
	public override void OnExit()
	{
		// The voice is stopped first, then the background resource is released.
		m_CommanderSet.StopVoice();

		// メインメニューの背景画像解放処理
		BackGroundResourceRelease();
	}

	//------------------------インフォメニュー----------------------

	/// <summary>インフォが押された時の処理</summary>
	private void OnClickInfoButton(int index)
	{
		// Indices that match none of the cases do nothing.
		switch ((InfoButton)index)
		{
			case InfoButton.Edit: OnClickEdit(); break;
			case InfoButton.Option: OnClickOption(); break;
			case InfoButton.Present: OnClickPresent(); break;
			case InfoButton.Mission: OnClickMission(); break;
			case InfoButton.News: OnClickNews(); break;
			case InfoButton.Correlation: OnClickCorrelation(); break;
		}
	}

	/// <summary>プレゼントアイコンを表示する（オプション画面から戻った時に実行）</summary>
	public void SetPresentIconDisp()
	{
		// This always shows the badge, whatever the real present state is.
		m_PresentBadge.SetActive(true);
	}
}
