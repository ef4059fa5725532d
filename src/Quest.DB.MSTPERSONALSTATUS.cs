/*
 * Turns a JSON array of master-table rows into PersonalStatus entries, each holding an id, name,
 * kind and value read from named fields of one record. The record constructor hands the record to
 * a base-class helper and then reads the four fields through base-class reads. Each loader
 * deserializes the array, builds one entry per element and adds it to a base-class collection,
 * keyed by the id's decimal text. Some loaders start at element 1 instead of 0, and loaders differ
 * in the bool they return. The path builders only prefix a name.
 */
using MiniJSON;
using System.Collections.Generic;
using UnityEngine;

public class PersonalStatus : MasterTable<PersonalStatus>
{
	/// <summary>
	/// Values follow declaration order, so NONE is 0 and SKILL_ADD is 6; Kind below is a plain int,
	/// not this enum.
	/// </summary>
	public enum StatKind
	{
		NONE,
		HP,
		ATACK,
		DEFFENCE,
		SPEED,
		SKILL_UP,
		SKILL_ADD
	}

	public uint Id
	{
		get;
		private set;
	}

	public string Name
	{
		get;
		private set;
	}

	public int Kind
	{
		get;
		private set;
	}

	public int Value
	{
		get;
		private set;
	}

	public PersonalStatus(object record)
	{
		// Runs before the four reads, which are given only a field name and no record.
		this.FAJPLCNAFAE(record);
		this.Id = MasterTable<PersonalStatus>.OHKLMINIGFA<uint>("mst_personal_status_id");
		this.Name = MasterTable<PersonalStatus>.OHKLMINIGFA<string>("personal_status_name");
		this.Kind = MasterTable<PersonalStatus>.OHKLMINIGFA<int>("personal_status_kind");
		this.Value = MasterTable<PersonalStatus>.OHKLMINIGFA<int>("personal_status_value");
	}

	/// <summary>
	/// Gives an entry with Id 0, an empty Name and zero Kind and Value, with no record read.
	/// </summary>
	public PersonalStatus()
	{
		this.Id = 0u;
		this.Name = string.Empty;
		this.Kind = 0;
		this.Value = 0;
	}

	public uint GetId()
	{
		return this.Id;
	}

	/// <summary>
	/// Every GetId*, GetName*, GetKind* and GetValue* variant returns the stored property
	/// unchanged, whatever its suffix.
	/// </summary>
	public uint GetIdFromRecord()
	{
		return this.Id;
	}

	public uint GetIdFromJson()
	{
		return this.Id;
	}

	public uint GetIdFromRecordB()
	{
		return this.Id;
	}

	public uint GetIdFromRecordC()
	{
		return this.Id;
	}

	public uint GetIdFromRecordD()
	{
		return this.Id;
	}

	public string GetNameFromRecord()
	{
		return this.Name;
	}

	public string GetNameFromJson()
	{
		return this.Name;
	}

	public string GetNameFromRecordB()
	{
		return this.Name;
	}

	public string GetNameFromRecordC()
	{
		return this.Name;
	}

	public string GetNameFromRecordD()
	{
		return this.Name;
	}

	public string GetNameFromRecordE()
	{
		return this.Name;
	}

	public string GetNameFromRecordF()
	{
		return this.Name;
	}

	public int GetKind()
	{
		return this.Kind;
	}

	public int GetKindFromRecord()
	{
		return this.Kind;
	}

	public int GetKindFromJson()
	{
		return this.Kind;
	}

	public int GetKindFromRecordB()
	{
		return this.Kind;
	}

	public int GetKindFromRecordC()
	{
		return this.Kind;
	}

	public int GetKindFromRecordD()
	{
		return this.Kind;
	}

	public int GetKindFromRecordE()
	{
		return this.Kind;
	}

	public int GetKindFromRecordF()
	{
		return this.Kind;
	}

	public int GetKindFromRecordG()
	{
		return this.Kind;
	}

	public int GetValue()
	{
		return this.Value;
	}

	public int GetValueFromRecord()
	{
		return this.Value;
	}

	public int GetValueFromJson()
	{
		return this.Value;
	}

	public int GetValueFromRecordB()
	{
		return this.Value;
	}

