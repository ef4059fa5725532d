/*
 * Drives the options menu popup, where each button index is cast to a MenuAction and decides what
 * happens. Scene entries fade out and then load the scene in MenuScenes at the same index. Shop,
 * news, help, data takeover and SNS are deferred: they run their registered action from
 * m_MenuActions once the popup's Closed event fires. Open(Action) must run before any press,
 * because it fills that dictionary and stores the SNS callback.
 */
using Elnotec;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class PopupOptionMain : PopupBase
{
	private const string TitleTextKey = "option_menu_popuptitel";
	
	[Header("--画面外タッチ操作ボタン")]
	[SerializeField]
	private Button m_ScreenButton;
	
	[SerializeField]
	[Header("--テキスト")]
	private Text[] m_Texts;
	
	[SerializeField]
	private GameObject m_CreditButton;
	
	static readonly string OpeningMovieFile = "op.usm";
	
	/// <summary>
	/// Indexed directly by the pressed button index, so entry order must match MenuAction values.
	/// For example, eCredit = 8 selects OptionCredit. The 17 entries match eLength, and None marks
	/// indices that never load a scene here.
	/// </summary>
	static readonly SceneId[] MenuScenes = new SceneId[]
	{
		SceneId.None,
		SceneId.OptionGameOption, //      eGameOption
		SceneId.ProfilePageMenu, //     eUserProfile
		SceneId.None,
		SceneId.OptionItemList, //      eItemList
		SceneId.AlbumCharaSelect, //      eAlbum
		SceneId.MenuStoryCorrelation, //      eCorrelationDiagram
		SceneId.FriendListMenu, //      eFriend
		SceneId.OptionCredit, //      eCredit
		SceneId.None,
		SceneId.None,
		SceneId.None,
		SceneId.None,
		SceneId.None,
		SceneId.VoiceManageMenu, //      eVoiceControl
		SceneId.None,
		SceneId.None,
	};
	
	/// <summary>
	/// Start copies these into m_Texts by position, so m_Texts needs at least these 16 entries. The
	/// order here is not MenuAction order.
	/// </summary>
	static readonly string[] ButtonTextKeys = new string[]
	{
		"option_menu_button_gameoption", "option_menu_button_profile", "option_menu_button_friend", "option_menu_button_sns", "option_menu_button_correlationDiagram", "option_menu_button_album", "option_menu_button_shop", "option_menu_button_itemlist", "option_menu_button_voicecontrol", "option_menu_button_news", "option_menu_button_help", "option_menu_button_credit", "option_menu_button_question", "option_menu_button_officialsite", "option_menu_button_datatakeover", "option_menu_button_opening"
	};
	
	private enum MenuAction
	{
		eClose = 0,
		eGameOption,
		eUserProfile,
		eShop,
		eItemList,
		eAlbum,
		eCorrelationDiagram,
		eFriend,
		eCredit,
		eNews,
		eHelp,
		eQuestion,
		eOfficialSite,
		eDataTakeOver,
		eVoiceControl,
		Sns,
		eOpening,
		eLength = 17
	}
	
	/// <summary>
	/// Filled in Open(Action) and read only from Closed handlers, so a deferred action pressed
	/// before Open would find no entry.
	/// </summary>
	private Dictionary<MenuAction, Action> m_MenuActions = new Dictionary<MenuAction, Action>();
	
	private Action m_SnsCallback = null;
	
	protected override void OnButtonPressed(int menuIndex)
	{
		MenuAction selectedAction = (MenuAction)menuIndex;
		// Every press closes the popup at the end. The close button plays sound 3 and all other
		// buttons play sound 2.
		base.OnButtonPressed(menuIndex);
		if (selectedAction == MenuAction.eClose)
		{
			SoundManager.PlaySE(3u, false);
		}
		else
		{
			SoundManager.PlaySE(2u, false);
		}
		switch (selectedAction)
		{
		case MenuAction.eClose:
			break;
		case MenuAction.eGameOption:
		case MenuAction.eUserProfile:
		case MenuAction.eItemList:
		case MenuAction.eAlbum:
		case MenuAction.eCorrelationDiagram:
		case MenuAction.eFriend:
		case MenuAction.eCredit:
		case MenuAction.eVoiceControl:
			ScreenManager.FNOHEOJKIOF = true;
			if (selectedAction == MenuAction.eCorrelationDiagram)
			{
				Dictionary<string, object> sceneArgs = new Dictionary<string, object>();
				sceneArgs.Add("back", SceneId.MainMenu);
				// The scene loads only inside the fade-out callback, so the screen is hidden
				// first. The lambda captures menuIndex to pick the scene. This entry also passes
				// "back" = MainMenu as a scene argument.
				ScreenManager.FadeOut(delegate()
				{
					UnitySceneManager.LoadMenu(MenuScenes[menuIndex], sceneArgs, false);
				});
			}
			else
			{
				ScreenManager.FadeOut(delegate()
				{
					UnitySceneManager.LoadMenu(MenuScenes[menuIndex], null, false);
				});
			}
			break;
		case MenuAction.eQuestion:
			UserSession.OAPKHHAAGKJ();
			break;
		case MenuAction.eOfficialSite:
			AppEnvironment.OpenUrl(BuildConfig.HomePageUrl);
			break;
		case MenuAction.eShop:
		case MenuAction.eNews:
		case MenuAction.eHelp:
		case MenuAction.eDataTakeOver:
		case MenuAction.Sns:
			// Runs the action after Close() below finishes, so the next popup or shop opens
			// without this popup on screen.
			Closed += delegate(PopupBase popup)
			{
				m_MenuActions[selectedAction]();
			};
			break;
		case MenuAction.eOpening:
			PlayOpening();
			break;
		}
		Close();
	}
	
	public void Open(Action snsCallback)
	{
		m_SnsCallback = snsCallback;
		// Buttons 15 and 11 are shown only when the environment value differs from InReview.
		ButtonGroup.GetContent(15).gameObject.SetActive(UserSession.LCIBFNECHIO != BuildEnvironment.InReview);
		ButtonGroup.GetContent(11).gameObject.SetActive(UserSession.LCIBFNECHIO != BuildEnvironment.InReview);
		// During the tutorial no close callback is passed.
		Open(TextLocalizer.GetText(TitleTextKey, string.Empty), TutorialManager.IsNotEnded ? null : new Action(Close));
		m_MenuActions[MenuAction.eShop] = OpenShop;
		m_MenuActions[MenuAction.eNews] = ShowNews;
		m_MenuActions[MenuAction.eHelp] = ShowHelp;
		m_MenuActions[MenuAction.eDataTakeOver] = ShowDataTakeOver;
		m_MenuActions[MenuAction.Sns] = ShowSns;
		m_MenuActions[MenuAction.eOpening] = PlayOpening;
		
		if (TutorialManager.IsNotEnded)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.CreditOptionOpen();
		}
	}
	
	private void OpenShop()
	{
		ShopManager.OpenShop();
	}
	
	private void ShowNews()
	{
		PopupManager.ShowPopupNews(null);
	}
	
	private void ShowHelp()
	{
		PopupManager.ShowPopupOptionHelp();
	}
	
	private void ShowDataTakeOver()
	{
		// Both takeover paths receive false here and send any save through
		// MainManager.DataSaveCallback.
		bool saveEnabled = false;
		
		Action firstAction = delegate()
		{
			UserSession.EKCAJFPLGPE(delegate(GameOptionData data, Action onComplete)
			{
				SingletonMonoBehaviour<MainManager>.Instance.DataSaveCallback(data, onComplete);
			}, saveEnabled);
		};
		Action secondAction = delegate()
		{
			UserSession.JMDKPFNMEPM(delegate(GameOptionData data, Action onComplete)
			{
				SingletonMonoBehaviour<MainManager>.Instance.DataSaveCallback(data, onComplete);
			}, saveEnabled);
		};

		PopupManager.ShowPopupTakeOver(TextLocalizer.GetText(TextKeys.KKBIPFEIFLI, string.Empty), TextLocalizer.GetText(TextKeys.JCNAHEFDLMC, string.Empty), firstAction, secondAction, null);
	}
	
	private void ShowSns()
	{
		PopupManager.ShowPopupOptionSns(m_SnsCallback);
	}
	
	private void PlayOpening()
	{
		// The zero-duration black fade hides the screen at once. The second fade then loads the
		// movie scene with op.usm, BGM off, and MainMenu as the menu that follows.
		ScreenManager.FadeOut(0f, Color.black, null);
		Dictionary<string, object> sceneArgs = new Dictionary<string, object>();
		sceneArgs["next_menu"] = SceneId.MainMenu;
		sceneArgs["bgm_play"] = false;
		sceneArgs["file_name"] = OpeningMovieFile;
		ScreenManager.FadeOut(delegate()
		{
			UnitySceneManager.LoadMenu(SceneId.MenuMovie, sceneArgs, true);
		});
	}
	
	public override void OpenEnd()
	{
		base.OpenEnd();
		// ### Tutorial対応
		if (TutorialManager.IsNotEnded)
		{
			// Gives the tutorial the credit button so it can act on that control once the popup
			// has finished opening.
			TutorialManager.TutorialProcessRun(new object[] { m_CreditButton });
		}
	}
	
	private void Start()
	{
		// Touching outside the panel closes the popup.
		m_ScreenButton.onClick.AddListener(Close);
		for (int i = 0, imax = ButtonTextKeys.Length; i < imax; i++)
		{
			m_Texts[i].text = TextLocalizer.GetText(ButtonTextKeys[i], string.Empty);
		}
	}
}
