/*
 * Shows a list of shop items with an optional banner and the player's stone count, then acts on
 * whichever choice closes it. Open starts a coroutine that sets the visibility of the settlement
 * and commercial-notice buttons, loads the icon sprite and the first banner, and builds one
 * ShopItem per record. Each button or item handler records a PurchaseAction in _currentTarget,
 * plus purchase details for a buy, and then calls Close. OnDestroy is where the recorded choice is
 * acted on: it runs the stored buy or close callback or a ShopManager popup, then releases the
 * loaded sprite assets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupShopList : PopupBase
{
    /// <summary>
    /// ポップアップの選択状態.
    /// </summary>
    private enum PurchaseAction
    {
        Close,          //!< 閉じる.
        Buy,            //!< 購入.
        Specified,      //!< 特定商取引法に基づく表記
        Settlement,     //!< 決済
        StoneBreakDown,
    }

    /// <summary>
    /// Close is the enum's first member and so its default value; if the popup is destroyed before
    /// any handler runs, OnDestroy takes the close path.
    /// </summary>
    private PurchaseAction _currentTarget;

    [SerializeField]
    private GameObject m_ItemRoot;
    [SerializeField]
    private ShopItem m_ShopItem;
    [SerializeField]
    private Image m_BannerImg;
    [SerializeField]
    private Text m_StoneCountLbl;
    [SerializeField]
    private GameObject m_SettlementBtn;
    [SerializeField]
    private GameObject m_SpecifiedCommercialBtn;

    private Action _onCloseCallback;
    private Action<uint, int, string> _onBuyCallback;
    private string PurchaseCurrencySymbol;
    /// <summary>
    /// Has one slot per menu record, indexed the same way as the records; SetUpStoreItem fills it.
    /// </summary>
    private Sprite[] _iconSprite;
    private ulong _bannerAssetId;
    private int PurchasePrice;
    private uint PurchaseID;

    private List<ShopItem> _itemList = new List<ShopItem>();
    /// <summary>
    /// Holds the asset ids from icon loads so that DestroyIcon can release each of them.
    /// </summary>
    private List<ulong> _apiDownloadIdList = new List<ulong>();

    //
    // Interface methods.
    //
    #region Interface methods
    /// <summary>
    /// 購入の確認ポップアップを開きます.
    /// </summary>
    /// <param name="header">ポップアップのヘッダ.</param>
    /// <param name="menuDataList">ポップアップに表示するメニューのデータ.</param>
    /// <param name="onBuyCallback">購入する場合に呼ぶ関数.</param>
    /// <param name="bannerList">バナーのデータ.</param>
    /// <param name="onCloseCallback">閉じる場合に呼ぶ関数.</param>
    public void Open(string header, List<GameDataRecord> menuDataList, Action<uint, int, string> onBuyCallback, List<ShopBannerRecord> bannerList, Action onCloseCallback = null)
    {
        // Runs as a coroutine because the setup yields while sprites load.
        StartCoroutine(OpenCustom(header, menuDataList, onBuyCallback, bannerList, onCloseCallback));
    }
    #endregion

    //
    // Member methods.
    //
    #region Private methods
    /// <summary>
    /// バナー画像を解放する.
    /// </summary>
    private void ReleaseBannerImg()
    {
        SpriteLoader.ReleaseAsset(_bannerAssetId);
    }

    /// <summary>
    /// CloseButtonを押したとき.
    /// </summary>
    public void ClosePopup()
    {
        SoundManager.PlaySE(6u, false);
        _currentTarget = PurchaseAction.Close;
        this.Close();
    }

    public void OnSpecifiedCommercialPopup()
    {
        ScreenManager.FNOHEOJKIOF = true;
        SoundManager.PlaySE(2u, false);
        _currentTarget = PurchaseAction.Specified;
        this.Close();
    }

    public void OnSettlementPopup()
    {
        ScreenManager.FNOHEOJKIOF = true;
        SoundManager.PlaySE(2u, false);
        _currentTarget = PurchaseAction.Settlement;
        this.Close();
    }

    public void OnStoneBreakDownPopup()
    {
        ScreenManager.FNOHEOJKIOF = true;
        SoundManager.PlaySE(2u, false);
        _currentTarget = PurchaseAction.StoneBreakDown;
        this.Close();
    }

    /// <summary>
    /// 購入の確認ポップアップを開きます.
    /// </summary>
    /// <param name="header">ポップアップのヘッダ.</param>
    /// <param name="menuDataList">ポップアップに表示するメニューのデータ.</param>
    /// <param name="onBuyCallback">購入する場合に呼ぶ関数.</param>
    /// <param name="bannerList">バナーのデータ.</param>
    /// <param name="onCloseCallback">閉じる場合に呼ぶ関数.</param>
    /// <returns></returns>
    private IEnumerator OpenCustom(string header, List<GameDataRecord> menuDataList, Action<uint, int, string> onBuyCallback, List<ShopBannerRecord> bannerList, Action onCloseCallback = null)
    {
        // Both buttons are hidden only when the build environment is InReview.
        this.m_SettlementBtn.SetActive(UserSession.LCIBFNECHIO != Elnotec.BuildEnvironment.InReview);
        this.m_SpecifiedCommercialBtn.SetActive(UserSession.LCIBFNECHIO != Elnotec.BuildEnvironment.InReview);

        // With a null or empty list, no callbacks are stored and no items are built, yet the popup
        // still opens; closing it then finds _onCloseCallback null and calls nothing.
        if (menuDataList != null && menuDataList.Count > 0)
        {
            _onCloseCallback = onCloseCallback;
            _onBuyCallback = onBuyCallback;

            // Allocated before SetUpStoreItem, whose load callback writes into it.
            _iconSprite = new Sprite[menuDataList.Count];

            yield return SetUpStoreItem(menuDataList);

            if (bannerList != null && bannerList.Count > 0)
            {
                // Only the first banner record is loaded; any others are ignored.
                yield return GetBannerImg(bannerList[0]);
            }

            // The loop indexes menuDataList and _iconSprite with the pool's own index, so the pool
            // is sized from the same count.
            var itemList = new ItemPool<ShopItem>(m_ShopItem, menuDataList.Count, m_ItemRoot.transform, false);
            for (int i = 0; i < itemList.Count; ++i)
            {
                // SetResult_Custom is passed to each item, and the item's index, record and icon
                // go with it.
                itemList[i].Init(i, menuDataList[i], _iconSprite[i], SetResult_Custom);
                _itemList.Add(itemList[i]);
            }

            // The "#,0" format adds group separators and drops decimals; for example, 12345
            // becomes "12,345" in an English culture.
            m_StoneCountLbl.text = UserSession.HCNICIEDCKE.ToString("#,0");
        }

        gameObject.SetActive(true);
        // Opens through the base overload and passes ClosePopup as its close handler.
        Open(header, ClosePopup);
    }
    #endregion

    #region Help Methods
    /// <summary>
    /// バナー画像の読み込み
    /// </summary>
    /// <param name="banner"></param>
    /// <returns></returns>
    private IEnumerator GetBannerImg(ShopBannerRecord banner)
    {
        yield return SpriteLoader.BJMEPCBGKEA(banner.ImageFileName, (assetId, handle, spriteResult) =>
        {
            ImageHelper.SetAtlasSprite(this.m_BannerImg, spriteResult, false);
            // The id is stored for ReleaseBannerImg, which OnDestroy calls even when no banner was
            // loaded.
            _bannerAssetId = assetId;
        });
    }

    /// <summary>
    /// アイテムアイコンの読み込み
    /// </summary>
    /// <param name="iMenuDataList"></param>
    /// <returns></returns>
    private IEnumerator SetUpStoreItem(List<GameDataRecord> iMenuDataList)
    {
        // One sprite is loaded for the key BuildConfig.DefaultRevision, and the same sprite goes
        // into every icon slot; if it is null, the slots stay null.
        yield return StartCoroutine(SpriteLoader.KMFHMGIAJOF(BuildConfig.DefaultRevision, (assetId, handle, sprite) =>
        {
            if (sprite != null)
            {
                for (int i = 0; i < iMenuDataList.Count; ++i)
                {
                    _iconSprite[i] = sprite;
                }
            }
            // The asset id is recorded even when the sprite is null, so it is still released
            // later.
            _apiDownloadIdList.Add(assetId);
        }));
    }

    /// <summary>
    /// PurchaseIDを保管
    /// </summary>
    /// <param name="purchaseId"></param>
    /// <param name="purchasePrice"></param>
    /// <param name="purchaseCurrencySymbol"></param>
    private void SetResult_Custom(uint purchaseId, int purchasePrice, string purchaseCurrencySymbol)
    {
        SoundManager.PlaySE(2u, false);
        // These values are kept because the buy callback only runs later, in OnDestroy.
        PurchaseID = purchaseId;
        PurchasePrice = purchasePrice;
        PurchaseCurrencySymbol = purchaseCurrencySymbol;
        _currentTarget = PurchaseAction.Buy;
        Close();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The choice recorded before Close decides the single follow-up action; only Close and Buy
        // use the callbacks given to Open.
        switch (_currentTarget)
        {
            case PurchaseAction.Close:
                if (_onCloseCallback != null)
                {
                    _onCloseCallback();
                }
                break;
            case PurchaseAction.Buy:
                if (_onBuyCallback != null)
                {
                    _onBuyCallback(PurchaseID, PurchasePrice, PurchaseCurrencySymbol);
                }
                break;
            case PurchaseAction.Specified:
                ShopManager.SpecifiedCommercialPopup();
                break;
            case PurchaseAction.Settlement:
                ShopManager.SettlementPopup();
                break;
            case PurchaseAction.StoneBreakDown:
                ShopManager.StoneBreakDownPopup();
                break;
            default:
                break;
        }
        // Assets are released after the follow-up action has been started.
        ReleaseBannerImg();
        DestroyIcon();
    }

    /// <summary>
    /// アイテムアイコンの解放
    /// </summary>
    private void DestroyIcon()
    {
        for (int i = 0; i < _apiDownloadIdList.Count; ++i)
        {
            SpriteLoader.ReleaseAsset(_apiDownloadIdList[i]);
        }
    }
    #endregion
}
