/*
 * Turns a JSON array of objects into QuestMission entries and adds each one to GINDJFDGICB, keyed
 * by its mission id as text. Each entry is filled from one object's dictionary by reading three
 * keys, and KEALOPIKNOJ puts "quest/" in front of a name.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class QuestMission : MasterTable<QuestMission>
{

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint missionId;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string title;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string detail;

	protected override bool CGFLPJMLKNC(string json)
	{
		List<object> o = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < o.Count; i++)
		{
			Dictionary<string, object> inner_o = o[ i ] as Dictionary<string, object>;
			QuestMission g = new QuestMission( inner_o );
			// The key is the id's decimal text, so id 42 is stored under "42".
			GINDJFDGICB.Add( g.MissionId.ToString(), g );
		}
		return true;
	}

	public string Title { get { return title; } private set { title = value; } }

	/// <summary>
	/// Leaves MissionId at 0 and Title and Detail null.
	/// </summary>
	public QuestMission()
	{
	}

	public string Detail { get { return detail; } private set { detail = value; } }

	public uint MissionId { get { return missionId; } private set { missionId = value; } }

	public QuestMission(Dictionary<string, object> data)
	{
		// The OHKLMINIGFA reads below take only a key, so FAJPLCNAFAE is given the dictionary
		// first.
		FAJPLCNAFAE( data );
		// The id comes from "mission_requirement_id", not from a key named after the mission id.
		MissionId = OHKLMINIGFA<uint>( "mission_requirement_id" );
		Title = OHKLMINIGFA<string>( "quest_mission_title" );
		Detail = OHKLMINIGFA<string>( "quest_mission_detail" );
	}

	protected override string KEALOPIKNOJ(string name)
	{
		// For example, "abc" becomes "quest/abc".
		return "quest/" + name;
	}
}
