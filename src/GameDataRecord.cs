/*
 * Holds one shop entry read from raw data. LoadRawValue first hands the raw object to the
 * DataReader base, then reads each field by key through GetValue and stores it through a private
 * setter. Only code inside this class can change these values after construction, and the only
 * such code shown is LoadRawValue. The parameterless constructor leaves every field at its
 * default: ShopId 0, strings null, IsSale false and CurrentPurchaseStatus CanPurchase, because
 * CanPurchase is 0.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class GameDataRecord : DataReader
{
    /// <summary>
    /// Stored as an int in the raw data and cast on load. A value other than 0 or 1 is still
    /// accepted and kept as an unnamed PurchaseStatus.
    /// </summary>
    public enum PurchaseStatus : int
    {
        CanPurchase = 0x0,
        OverBillingPurchase = 0x1,
    }

    /// <summary>
    /// These backing fields are hidden from debugger views, so the public properties are what a
    /// debugger shows.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint shopId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string shopName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string shopSubName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int shopPrice;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string storeProductId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string ribbonText;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isSale;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private GameDataRecord.PurchaseStatus purchaseStatus;

    /// <summary>
    /// All setters are private, so callers can only read these values.
    /// </summary>
    public uint ShopId
    {
        [CompilerGenerated]
        [DebuggerHidden]
        get
        {
            return this.shopId;
        }
        [CompilerGenerated]
        [DebuggerHidden]
        private set
        {
            this.shopId = value;
        }
    }

    public string ShopName
    {
        [CompilerGenerated]
        [DebuggerHidden]
        get
        {
            return this.shopName;
        }
        [CompilerGenerated]
        [DebuggerHidden]
        private set
        {
            this.shopName = value;
        }
    }

    public bool IsSale
    {
        [CompilerGenerated]
        [DebuggerHidden]
        get
        {
            return this.isSale;
        }
        [CompilerGenerated]
        [DebuggerHidden]
        private set
        {
            this.isSale = value;
        }
    }

    public string RibbonText
    {
        [CompilerGenerated]
        [DebuggerHidden]
        get
        {
            return this.ribbonText;
        }
        [CompilerGenerated]
        [DebuggerHidden]
        private set
        {
            this.ribbonText = value;
        }
    }

    public GameDataRecord()
    {
    }

    public string ShopSubName
    {
        [CompilerGenerated]
        [DebuggerHidden]
        get
        {
            return this.shopSubName;
        }
        [CompilerGenerated]
        [DebuggerHidden]
        private set
        {
            this.shopSubName = value;
        }
    }

    public int ShopPrice
    {
        [CompilerGenerated]
        [DebuggerHidden]
        get
        {
            return this.shopPrice;
        }
        [CompilerGenerated]
        [DebuggerHidden]
        private set
        {
            this.shopPrice = value;
        }
    }

    public string StoreProductId
    {
        [CompilerGenerated]
        [DebuggerHidden]
        get
        {
            return this.storeProductId;
        }
        [CompilerGenerated]
        [DebuggerHidden]
        private set
        {
            this.storeProductId = value;
        }
    }

    /// <summary>
    /// Passes the raw object to the base constructor and sets nothing here itself.
    /// </summary>
    public GameDataRecord(object data) : base(data)
    {
    }

    public GameDataRecord.PurchaseStatus CurrentPurchaseStatus
    {
        [CompilerGenerated]
        [DebuggerHidden]
        get
        {
            return this.purchaseStatus;
        }
        [CompilerGenerated]
        [DebuggerHidden]
        private set
        {
            this.purchaseStatus = value;
        }
    }

    public override void LoadRawValue(object data)
    {
        // The base load runs before the reads below, so any state the base sets from data is in
        // place before GetValue is called.
        base.LoadRawValue(data);
        this.ShopId = this.GetValue<uint>("mst_shop_id");
        this.ShopName = this.GetValue<string>("shop_name");
        this.ShopSubName = this.GetValue<string>("shop_sub_name");
        this.ShopPrice = this.GetValue<int>("shop_price");
        this.StoreProductId = this.GetValue<string>("store_product_id");
        // Keys mix snake_case and camelCase, so each string must match the raw data's key exactly.
        this.RibbonText = this.GetValue<string>("ribbonText");
        this.IsSale = this.GetValue<bool>("isSale");
        // For example, a stored 1 becomes OverBillingPurchase and a stored 0 becomes CanPurchase.
        this.CurrentPurchaseStatus = (GameDataRecord.PurchaseStatus)this.GetValue<int>("purchaseStatus");
    }
}
