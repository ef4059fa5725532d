/// <summary>
/// Holds one combatant's stats read from a raw data object through the DataReader base.
/// LoadRawValue runs the base load, then copies keyed values into private fields. The enemy group
/// (id, name, image) and the raid boss group are each read only when their id key is present, so a
/// record can fill either group, both or neither. A group that is skipped keeps its earlier values,
/// which are 0 or null on a new object. Element, weapon, hp and max hp are read on every load.
/// Public setters and the Set/Apply methods write the same fields, so callers can override loaded
/// values afterwards.
/// </summary>
public class CharaData : DataReader {
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint enemyId;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string enemyName;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint elementId;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint weaponId;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int hp;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int maxHp;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint enemyImage;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint raidBossId;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string raidBossName;

	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint raidBossImage;

	public CharaData()
	{
	}

	/// <summary>
	/// Writes the same field as the EnemyId setter, so GetEnemyId and EnemyId both see the new
	/// value.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void SetEnemyId(uint value)
	{
		enemyId = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetMaxHp(int value)
	{
		maxHp = value;
	}

	public uint EnemyId
	{
		get
		{
			return enemyId;
		}
		set
		{
			enemyId = value;
		}
	}

	public uint RaidBossImage
	{
		get
		{
			return raidBossImage;
		}
		set
		{
			raidBossImage = value;
		}
	}

	public int Hp
	{
		get
		{
			return hp;
		}
		set
		{
			hp = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetEnemyImage()
	{
		return enemyImage;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetWeaponId(uint value)
	{
		weaponId = value;
	}

	public uint EnemyImage
	{
		get
		{
			return enemyImage;
		}
		set
		{
			enemyImage = value;
		}
	}

	public string EnemyName
	{
		get
		{
			return enemyName;
		}
		set
		{
			enemyName = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetEnemyId()
	{
		return enemyId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int GetMaxHp()
	{
		return maxHp;
	}

	public string RaidBossName
	{
		get
		{
			return raidBossName;
		}
		set
		{
			raidBossName = value;
		}
	}

	/// <summary>
	/// Same effect as SetWeaponId and the WeaponId setter: all three overwrite weaponId.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void ApplyWeaponId(uint value)
	{
		weaponId = value;
	}

	public uint WeaponId
	{
		get
		{
			return weaponId;
		}
		set
		{
			weaponId = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetRaidBossName(string value)
	{
		raidBossName = value;
	}

	/// <summary>
	/// Passes rawData straight to the DataReader base constructor and adds no work of its own.
	/// </summary>
	public CharaData(object rawData) : base(rawData)
	{
	}

	public uint ElementId
	{
		get
		{
			return elementId;
		}
		set
		{
			elementId = value;
		}
	}

	public override void LoadRawValue(object rawData)
	{
		// The base load runs first, and the key checks and reads below go through base methods on
		// this same object.
		base.LoadRawValue(rawData);
		// Only the id key is tested, and the name and image keys are then read as well. When the
		// key is absent, the enemy fields are left untouched, so a reused object keeps the enemy
		// data from an earlier load.
		if (HasDataKey("mst_enemy_id"))
		{
			EnemyId = this.GetValue<uint>("mst_enemy_id");
			EnemyName = this.GetValue<string>("enemy_name");
			EnemyImage = this.GetValue<uint>("enemy_image");
		}
		// This check is independent of the enemy check above. For example, data holding both
		// mst_enemy_id and mst_raid_boss_id fills all six fields.
		if (HasDataKey("mst_raid_boss_id"))
		{
			RaidBossId = this.GetValue<uint>("mst_raid_boss_id");
			RaidBossName = this.GetValue<string>("raid_boss_name");
			RaidBossImage = this.GetValue<uint>("raid_boss_image");
		}
		// These four are read with no presence check. Their value for a missing key depends on how
		// GetValue handles it in the base.
		ElementId = this.GetValue<uint>("element_id");
		WeaponId = this.GetValue<uint>("weapon_id");
		Hp = this.GetValue<int>("hp");
		// MaxHp is loaded separately from Hp, and nothing here keeps Hp at or below MaxHp.
		MaxHp = this.GetValue<int>("max_hp");
	}

	/// <summary>
	/// Returns the same field as GetEnemyImage, FetchEnemyImage and the EnemyImage getter.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public uint ReadEnemyImage()
	{
		return enemyImage;
	}

	public int MaxHp
	{
		get
		{
			return maxHp;
		}
		set
		{
			maxHp = value;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetRaidBossId()
	{
		return raidBossId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint GetElementId()
	{
		return elementId;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public uint FetchEnemyImage()
	{
		return enemyImage;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetRaidBossImage(uint value)
	{
		raidBossImage = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetEnemyName()
	{
		return enemyName;
	}

	public uint RaidBossId
	{
		get
		{
			return raidBossId;
		}
		set
		{
			raidBossId = value;
		}
	}
}
