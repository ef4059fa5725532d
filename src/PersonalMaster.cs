/*
 * Builds PersonalMaster records, one per element of a JSON array, reading id, card id, name and
 * max value by key and storing each under its PersonalId as text; resource paths are placed under
 * "skinship/".
 */
using MiniJSON;
using System.Collections.Generic;

public class PersonalMaster : MasterTable<PersonalMaster>
{
	protected override bool LoadPersonals(string json)
	{
		List<object> list = (Json.Deserialize(json) as List<object>);
		for (int i = 0; i < list.Count; i++)
		{
			PersonalMaster personal = new PersonalMaster(list[i]);
			GINDJFDGICB.Add(personal.PersonalId.ToString(), personal);
		}
		return true;
	}

	public uint CardId { get; private set; }

	public string PersonalName { get; private set; }

	protected override string ResolvePath(string path)
	{
		return "skinship/" + path;
	}

	/// <summary>
	/// A record made without a source starts with zero ids and an empty name rather than null.
	/// </summary>
	public PersonalMaster()
	{
		this.PersonalId = 0u;
		this.CardId = 0u;
		this.PersonalName = string.Empty;
	}

	public uint PersonalId { get; private set; }

	public PersonalMaster(object source)
	{
		this.FAJPLCNAFAE(source);
		this.PersonalId = OHKLMINIGFA<uint>("mst_personal_id");
		this.CardId = OHKLMINIGFA<uint>("mst_card_id");
		this.PersonalName = OHKLMINIGFA<string>("personal_name");
		this.PersonalMaxValue = OHKLMINIGFA<int>("personal_max_value");
	}

	public int PersonalMaxValue { get; private set; }
}
