/*
 * Shows album entries in a scrolling character roll, lets the user narrow them with a filter
 * popup, and moves to the card-selection scene for the character in view. Init sets up the title
 * and home UI, then starts a coroutine that loads album data, filters it, builds the roll and
 * fades in. m_LastList holds the list last given to the roll and is shared by the filter and tap
 * handlers. Leaving by back or top deletes the album cache.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



#region シーン起動時とシーン終了時の処理



public class AlbumCharaSelect : BaseMenu
{
    [SerializeField, Header("--武将スクロール機能")]
    AlbumCharaRoll m_CharaRoll;
    /// <summary>
    /// OnClickChara does nothing while ArrayUtility.IsEmpty reports this list empty.
    /// </summary>
    List<ListEntry2> m_LastList;

    /// <summary>
    /// Read from the requester cache on each access, so it reflects whatever is cached at that
    /// moment.
    /// </summary>
    List<ListEntry2> albumList { get { return AlbumRequester.GetCache().AlbumEntries; } }



    #region フィルター機能

    public void OnClickFilter()
    {
        SoundManager.PlaySE(SEEnum.UI_FORWARD);
        PopupManager.ShowPopupCharaFilter((yes) =>
        {
            // A cancelled popup leaves the current list and roll unchanged.
            if (yes == false)
                return;

            var filteredList = PopupCharaFilter.Filtering(albumList, x=>x.EntryId);
            m_LastList = filteredList;

            // Input stays locked until the roll's Init callback runs after the rebuild.
            ScreenManager.lockEnabled = true;
            // スクロールビュー入れ替え開始
            m_CharaRoll.Init(filteredList, () =>
            {
                ScreenManager.lockEnabled = false;
            });
        });
    }





    /// <summary>
    /// ★武将一覧で武将をタップすると武将カード一覧に移動
    /// </summary>
    public void OnClickChara()
    {
        if (ArrayUtility.IsEmpty(m_LastList)) {
            return;
        }

        SoundManager.PlaySE(SEEnum.UI_FORWARD);

        // 遷移時の情報
        var sendHash = new Dictionary<string, object>();
        {
            // Only the Index of the character now shown is passed to the next scene, under
            // "albumListIndex".
            sendHash.Add("albumListIndex", m_CharaRoll.GetNowCharaParam().Index);
        }

        ScreenManager.FadeOut(delegate
        {
            UnitySceneManager.LoadMenu(SceneId.AlbumCharaCardSelect, sendHash, false);
        });
    }


    #endregion

    /// <summary> 初期化 </summary>
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        {
            CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(HelpTextKind.Menu, "album_menu_title", string.Empty)); CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);

            CommonUI.ShowHome();
            StartCoroutine(this.InitCoroutine());
        }
    }


    /// <summary> 初期化処理 </summary>
    /// <returns></returns>
    IEnumerator InitCoroutine()
    {
        {
            yield return AlbumRequester.GetCacheOrRunAPI(null, null);

            List<ListEntry2> filteredList = new List<ListEntry2>();
            // If no cache exists after the request, an empty list is used so the roll still
            // initializes.
            if (AlbumRequester.GetCache() != null)
                filteredList = PopupCharaFilter.Filtering(albumList, x=>x.EntryId);
            m_LastList = filteredList;
            
            yield return m_CharaRoll.Init(m_LastList, null);
        }

        // Runs only after the roll's Init has finished.
        ScreenManager.FadeIn();
    }
    /// <summary> 戻るボタン </summary>
    override protected void OnBack()
    {
        base.OnBack();
        // Back also goes through OnMoveTop, so the cache is cleared on this path too.
        OnMoveTop();
    }

    override protected void OnMoveTop()
    {
        // キャッシュ抹消
        AlbumRequester.DeleteCache();

        base.OnMoveTop();
    }

}
#endregion
