/*
 * Reads four values from a raw data object through the base reader and exposes them as properties
 * with private setters. They are set only in LoadRawValue, so they hold their defaults until it
 * runs.
 */
using UnityEngine;

public class ScreenParameters : DataReader
{
	private const string DefaultColorCode = "AA630A";

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint itemId;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string imagePath;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string subTitle;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string colorCode;

	public ScreenParameters()
		: base()
	{
	}

	public ScreenParameters(object data)
		: base(data)
	{
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		// uint.Parse throws if the id string is null, non-numeric, negative or above
		// uint.MaxValue, so a bad id stops the remaining fields from loading.
		this.ItemId = uint.Parse(this.GetValue<string>("mst_item_id"));
		this.ImagePath = this.GetValue<string>("count");
		this.SubTitle = this.GetValue<string>("limit_time");
		this.ColorCode = this.GetValue<string>("limit_time_color");
		// A null or empty color falls back to DefaultColorCode; any other string is kept as given.
		if (string.IsNullOrEmpty(this.ColorCode))
		{
			this.ColorCode = DefaultColorCode;
		}
	}

	public string ImagePath
	{
		get
		{
			return imagePath;
		}
		private set
		{
			imagePath = value;
		}
	}

	public string SubTitle
	{
		get
		{
			return subTitle;
		}
		private set
		{
			subTitle = value;
		}
	}

	public string ColorCode
	{
		get
		{
			return colorCode;
		}
		private set
		{
			colorCode = value;
		}
	}

	public uint ItemId
	{
		get
		{
			return itemId;
		}
		private set
		{
			itemId = value;
		}
	}
}
