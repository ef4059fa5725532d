/*
 * Shows the PvP opponent list and lets the player choose one of their own decks before a match.
 * Init sets up the shared UI, then either just fades in when the hash carries the card-status key
 * or requests the battle player list. The success coroutine wraps the result in a
 * ScreenDataHandler, fills two sprite caches, creates one list item per enemy and sets up the deck
 * pager. PageShift records the chosen deck in m_UnitSelect, and OnEnemyButton later reads it with
 * the server data to build the hash for the confirm screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuPvPBattleSelect : BaseMenu
{
    private const string TXT_KEY_TITLE   = "pvpmenu_title";
	private const string TXT_KEY_UNIT    = "unitedit_menu_title";
	private const string KEY_CARDSTATUS  = "cardStatus";

	private const string API_REQ_BATTLE_PLAYER_LIST = "pvp/battlePlayerList";

    /// <summary>
    /// OnEnemyButton uses these member names, via ToString, as hash keys for the confirm screen, so
    /// renaming a member changes the key that screen receives.
    /// </summary>
    public enum PvPDataKey
    {
		eUserData,
		eEnemyData,
		eMstIdData
	}
	
	[SerializeField][Header("--敵生成場所")]
	private Transform m_EnemyParent;
	[SerializeField][Header("--敵表示物")]
    private PvPListItem m_EnemyItem;

	[SerializeField][Header("--ユーザーデッキ")]
    private BattleDeck m_UserDeck;

	[SerializeField][Header("--キャラ表示")]
    private Image m_CharaImage = null;

	[SerializeField][Header("--デッキ表示のアイコン")]
    private PvPDeckPageIcon m_Icon;

	[SerializeField]
	private MenuButtonGroup m_EnemyButtonGroup;

	[SerializeField][Header("--部隊編成ボタンテキスト")]
    private Text m_BtnTexUnit = null;

	/// <summary>
	/// Stays null until the success coroutine runs, and OnEnemyButton and PageShift both read it.
	/// </summary>
	private ScreenDataHandler m_PvPData;	
	/// <summary>
	/// Reset to 0 in Init and set by PageShift. OnEnemyButton uses it to index
	/// UserSession.CLIECHNNEFM and also passes it as ExtraCode.
	/// </summary>
	private int m_UnitSelect = 0;

	/// <summary>
	/// Sprite caches keyed by card id. The card cache serves the enemy list and the deck UI, while
	/// the character cache holds a sprite only for each deck's first card id.
	/// </summary>
	private Dictionary<uint, Sprite> m_CardList = null;
	private Dictionary<uint, Sprite> m_CharaList = null;

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		CommonUI.Show(CommonUI.PageKind.PvPSelect);
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
        CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(TXT_KEY_TITLE));
        CommonUI.ShowHome();
        CommonUI.HideFooter();

		//カード強化で戻ってきた場合
		if(hash.ContainsKey(KEY_CARDSTATUS))
		{
			ScreenManager.FadeIn(new Action(() =>
			{
				// Cleared only once the fade-in finishes, while every exit path in this class sets
				// it back to true.
				ScreenManager.FNOHEOJKIOF = false;
			}));

			return;
		}
		else
		{
			//チュートリアルの場合バックキーを殺す
			TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.BattlePvP);

			m_UnitSelect = 0;
			
			//APIのリクエスト
			Api.Request(API_REQ_BATTLE_PLAYER_LIST, null, delegate (object result)
			{
				StartCoroutine(APISucsess(result));
			}	
			, Failed);
		}
	}

    private IEnumerator APISucsess(object result)
    {
		m_PvPData = new ScreenDataHandler(result);
		m_CardList = new Dictionary<uint, Sprite>();
		m_CharaList = new Dictionary<uint, Sprite>();

		for(int n = 0; n < m_PvPData.EnemyEntries.Count; ++n)
		{
			// Only the first card id of each enemy entry picks its list sprite.
			var CardId = m_PvPData.EnemyEntries[n].JLPFFKDFKJA.CardIds[0];

			// Checking the key first stops a second Add from throwing when two entries share a
			// card, so a card id that appears twice is loaded once.
			if( !m_CardList.ContainsKey(CardId) )
			{
				// Waiting on the load coroutine makes sure the sprite is in the cache before the
				// indexer below reads it.
				yield return StartCoroutine(SpriteLoader.OEBOEDOPCGP(CardId
						, delegate (ulong PhysicalKey, ResourceHandle handle, Sprite tex) {
							m_CardList.Add(CardId, tex);
						})
					);
			}

			PvPListItem listItem = Instantiate<PvPListItem>(m_EnemyItem);
			NumberFormatter.OFEPOMHCIBH(m_EnemyParent, listItem.transform);

			//表示設定
			listItem.Init(m_PvPData.EnemyEntries[n], m_CardList[CardId], n);
		}
		
		//ボタン初期化
		m_EnemyButtonGroup.onClickEvent += OnEnemyButton;
		// The list items created above must exist before child references are reset. The id sent
		// to OnEnemyButton then indexes EnemyEntries, matching the n given to listItem.Init.
		m_EnemyButtonGroup.ResetChildReference();
		
		//ユニットカード画像ロード

		//部隊ごと
		for( int deckIndex = 0; deckIndex < m_PvPData.UserData.JLPFFKDFKJA.Count; ++deckIndex )
		{
			//部隊内のカード
			for(int cardIndex = 0; cardIndex < m_PvPData.UserData.JLPFFKDFKJA[deckIndex].CardIds.Count; ++cardIndex)
			{
				var CardId = m_PvPData.UserData.JLPFFKDFKJA[deckIndex].CardIds[cardIndex];

				if( !m_CardList.ContainsKey(CardId) )
				{
					yield return StartCoroutine(SpriteLoader.OEBOEDOPCGP(CardId
							, delegate (ulong PhysicalKey, ResourceHandle handle, Sprite tex) {
								m_CardList.Add(CardId, tex);
							})
						);
				}

                // When cardIndex is 0, CharaId equals CardId, so each deck loads a character
                // sprite only for its leading card.
                if( 0 == cardIndex )
                {
                    var CharaId = m_PvPData.UserData.JLPFFKDFKJA[deckIndex].CardIds[0];

                    if( !m_CharaList.ContainsKey(CharaId) )
				    {
					    yield return StartCoroutine(SpriteLoader.FHHFKOLNDEK(CharaId
							    , delegate (ulong PhysicalKey, ResourceHandle handle, Sprite tex) {
								    m_CharaList.Add(CharaId, tex);
							    })
						    );
				    }
                }
			}
		}

		//マックス決定
		m_Icon.Init(m_PvPData.UserData.JLPFFKDFKJA.Count);

		//読み取れる値を決定する。
		int DeckSelectIndex = PlayerPrefsHelper.GetIntPref(PrefKey.SelectingDeckIndex, 0);

		//部隊編成UIセットアップ
		m_UserDeck.Init(m_PvPData.UserData.JLPFFKDFKJA, null, m_CardList, DeckSelectIndex, PageShift, delegate(uint arg1, uint arg2)
		{
			//指定キャラの抽出先シーンへ遷移します。
			UserSession.PFICNBHOINL(arg1, arg2, SceneId.MenuPvPBattleSelect, null);
		});

		//キャラ画像ロード
		m_CharaImage.sprite = m_CharaList[m_PvPData.UserData.JLPFFKDFKJA[DeckSelectIndex].CardIds[0]];
		m_BtnTexUnit.text = TextLocalizer.GetText(TXT_KEY_UNIT);

		//フェードイン
		ScreenManager.FadeIn(new Action(() =>
		{
			//各種チュートリアル対戦チュートリアル
            TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.BattlePvP);
		}));
    }

    /// <summary>
    /// On an API error this goes straight to the battle select menu with no fade-out, unlike
    /// OnBack.
    /// </summary>
    private IEnumerator Failed()
    {
	    base.OnBack();

	    ScreenManager.FNOHEOJKIOF = true;

	    UnitySceneManager.LoadMenu(SceneId.MenuBattleSelect);
        yield return null;
    }

    protected override void OnBack()
	{
		base.OnBack();

		ScreenManager.FNOHEOJKIOF = true;

		ScreenManager.FadeOut(new Action(() =>
		{
			//メニューへ戻る
			UnitySceneManager.LoadMenu(SceneId.MenuBattleSelect);
		}));
	}

	//編成画面
	public void OnEditButton()
	{
		SoundManager.PlaySE(2);

		ScreenManager.FNOHEOJKIOF = true;

		Dictionary<string, object> hash = new Dictionary<string, object>();
		// The value 13 is passed unchanged to the unit edit screen under the back_menu key.
		hash.Add("back_menu", 13);

		ScreenManager.FadeOut(new Action(() => 
		{ 
			UnitySceneManager.LoadMenu(SceneId.UnitEdit, hash); 
		}));
	}

	//対戦開始
	private void OnEnemyButton(int id)
	{
		SoundManager.PlaySE(2);

		ScreenManager.FNOHEOJKIOF = true;

		EnemyUserInfo UserData = new EnemyUserInfo();
		UserData.UserName = m_PvPData.UserData.MHFJEHJGAPP;
		UserData.UserLevel = m_PvPData.UserData.ACKEGGGPLCN;
		// The deck comes from UserSession by the selected index, while the name and level come
		// from the server response.
		UserData.Deck = UserSession.CLIECHNNEFM[m_UnitSelect];

		//保存しておいた部隊選択を渡す。
		UserData.ExtraCode = (uint)m_UnitSelect;
		
		Dictionary<string, object> hash = new Dictionary<string, object>();
		hash.Add(PvPDataKey.eUserData.ToString(), UserData);
        // id indexes EnemyEntries, so it must be within 0 to Count - 1 of the list loaded in
        // APISucsess.
        hash.Add(PvPDataKey.eEnemyData.ToString(),  m_PvPData.EnemyEntries[id].IJFEAAFJFAJ);
        hash.Add(PvPDataKey.eMstIdData.ToString(), m_PvPData.PvpId);
		
		ScreenManager.FadeOut(new Action(() => 
		{ 
			UnitySceneManager.LoadMenu(SceneId.MenuPvPBattleConfirm, hash); 
		}));
	}

	//部隊切り替え
	private void PageShift(int page)
	{
		//部隊選択位置を保存
		m_UnitSelect = page;

		//ページ表示を切り替え
		m_Icon.PageSet(page);

		//保存しておく。
		PlayerPrefsHelper.SetIntPref(PrefKey.SelectingDeckIndex, page);

		//バトル開始画面の表示を切り替え
		m_CharaImage.sprite = m_CharaList[m_PvPData.UserData.JLPFFKDFKJA[m_UnitSelect].CardIds[0]];
	}
}
