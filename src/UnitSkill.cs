/// <summary>
/// UnitSkill holds one row of a skill table: an id, a name, a description and a voice type, reached
/// through a property and several same-effect get or set methods per field. The object constructor
/// fills a row from one deserialized JSON entry, and the Parse methods deserialize a JSON array
/// with MiniJSON, build one row per element and add it to the inherited GINDJFDGICB collection.
/// Each row is keyed by its id as a decimal string. The parse methods differ only in whether they
/// skip element 0 and in the bool they return.
/// </summary>
public class UnitSkill : MasterTable<UnitSkill>
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint skillId;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string name;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string description;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint voiceType;

	public uint VoiceType
	{
		get
		{
			return voiceType;
		}
		set
		{
			voiceType = value;
		}
	}

	public uint SkillId
	{
		get
		{
			return skillId;
		}
		set
		{
			skillId = value;
		}
	}

	public string Description
	{
		get
		{
			return description;
		}
		set
		{
			description = value;
		}
	}

	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	/// <summary>
	/// FAJPLCNAFAE receives the entry before the four OHKLMINIGFA reads, which pull the values
	/// stored under the keys "mst_unit_skill_id", "unit_skill_name", "unit_skill_info" and
	/// "unit_voice_type".
	/// </summary>
	public UnitSkill(object data)
	{
		FAJPLCNAFAE(data);
		SkillId = OHKLMINIGFA<uint>("mst_unit_skill_id");
		Name = OHKLMINIGFA<string>("unit_skill_name");
		Description = OHKLMINIGFA<string>("unit_skill_info");
		VoiceType = OHKLMINIGFA<uint>("unit_voice_type");
	}

	/// <summary>
	/// Strings start empty rather than null, and numbers start at zero, so a row built this way can
	/// be read without null checks.
	/// </summary>
	public UnitSkill()
	{
		SkillId = 0u;
		Name = string.Empty;
		Description = string.Empty;
		VoiceType = 0u;
	}

	protected virtual bool ParseSkillsAfterHeader(string json)
	{
		// If the JSON is not an array, the `as` cast yields null and reading list.Count throws
		// NullReferenceException.
		System.Collections.Generic.List<object> list = MiniJSON.Json.Deserialize(json) as System.Collections.Generic.List<object>;
		// The loop starts at 1, so element 0 is never turned into a row. For example, with three
		// elements only indexes 1 and 2 are added.
		for (int num = 1; num < list.Count; num++)
		{
			object entry = list[num];
			UnitSkill unitSkill = new UnitSkill(entry);
			// GetSkillId returns the same field as SkillId, so a row with id 1203 is stored under
			// "1203".
			GINDJFDGICB.Add(unitSkill.GetSkillId().ToString(), unitSkill);
		}
		// Returns false even after every row has been added.
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetName(string value)
	{
		name = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint ReadVoiceType()
	{
		return voiceType;
	}

	/// <summary>
	/// Unlike the index-based variants, foreach visits every element, including the first, and then
	/// returns true. A non-array result makes foreach throw on null.
	/// </summary>
	protected override bool ParseSkillList(string json)
	{
		foreach (object item in MiniJSON.Json.Deserialize(json) as System.Collections.Generic.List<object>)
		{
			UnitSkill unitSkill = new UnitSkill(item);
			GINDJFDGICB.Add(unitSkill.SkillId.ToString(), unitSkill);
		}
		return true;
	}

	/// <summary>
	/// Same element handling as ParseSkillList, but the result is false.
	/// </summary>
	protected virtual bool ParseAllSkills(string json)
	{
		foreach (object item in MiniJSON.Json.Deserialize(json) as System.Collections.Generic.List<object>)
		{
			UnitSkill unitSkill = new UnitSkill(item);
			GINDJFDGICB.Add(unitSkill.SkillId.ToString(), unitSkill);
		}
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AssignName(string value)
	{
		name = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetSkillId(uint value)
	{
		skillId = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetDescription(string value)
	{
		description = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AssignDescription(string value)
	{
		description = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetVoiceType(uint value)
	{
		voiceType = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void ApplyDescription(string value)
	{
		description = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void WriteDescription(string value)
	{
		description = value;
	}

	/// <summary>
	/// C# concatenation treats a null suffix as empty, so null gives "dllist" and "_2" gives
	/// "dllist_2".
	/// </summary>
	protected virtual string BuildDownloadListPath(string suffix)
	{
		return "dllist" + suffix;
	}

	/// <summary>
	/// For a suffix of "_a", this returns "chara_eye_pos_x_a".
	/// </summary>
	protected virtual string BuildEyePosXPath(string suffix)
	{
		return "chara_eye_pos_x" + suffix;
	}

	/// <summary>
	/// Skips element 0 like ParseSkillsAfterHeader, but returns true.
	/// </summary>
	protected virtual bool ParseSkillsNoAdvanceTrue(string json)
	{
		System.Collections.Generic.List<object> list = MiniJSON.Json.Deserialize(json) as System.Collections.Generic.List<object>;
		for (int num = 1; num < list.Count; num++)
		{
			object entry = list[num];
			UnitSkill unitSkill = new UnitSkill(entry);
			GINDJFDGICB.Add(unitSkill.SkillId.ToString(), unitSkill);
		}
		return true;
	}

	/// <summary>
	/// Identical in steps and result to ParseSkillsAfterHeader.
	/// </summary>
	protected virtual bool ParseSkillsAfterHeaderById(string json)
	{
		System.Collections.Generic.List<object> list = MiniJSON.Json.Deserialize(json) as System.Collections.Generic.List<object>;
		for (int num = 1; num < list.Count; num++)
		{
			object entry = list[num];
			UnitSkill unitSkill = new UnitSkill(entry);
			GINDJFDGICB.Add(unitSkill.GetSkillId().ToString(), unitSkill);
		}
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AssignVoiceType(uint value)
	{
		voiceType = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void StoreDescription(string value)
	{
		description = value;
	}

	/// <summary>
	/// Skips element 0, keys rows through the SkillId property and returns false.
	/// </summary>
	protected virtual bool ParseSkillsNoAdvance(string json)
	{
		System.Collections.Generic.List<object> list = MiniJSON.Json.Deserialize(json) as System.Collections.Generic.List<object>;
		for (int num = 1; num < list.Count; num++)
		{
			object entry = list[num];
			UnitSkill unitSkill = new UnitSkill(entry);
			GINDJFDGICB.Add(unitSkill.SkillId.ToString(), unitSkill);
		}
		return false;
	}

	/// <summary>
	/// For a suffix of "001", this returns "card/001". The slash is added here, so callers pass
	/// only the trailing part.
	/// </summary>
	protected override string BuildCardPath(string suffix)
	{
		return "card/" + suffix;
	}

	/// <summary>
	/// Skips element 0 and returns true.
	/// </summary>
	protected virtual bool ParseSkillsAfterHeaderTrue(string json)
	{
		System.Collections.Generic.List<object> list = MiniJSON.Json.Deserialize(json) as System.Collections.Generic.List<object>;
		for (int num = 1; num < list.Count; num++)
		{
			object entry = list[num];
			UnitSkill unitSkill = new UnitSkill(entry);
			GINDJFDGICB.Add(unitSkill.GetSkillId().ToString(), unitSkill);
		}
		return true;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint PeekVoiceType()
	{
		return voiceType;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetName()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetDescription()
	{
		return description;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetVoiceType()
	{
		return voiceType;
	}

	/// <summary>
	/// The header-skipping parse methods use this value as the collection key.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public uint GetSkillId()
	{
		return skillId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string ReadName()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void ApplyName(string value)
	{
		name = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void WriteName(string value)
	{
		name = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string FetchName()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string PeekName()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string ReadDescription()
	{
		return description;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void StoreName(string value)
	{
		name = value;
	}

	/// <summary>
	/// Has the same effect as SetVoiceType, AssignVoiceType and the VoiceType setter: the field is
	/// overwritten without any check.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void ApplyVoiceType(uint value)
	{
		voiceType = value;
	}
}
