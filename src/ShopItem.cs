/*
 * Fills one shop entry with a record's name, optional campaign ribbon, optional sub-name and
 * formatted price, and forwards purchases to a caller-supplied handler. Init must run first: it
 * stores the ID, product ID, integer value and callback that OnBuyItem later passes on.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class ShopItem : MonoBehaviour
{	
	/// <summary>
	/// アイテムのイメージ
	/// </summary>
	[SerializeField]
	private Image m_ItemImg = null;

	/// <summary>
	/// アイテム名
	/// </summary>
	[SerializeField]
	private Text m_ItemNameLbl = null;

	/// <summary>
	/// キャンペーン情報
	/// </summary>
	[SerializeField]
	private GameObject m_ItemCampaignObj = null;

	/// <summary>
	/// アイテムキャンペーン
	/// </summary>
	[SerializeField]
	private Text m_ItemCampaignDispLbl = null;
	/// <summary>
	/// アイテム数
	/// </summary>
	[SerializeField]
	private Text m_ItemValLbl = null;

	/// <summary>
	/// アイテム数
	/// </summary>
	[SerializeField]
	private Text m_ItemBonusCountLbl = null;
	
	/// <summary>
	/// アイテム数の縁取り
	/// </summary>
	[SerializeField]
	private CircleOutline m_ItemValOutLine = null;
	
	/// <summary>
	/// ボタンに表示してある金額の文字列
	/// </summary>
	private const string CHARGE_PRICE_LBL = "{0:#,#}<size=24>円</size>";
	
	/// <summary>
	/// アイテム数の縁取り色
	/// </summary>
	private static readonly Color32 VAL_OUTLINE_COLOR = new Color32(246, 156, 0, 255);
	/// <summary>
	/// The campaign outline color replaces the default one whenever a record has ribbon text.
	/// </summary>
	private static readonly Color32 VAL_OUTLINE_CAMPAIGN_COLOR = new Color32(0, 209, 39, 255);

	/// <summary>
	/// 税込み金額
	/// </summary>
	private int m_Price = 0;

	/// <summary>
	/// 購入ボタン
	/// </summary>
	private Action<uint, int, string> m_BuyCallback = null;

	/// <summary>
	/// アイテムID
	/// </summary>
	private uint m_ItemId = 0;

	/// <summary>
	/// 購入用ID
	/// </summary>
	private string m_ProductId = null;  
	
	/// <summary>
	/// 初期化
	/// </summary>
	public void Init(int index, GameDataRecord data, Sprite sprite, Action<uint, int, string> onBuy)
	{  
		m_ItemId = data.ShopId;
		m_ProductId = data.StoreProductId;   
		m_Price = (int)data.CurrentPurchaseStatus; 

		ImageHelper.SetAtlasSprite(m_ItemImg, sprite, false);

		m_ItemNameLbl.text = data.ShopName;

		// The default color is set before the ribbon check, so an item re-initialised without
		// ribbon text drops an earlier campaign color.
		m_ItemValOutLine.SetColor(VAL_OUTLINE_COLOR);

		//キャンペーン情報
		if(!string.IsNullOrEmpty(data.RibbonText)){
			m_ItemCampaignObj.SetActive(true);
			m_ItemCampaignDispLbl.text = data.RibbonText;
			m_ItemValOutLine.SetColor(VAL_OUTLINE_CAMPAIGN_COLOR);
		}else{
			m_ItemCampaignObj.SetActive(false);
		}
		// A null or empty sub-name hides the whole label object instead of showing blank text.
		if(!string.IsNullOrEmpty(data.ShopSubName)){
			m_ItemBonusCountLbl.gameObject.SetActive(true);
			m_ItemBonusCountLbl.text = data.ShopSubName;
		}else{
			m_ItemBonusCountLbl.gameObject.SetActive(false);
		}

		// For a ShopPrice of 1200 the label reads "1,200" followed by a size-24 円; the "#,#"
		// pattern turns 0 into an empty number.
		m_ItemValLbl.text = string.Format(CHARGE_PRICE_LBL , data.ShopPrice);

		m_BuyCallback = onBuy;
	}

	/// <summary>
	/// 購入ボタン
	/// </summary>
	public void OnBuyItem()
	{       
		// Before Init, or when Init got a null handler, pressing the button does nothing.
		if (m_BuyCallback != null)
		{
			m_BuyCallback(m_ItemId, m_Price, m_ProductId);
		}
	}
}