	/// <summary>
	/// Inserts a slash, so "abc" becomes "skinship/abc"; the other path builders below add no
	/// separator, so "blue" + "x" gives "bluex".
	/// </summary>
	protected override string BuildSkinshipPath(string name)
	{
		return "skinship/" + name;
	}

	protected override bool LoadEntriesByIdFromIndexZeroOverride(string json)
	{
		// If the JSON's top level is not an array, the as-cast yields null and list.Count throws
		// NullReferenceException.
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			PersonalStatus entry = new PersonalStatus(list[i]);
			// Key is the id's decimal text, e.g. Id 42 is stored under "42".
			this.GINDJFDGICB.Add(entry.Id.ToString(), entry);
		}
		return true;
	}

	protected virtual string BuildBluePath(string name)
	{
		return "blue" + name;
	}

	/// <summary>
	/// Loads every element from index 0 like the override above, but reports false once done.
	/// </summary>
	protected virtual bool LoadEntriesByIdFromIndexZero(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			PersonalStatus entry = new PersonalStatus(list[i]);
			this.GINDJFDGICB.Add(entry.GetId().ToString(), entry);
		}
		return false;
	}

	protected virtual string BuildPopupShopListPath(string name)
	{
		return "PopupShopList" + name;
	}

	protected virtual bool LoadEntriesByKpamIdFromIndexOne(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		// Starting at 1 skips element 0; a three-element array adds elements 1 and 2, and an array
		// of zero or one elements adds nothing yet still returns true.
		for (int i = 1; i < list.Count; i++)
		{
			PersonalStatus entry = new PersonalStatus(list[i]);
			this.GINDJFDGICB.Add(entry.GetIdFromRecordD().ToString(), entry);
		}
		return true;
	}

	protected virtual bool LoadEntriesByPekpIdFromIndexOne(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 1; i < list.Count; i++)
		{
			PersonalStatus entry = new PersonalStatus(list[i]);
			// GetIdFromJson returns the same Id as the other id getters, so the key matches the
			// other loaders.
			this.GINDJFDGICB.Add(entry.GetIdFromJson().ToString(), entry);
		}
		return true;
	}

	protected virtual bool LoadEntriesByDboIdFromIndexZero(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			PersonalStatus entry = new PersonalStatus(list[i]);
			this.GINDJFDGICB.Add(entry.GetIdFromRecord().ToString(), entry);
		}
		return true;
	}

	protected virtual bool LoadEntriesByPekpIdFromIndexOneB(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 1; i < list.Count; i++)
		{
			PersonalStatus entry = new PersonalStatus(list[i]);
			this.GINDJFDGICB.Add(entry.GetIdFromJson().ToString(), entry);
		}
		return true;
	}

	protected virtual bool LoadEntriesByHlhIdFromIndexZeroB(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			PersonalStatus entry = new PersonalStatus(list[i]);
			this.GINDJFDGICB.Add(entry.GetIdFromRecordC().ToString(), entry);
		}
		return true;
	}

	/// <summary>
	/// Same loop and key as LoadEntriesByHlhIdFromIndexZeroB; only the returned false differs.
	/// </summary>
	protected virtual bool LoadEntriesByHlhIdFromIndexZero(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			PersonalStatus entry = new PersonalStatus(list[i]);
			this.GINDJFDGICB.Add(entry.GetIdFromRecordC().ToString(), entry);
		}
		return false;
	}

	protected virtual bool LoadEntriesByIdFromIndexOneB(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		// Starts at index 0, so every element is loaded.
		for (int i = 0; i < list.Count; i++)
		{
			PersonalStatus entry = new PersonalStatus(list[i]);
			this.GINDJFDGICB.Add(entry.Id.ToString(), entry);
		}
		return true;
	}

	protected virtual string BuildCardNoPath(string name)
	{
		return "cardNo" + name;
	}

	/// <summary>
	/// No separator is added, so name "5" gives "mst_skill_id5".
	/// </summary>
	protected virtual string BuildSkillIdPath(string name)
	{
		return "mst_skill_id" + name;
	}

	protected virtual string BuildQuestPath(string name)
	{
		// Like the skinship builder, adds a slash, giving "quest/" + name.
		return "quest/" + name;
	}
}
