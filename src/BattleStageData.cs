/*
 * Reads a battle stage reply into typed state. LoadRawValue pulls the recovery points, the quest
 * list type, the area and the enemy user name from the raw data, and builds the list of waves.
 * After loading, CurrentWaveIndex holds the wave count, and the last wave is marked for nested
 * battle details when it has any. FirstWaveUnits and the alias properties read and write through
 * Waves, so they rely on LoadRawValue having filled it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleStageData : DataReader
{
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int currentWaveIndex;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint recoveryPoint;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint maxRecoveryPoint;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int cardParam;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string enemyUserName;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint areaId;
	[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<BattleSetupData> waves;

	/// <summary>
	/// Gets and sets the user cards held by the first wave, so a change made here is seen through
	/// Waves as well.
	/// </summary>
	public List<CardStatusResponse> FirstWaveUnits {
		get{ 
			return Waves[0].UserCards;
		}
		set{ 
			Waves[ 0 ].UserCards = value;
		}
	}

	public uint MaxRecoveryPoint {
		get{ 
			return maxRecoveryPoint;
		}
		set{ 
			maxRecoveryPoint = value;
		}
	}

	public BattleStageData (object rawData ) : base (rawData ){
	}

	public string EnemyUserName {
		get{ 
			return enemyUserName;
		}
		set{ 
			enemyUserName = value;
		}
	}

	public int CurrentWaveIndex {
		get{ 
			return currentWaveIndex;
		}
		protected set{ 
			currentWaveIndex = value;
		}
	}

	public uint RecoveryPoint {
		get{ 
			return recoveryPoint;
		}
		set{ 
			recoveryPoint = value;
		}
	}

	public List<BattleSetupData> Waves {
		get{ 
			return waves;
		}
		protected set{ 
			waves = value;
		}
	}

	/// <summary>
	/// Both return the same list object as Waves.
	/// </summary>
	public List<BattleSetupData> EFBBIPJBHPD { get { return Waves; } }
	public List<BattleSetupData> StageWaveParam { get { return Waves; } }
	public List<CardStatusResponse> MFMKHNGIGBL { get { return FirstWaveUnits; } }
	/// <summary>
	/// Only forwards to RefreshCurrentWave.
	/// </summary>
	public void ListUpdate (){ RefreshCurrentWave(); }

	// 助っ人 (the helper of this battle, when the reply names one)
	public class HelperUser : DataReader {
		public HelperUser (object rawData ) : base (rawData ){
		}
		public uint PlayerId { get { return GetValue<uint>( "userID" ); } }
	}
	/// <summary>
	/// Builds a new HelperUser from the "helpUserData" entry on every read, and returns null when
	/// the reply has no such key.
	/// </summary>
	public HelperUser User { get { return HasDataKey( "helpUserData" ) ? new HelperUser( GetValue<object>( "helpUserData" ) ) : null; } }

	/// <summary>
	/// With three waves the index becomes 3 and the last wave is Waves[2]. That wave gets
	/// SetNestedBattleDetails(true) only when its BattleDetails list is not empty, matching the
	/// step in LoadRawValue.
	/// </summary>
	public void RefreshCurrentWave (){
		CurrentWaveIndex = Waves.Count;
		if( Waves[CurrentWaveIndex-1].BattleDetails.Count != 0 ){
			Waves[ CurrentWaveIndex-1 ].SetNestedBattleDetails( true );
		}
	}
	public BattleStageData (){
	}

	public override void LoadRawValue (object rawData ){
		base.LoadRawValue(rawData );
		RecoveryPoint = this.GetValue<uint>( "recoveryPoint" );
		MaxRecoveryPoint = this.GetValue<uint>( "maxRecoveryPoint" );
		// The "questListType" value is stored under CardParam.
		CardParam = this.GetValue<int>( "questListType" );
		if( HasDataKey( "areaID" ) ){
			AreaId = this.GetValue<uint>( "areaID" );
		}else{
			// Reset to zero so that a reply without "areaID" does not keep the area from an
			// earlier load.
			AreaId = 0;
		}
		if( HasDataKey( "wave" ) ){
			Waves = this.GetObjectList<BattleSetupData>( "wave", null );
			CurrentWaveIndex = Waves.Count;
			if( Waves[CurrentWaveIndex-1].BattleDetails.Count != 0 ){
				Waves[ CurrentWaveIndex-1 ].SetNestedBattleDetails( true );
			}
		}else{
			// Without a "wave" key, Waves becomes an empty list and CurrentWaveIndex keeps its
			// earlier value.
			Waves = new List<BattleSetupData>();
		}
		// Cleared first so that a missing "enemyUserName" leaves an empty string rather than a
		// previous name.
		EnemyUserName = string.Empty;
		if( HasDataKey( "enemyUserName" ) ){
			EnemyUserName = this.GetValue<string>( "enemyUserName" );
		}
	}

	public uint AreaId {
		get{ 
			return areaId;
		}
		protected set{ 
			areaId = value;
		}
	}

	public int CardParam {
		get{ 
			return cardParam;
		}
		set{ 
			cardParam = value;
		}
	}
}
