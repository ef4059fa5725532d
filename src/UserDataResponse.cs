/*
 * Parses a user's name, level and list of decks from raw data. LoadRawValue runs the base load and
 * then proceeds only when a "name" key exists; otherwise Name, Level and RecordList keep their
 * earlier values. The numbered GetText and GetNumber getters and the short-named properties all
 * hand back these same three values.
 */
using System.Collections.Generic;

public class UserDataResponse : DataReader
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string name;
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint level;
	/// <summary>
	/// A public field that this class assigns only in LoadRawValue, filled from the "deckDataList"
	/// entry via GetObjectList&lt;DeckData&gt;.
	/// </summary>
	public List<DeckData> RecordList;
	public uint Level
	{
		get
		{
			return level;
		}
		private set
		{
			level = value;
		}
	}
	public string Name
	{
		get
		{
			return name;
		}
		private set
		{
			name = value;
		}
	}
	/// <summary>
	/// All eleven GetText methods return name and all nine GetNumber methods return level; none of
	/// them read the raw data again.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public string GetText8()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText4()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumber6()
	{
		return level;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText11()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumber7()
	{
		return level;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumber2()
	{
		return level;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText7()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText6()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumber9()
	{
		return level;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText9()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumber4()
	{
		return level;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumber8()
	{
		return level;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText2()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumber5()
	{
		return level;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText10()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText1()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumber3()
	{
		return level;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumber1()
	{
		return level;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText5()
	{
		return name;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText3()
	{
		return name;
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		// The name key gates the whole record. Level and the deck list are read only when it is
		// present, so a payload with a level but no name leaves all three values unchanged.
		if (!HasDataKey("name"))
		{
			return;
		}
		Name = GetValue<string>("name");
		Level = GetValue<uint>("level");
		RecordList = GetObjectList<DeckData>("deckDataList", null);
	}

	// the same values under the names the PvP screen reads
	public List<DeckData> JLPFFKDFKJA { get { return RecordList; } }
	public string MHFJEHJGAPP { get { return Name; } }
	public uint ACKEGGGPLCN { get { return Level; } }

	public UserDataResponse(object data)
		: base(data)
	{
	}

	public UserDataResponse()
	{
	}
}
