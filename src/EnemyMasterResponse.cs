/// <summary>
/// Reads one enemy master record after the base load: an id, a name and an element id, taken from
/// the "mst_enemy_id", "enemy_name" and "element_id" keys. Unlike the other responses here,
/// LoadRawValue has no key-presence guard, so all three reads run on every load. Every other public
/// getter returns one of these same three fields.
/// </summary>
public class EnemyMasterResponse : DataReader
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint mstEnemyId;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string enemyName;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint elementId;
	public uint ElementId
	{
		get
		{
			return elementId;
		}
		private set
		{
			elementId = value;
		}
	}

	/// <summary>
	/// These two return ElementId and the enemy name under other names.
	/// </summary>
	public uint GMBINMIDCHJ { get { return ElementId; } }
	public string NGDOEOPAPCH { get { return enemyName; } }

	/// <summary>
	/// GetTextA through GetTextD all return enemyName, GetNumberA through GetNumberF all return
	/// elementId, and GetTypeA and GetTypeB both return mstEnemyId.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public string GetTextA()
	{
		return enemyName;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumberA()
	{
		return elementId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetTypeA()
	{
		return mstEnemyId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumberB()
	{
		return elementId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumberC()
	{
		return elementId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumberD()
	{
		return elementId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetTypeB()
	{
		return mstEnemyId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetTextB()
	{
		return enemyName;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetTextC()
	{
		return enemyName;
	}

	public string EnemyName
	{
		get
		{
			return enemyName;
		}
		private set
		{
			enemyName = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumberF()
	{
		return elementId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetNumberE()
	{
		return elementId;
	}

	public uint MstEnemyId
	{
		get
		{
			return mstEnemyId;
		}
		private set
		{
			mstEnemyId = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetTextD()
	{
		return enemyName;
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		// The three keys are read one after another with no checks between them, so each field is
		// overwritten on every load.
		MstEnemyId = GetValue<uint>("mst_enemy_id");
		EnemyName = GetValue<string>("enemy_name");
		ElementId = GetValue<uint>("element_id");
	}

	public EnemyMasterResponse(object data)
		: base(data)
	{
	}

	public EnemyMasterResponse()
	{
	}
}
