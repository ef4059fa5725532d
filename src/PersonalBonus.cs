/*
 * Builds PersonalBonus records from JSON: LoadBonuses parses an array and makes one record per
 * element, each filled from its keyed fields, then stores it under its bonus id as text.
 */
using MiniJSON;
using System.Collections.Generic;

public class PersonalBonus : MasterTable<PersonalBonus>
{
	public uint PersonalStatusId { get; private set; }

	public uint PersonalId { get; private set; }

	public int PersonalBonusValue { get; private set; }

	public uint PersonalBonusId { get; private set; }

	public PersonalBonus(object source)
	{
		this.FAJPLCNAFAE(source);
		this.PersonalBonusId = OHKLMINIGFA<uint>("mst_personal_bonus_id");
		this.PersonalId = OHKLMINIGFA<uint>("mst_personal_id");
		this.PersonalBonusValue = OHKLMINIGFA<int>("personal_bonus_value");
		this.PersonalStatusId = OHKLMINIGFA<uint>("mst_personal_status_id");
	}

	public PersonalBonus()
	{
		this.PersonalBonusId = 0u;
		this.PersonalId = 0u;
		this.PersonalBonusValue = 0;
		this.PersonalStatusId = 0u;
	}

	protected override string ResolvePath(string path)
	{
		return "skinship/" + path;
	}

	/// <summary>
	/// Each record is keyed by its PersonalBonusId in decimal text, so id 12 goes under "12"; true
	/// is returned once every element has been added.
	/// </summary>
	protected override bool LoadBonuses(string json)
	{
		List<object> list = (Json.Deserialize(json) as List<object>);
		for (int i = 0; i < list.Count; i++)
		{
			PersonalBonus bonus = new PersonalBonus(list[i]);
			GINDJFDGICB.Add(bonus.PersonalBonusId.ToString(), bonus);
		}
		return true;
	}
}
