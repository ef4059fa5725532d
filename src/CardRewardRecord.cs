/*
 * Holds one card reward entry made of four values: a type code, an unsigned type value, a count
 * and a rate string. Each value is read by key through the DataReader base's GetValue.
 * LoadRawValue and the three Populate methods fill all four fields from the raw value they are
 * given, but each uses a different set of keys. Every later load overwrites all four fields. The
 * many getters and private setters are aliases that read or write the same backing fields.
 */
using UnityEngine;

public class CardRewardRecord : DataReader
{
	private int rewardType;

	private uint rewardTypeValue;

	private int rewardCount;

	private string cardRate;

	public int RewardType
	{
		get
		{
			return this.rewardType;
		}
		private set
		{
			this.rewardType = value;
		}
	}

	public uint RewardTypeValue
	{
		get
		{
			return this.rewardTypeValue;
		}
		private set
		{
			this.rewardTypeValue = value;
		}
	}

	public int RewardCount
	{
		get
		{
			return this.rewardCount;
		}
		private set
		{
			this.rewardCount = value;
		}
	}

	public string CardRate
	{
		get
		{
			return this.cardRate;
		}
		private set
		{
			this.cardRate = value;
		}
	}

	public CardRewardRecord()
	{
	}

	public CardRewardRecord(object rawValue)
		: base(rawValue)
	{
	}

	public override void LoadRawValue(object rawValue)
	{
		// The base load runs first so that the GetValue lookups below read from this rawValue.
		base.LoadRawValue(rawValue);
		this.RewardType = base.GetValue<int>("reward_type");
		// The value is read as uint, so this field can never hold a negative number.
		this.RewardTypeValue = base.GetValue<uint>("reward_type_value");
		this.RewardCount = base.GetValue<int>("reward_count");
		this.CardRate = base.GetValue<string>("card_rate");
	}

	public virtual void PopulateSkill(object rawValue)
	{
		// Unlike LoadRawValue and PopulateMenu, this method swaps the data through ReplaceRawValue
		// before it reads any keys.
		base.ReplaceRawValue(rawValue);
		this.RewardType = base.GetValue<int>("skillType");
		// The private setters write the same backing fields as the property setters and do no
		// checks of their own.
		this.SetRewardTypeValueRaw(base.GetValue<uint>("処理済みのデータがあるので削除を行います。"));
		this.SetRewardCountValue(base.GetValue<int>("emotion_show"));
		this.SetCardRateText(base.GetValue<string>("eventText"));
	}

	public virtual void PopulateSkinship(object rawValue)
	{
		base.ReplaceRawValue(rawValue);
		this.SetRewardType(base.GetValue<int>("_"));
		this.SetRewardTypeValue(base.GetValue<uint>("不正なチュートリアル進行度:"));
		this.SetRewardCount(base.GetValue<int>("注意"));
		this.SetCardRate(base.GetValue<string>("skinship_breakaway_release_popup_titlte"));
	}

	public virtual void PopulateMenu(object rawValue)
	{
		// Because this is an explicit base call, the override above is not run, and the fields
		// come only from the keys below.
		base.LoadRawValue(rawValue);
		this.SetRewardType(base.GetValue<int>("MenuMovie"));
		this.SetRewardTypeAmount(base.GetValue<uint>("personal_status_kind"));
		this.SetRewardCountRaw(base.GetValue<int>("coop_point_24"));
		this.SetCardRateValue(base.GetValue<string>("skinshipcardstatus"));
	}

	/// <summary>
	/// Each getter returns its field unchanged, so GetRewardType, GetRewardTypeId and
	/// GetRewardTypeCode always give the same value.
	/// </summary>
	public int GetRewardType()
	{
		return this.rewardType;
	}

	public uint GetRewardTypeValue()
	{
		return this.rewardTypeValue;
	}

	public int GetRewardCountNumber()
	{
		return this.rewardCount;
	}

	private void SetRewardTypeValue(uint value)
	{
		this.rewardTypeValue = value;
	}

	public string GetCardRate()
	{
		return this.cardRate;
	}

	private void SetCardRate(string value)
	{
		this.cardRate = value;
	}

	public int GetRewardTypeId()
	{
		return this.rewardType;
	}

	/// <summary>
	/// Returns rewardTypeValue, just like GetRewardTypeValue and GetRewardTypeAmount.
	/// </summary>
	public uint GetRewardTypeAmountRaw()
	{
		return this.rewardTypeValue;
	}

	public int GetRewardTypeSlot()
	{
		return this.rewardType;
	}

	public int GetRewardTypeNumber()
	{
		return this.rewardType;
	}

	public int GetRewardTypeCode()
	{
		return this.rewardType;
	}

	public int GetRewardTypeRaw()
	{
		return this.rewardType;
	}

	public int GetRewardTypeIndex()
	{
		return this.rewardType;
	}

	/// <summary>
	/// SetRewardCountRaw, SetRewardCount and SetRewardCountValue all assign rewardCount.
	/// </summary>
	private void SetRewardCountRaw(int value)
	{
		this.rewardCount = value;
	}

	private void SetRewardCount(int value)
	{
		this.rewardCount = value;
	}

	public uint GetRewardTypeAmountValue()
	{
		return this.rewardTypeValue;
	}

	private void SetRewardTypeAmount(uint value)
	{
		this.rewardTypeValue = value;
	}

	public int GetRewardCount()
	{
		return this.rewardCount;
	}

	public int GetRewardCountValue()
	{
		return this.rewardCount;
	}

	public int GetRewardCountCode()
	{
		return this.rewardCount;
	}

	/// <summary>
	/// Returns cardRate as stored, or null if GetValue returned null.
	/// </summary>
	public string GetCardRateText()
	{
		return this.cardRate;
	}

	public string GetCardRateValue()
	{
		return this.cardRate;
	}

	public uint GetRewardTypeValueIndex()
	{
		return this.rewardTypeValue;
	}

	private void SetCardRateValue(string value)
	{
		this.cardRate = value;
	}

	private void SetRewardType(int value)
	{
		this.rewardType = value;
	}

	private void SetRewardTypeValueRaw(uint value)
	{
		this.rewardTypeValue = value;
	}

	private void SetRewardCountValue(int value)
	{
		this.rewardCount = value;
	}

	private void SetCardRateText(string value)
	{
		this.cardRate = value;
	}

	/// <summary>
	/// Returns rewardCount, the same value as GetRewardCount.
	/// </summary>
	public int GetRewardCountId()
	{
		return this.rewardCount;
	}

	public uint GetRewardTypeAmount()
	{
		return this.rewardTypeValue;
	}
}
