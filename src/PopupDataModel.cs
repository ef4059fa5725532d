/*
 * Copies a popup's raw data into typed properties: cards, rewards, text, a slot value, a limited
 * flag, and a play mode derived from the card count.
 */
using System.Collections.Generic;

public class PopupDataModel : DataReader
{
	public enum PlayMode
	{
		Single = 1,
		Multi
	}

	public List<RewardPresentEntry> JOICKOMAOEO { get; private set; }

	public PopupDataModel()
	{
	}

	public List<CardData4> CardList { get; private set; }

	public int Slot { get; private set; }

	public int Mode { get; private set; }

	public bool IsLimited { get; private set; }

	public string Text { get; private set; }

	public PopupDataModel(object data)
		: base(data)
	{
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		CardList = GetObjectList<CardData4>("getCard", null);
		if (CardList != null)
		{
			// Two or more cards give 2 (Multi), zero or one gives 1 (Single); a null CardList
			// leaves Mode unchanged.
			if (CardList.Count >= 2)
			{
				Mode = 2;
			}
			else
			{
				Mode = 1;
			}
		}
		if (HasDataKey("limit_add_max_level"))
		{
			Slot = GetValue<int>("limit_add_max_level");
		}
		JOICKOMAOEO = GetObjectList<RewardPresentEntry>("rewardList", null);
		Text = GetValue<string>("present_text");
		if (HasDataKey("limitFlg"))
		{
			// Any nonzero limitFlg counts as limited, so 2 gives true.
			IsLimited = ((GetValue<int>("limitFlg") == 0) ? false : true);
		}
	}
}
