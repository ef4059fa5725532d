/*
 * Reads one correlation entry, an element of a character's correlation list: its own id, the id of
 * the related character, and an integer status.
 */
using System;
using UnityEngine;

public class CorrelationModel : DataReader
{
	public CorrelationModel()
	{
	}

	public CorrelationModel(object data)
		: base(data)
	{
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		this.CorrelationId = this.GetValue<System.UInt32>("mst_correlation_id");
		this.CorrelatedCharaId = this.GetValue<System.UInt32>("correlation_chara_id");
		this.Status = this.GetValue<Int32>("status");
	}

	public System.UInt32 CorrelationId
	{
		get;
		private set;
	}

	public System.UInt32 CorrelatedCharaId
	{
		get;
		private set;
	}

	/// <summary>
	/// Only Status has a public setter, so callers may change it after loading, while both ids stay
	/// read-only.
	/// </summary>
	public Int32 Status
	{
		get;
		set;
	}
}
