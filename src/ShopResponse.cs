/*
 * Turns a raw shop response into typed fields: LoadRawValue hands the raw value to the DataReader
 * base first, then reads the over flag and the shop item and banner lists from it by key. The
 * setters are private, so these values change only through loading.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class ShopResponse : DataReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isOver;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string userName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<GameDataRecord> shopItems;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<ShopBannerRecord> shopBanners;

	public List<ShopBannerRecord> ShopBanners
	{
		get
		{
			return shopBanners;
		}
		private set
		{
			shopBanners = value;
		}
	}

	public bool IsOver
	{
		get
		{
			return isOver;
		}
		private set
		{
			isOver = value;
		}
	}

	public List<GameDataRecord> ShopItems
	{
		get
		{
			return shopItems;
		}
		private set
		{
			shopItems = value;
		}
	}

	public string UserName
	{
		get
		{
			return userName;
		}
		private set
		{
			userName = value;
		}
	}

	public ShopResponse()
	{
	}

	public ShopResponse(object rawValue)
		: base(rawValue)
	{
	}

	public override void LoadRawValue(object rawValue)
	{
		// Runs the base loading before the keyed reads below, which look their values up on this
		// reader.
		base.LoadRawValue(rawValue);
		IsOver = GetValue<bool>("overFlg");
		ShopItems = this.GetObjectList<GameDataRecord>("shopDataList", null);
		ShopBanners = this.GetObjectList<ShopBannerRecord>("shopBannerDataList", null);
	}
}
