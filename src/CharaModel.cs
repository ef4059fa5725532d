/*
 * Reads one character record from raw data: a uint id under "mst_chara_id" and its
 * CorrelationModel list under "correlationList". Both properties are set only through
 * LoadRawValue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharaModel : DataReader
{
	public CharaModel()
	{
	}

	public CharaModel(object data)
		: base(data)
	{
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		this.CharaKey = this.GetValue<System.UInt32>("mst_chara_id");
		this.Correlations = this.GetObjectList<global::CorrelationModel>("correlationList", null);
	}

	public System.UInt32 CharaKey
	{
		get;
		private set;
	}

	public System.Collections.Generic.List<global::CorrelationModel> Correlations
	{
		get;
		private set;
	}
}
