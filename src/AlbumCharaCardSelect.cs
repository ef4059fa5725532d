/*
 * Shows the cards of one album entry, picked by a static index into the cached album list, and
 * opens a card's detail screen when one is tapped. Init reads the index, resets the evolution flag
 * and fills the card list. When the previous menu log entry is the card status screen, it first
 * goes through AlbumRequester.GetCacheOrRunAPI. A tap runs OnShowCardDetail, which calls
 * ReqCardDetail; the response callback sets m_HaveEvolutionFlg before the parameters for
 * CardStatus are built from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AlbumCharaCardSelect : BaseMenu
{
    //---------------------------------------------------------------------------
    // メンバ変数.
    //---------------------------------------------------------------------------

    //--- UI関連 ---
	[SerializeField, Header("--カードリスト管理")]		private CharaCardList m_CharaCardList;

    //--- member ---
    private static int m_AlbumListIndex = 0;
    private bool m_HaveEvolutionFlg = false;

    //---------------------------------------------------------------------------
    // メソッド.
    //---------------------------------------------------------------------------

	//　Getter
	private ListEntry2 albumCharaParam { get { return AlbumRequester.GetCache().AlbumEntries[m_AlbumListIndex]; } }

    //--------------------------------------------------
    // 初期化.
    //--------------------------------------------------
    public override void Init(Dictionary<string, object> hash)
    {
        //--- 初期化 ---
        base.Init(hash);
        m_HaveEvolutionFlg = false;

        //--- 画面タイトル表示 ---
        CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(HelpTextKind.Menu, "album_menu_title", string.Empty));

        //--- 画面共通項目表示 ---
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
        CommonUI.ShowHome();

        //--- 遷移元に戻る管理 ---
        m_AlbumListIndex = ParamReader.DNEIPADMFPB<int>(hash, "albumListIndex", m_AlbumListIndex);

        //--- カードリスト初期化 ---
        if (UnitySceneManager.GetMenuLog(1) == SceneId.CardStatus)
        {
            // The list is built only after this callback, so the cache is in place before
            // albumCharaParam reads it.
            AlbumRequester.GetCacheOrRunAPI((album) => {
                m_CharaCardList.InitAlbum(albumCharaParam, OnShowCardDetail, () =>
                {
                    //--- フェードイン ---
                    ScreenManager.FadeIn();
                });
            }, null);
        }
        else
        {
            m_CharaCardList.InitAlbum(albumCharaParam, OnShowCardDetail, () =>
                {
                    //--- フェードイン ---
                    ScreenManager.FadeIn();
                });
        }
    }

    //--------------------------------------------------
    // バック.
    //--------------------------------------------------
    protected override void OnBack()
    {
        //--- バック音 ---
        base.OnBack();

        //--- 画面切り替え ---
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(SceneId.AlbumCharaSelect);
        });
    }

	//--------------------------------------------------
	// カード詳細表示.
	//--------------------------------------------------
	private void OnShowCardDetail(CardInfo item)
	{
		// A card with ID 0 gets no sound and no request.
		if(item.cardId == 0) return;

        // 決定音
        SoundManager.PlaySE(2);

        //--- API発行 ---
		ReqCardDetail(item.cardId, cardParam => {
			var parameter = new Dictionary<string, object>();
			parameter.Add ("cardParam", cardParam); //カードパラメータ.
			parameter.Add ("mstCardId", item.cardId); //選択したマスタカードID
			parameter.Add ("albumFlag", item.isAlbum ? 1 : 0); //所持フラグ.

            // 戻り先をセット
			parameter.Add ("back_menu", (int)SceneId.AlbumCharaCardSelect);
            // Already set by this point, because ReqCardDetail assigns the flag before it calls
            // onSuccess.
            parameter.Add("haveEvolutionFlg", m_HaveEvolutionFlg);

			//--- カード詳細画面表示 ---
			ScreenManager.FadeOut(() =>
			{
				UnitySceneManager.LoadMenu (SceneId.CardStatus, parameter, false);
			});
		});
	}

	//--------------------------------------------------
	// カードパラメータ取得.
	//--------------------------------------------------
	private void ReqCardDetail(uint cardID, System.Action<CardData4> onSuccess)
	{
		//--- 通信パラメータ作成 ---
		Hashtable param = new Hashtable ();
		param ["userID"] = UserSession.UserId; //ユーザーID.

		// If no user card's DFKIEODKANJ matches cardID, cardNo stays 0 and is still sent. An empty
		// UserCards list sends 0 this way.
		uint cardNo = 0;
		for(int i = 0;i < albumCharaParam.UserCards.Count;i++) {
			if(cardID == albumCharaParam.UserCards[i].DFKIEODKANJ) {
				cardNo = albumCharaParam.UserCards[i].PPPDIFCNPMN;
				break;
			}
		}
		param ["cardNo"] = cardNo;

        //--- API通信 ---
        ScreenManager.FNOHEOJKIOF = true;
		Api.Request ("album/detail", param, lastResponse =>
		{
            ScreenManager.FNOHEOJKIOF = false;
            var response = new DataReader(lastResponse);

            // カードパラメータ・進化所持フラグ.
			CardData4 cardParam = new CardData4(response.GetValue<object>("UserCardData"));
            // Any non-zero value counts as true, so 0 gives false and 1 or 2 gives true.
            m_HaveEvolutionFlg = response.GetValue<int>("haveEvolutionFlg") == 0 ? false : true;

			//--- コールバック ---
			if(onSuccess != null) onSuccess(cardParam);
		});
	}
}
