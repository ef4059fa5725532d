/*
 * Holds story correlation rows, each linking a character to a correlation character with a sort
 * value. LoadFromJson builds one entry per JSON array element and stores it keyed by its
 * correlation id. FindByCharaIdProperty later scans every stored entry and returns the matches for
 * one character in Sort order.
 */
using System.Collections.Generic;
using MiniJSON;

public class CorrelationMaster : MasterTable<CorrelationMaster>
{
	public uint CorrelationId { get; private set; }

	public uint CharaId { get; private set; }

	public int Sort { get; private set; }

	public uint CorrelationCharaId { get; private set; }

	public CorrelationMaster(object data)
	{
		this.FAJPLCNAFAE(data);
		this.CorrelationId = MasterTable<CorrelationMaster>.OHKLMINIGFA<uint>("mst_correlation_id");
		this.CharaId = MasterTable<CorrelationMaster>.OHKLMINIGFA<uint>("mst_chara_id");
		this.Sort = MasterTable<CorrelationMaster>.OHKLMINIGFA<int>("sort");
		this.CorrelationCharaId = MasterTable<CorrelationMaster>.OHKLMINIGFA<uint>("correlation_chara_id");
	}

	public CorrelationMaster()
	{
	}

	/// <summary>
	/// Ignores name, so every lookup resolves to the same path.
	/// </summary>
	protected override string GetMasterPath(string name)
	{
		return "story/mst_correlation";
	}

	protected override bool LoadFromJson(string json)
	{
		List<object> rows = Json.Deserialize(json) as List<object>;
		int i = 0;
		for (; (i < rows.Count); i++)
		{
			object row = rows[i];
			CorrelationMaster entry = new CorrelationMaster(row);
			// The key is the correlation id as a decimal string, such as "12".
			this.GINDJFDGICB.Add(entry.CorrelationId.ToString(), entry);
		}
		return true;
	}

	public static System.Collections.Generic.List<CorrelationMaster> FindByCharaIdProperty(uint charaId)
	{
		System.Collections.Generic.List<CorrelationMaster> result = new System.Collections.Generic.List<CorrelationMaster>();
		System.Collections.Generic.List<CorrelationMaster> entries = new System.Collections.Generic.List<CorrelationMaster>(MasterTable<CorrelationMaster>.OENLOOLKOLA.GINDJFDGICB.Values);
		int i = 0;
		for (; (i < entries.Count); i++)
		{
			if (entries[i].CharaId == charaId)
			{
				result.Add(entries[i]);
			}
		}
		// Sorts ascending: for Sort values 3 and 1 the comparison gives 2, so the row with 1 comes
		// first. List.Sort is unstable, so ties have no fixed order.
		result.Sort((CorrelationMaster left, CorrelationMaster right) => (left.Sort - right.Sort));
		return result;
	}
}
