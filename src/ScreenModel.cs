/*
 * Reads a screen record from raw data: a union id under "mst_union_id" and a list of CharaModel
 * entries under "charaList", each carrying its own correlation list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScreenModel : DataReader
{
	public ScreenModel()
	{
	}

	public ScreenModel(object data)
		: base(data)
	{
	}

	public override void LoadRawValue(object data)
	{
		base.LoadRawValue(data);
		this.MstUnionId = this.GetValue<System.UInt32>("mst_union_id");
		this.CharaList = this.GetObjectList<global::CharaModel>("charaList", null);
	}

	public System.UInt32 MstUnionId
	{
		get;
		private set;
	}

	public System.Collections.Generic.List<global::CharaModel> CharaList
	{
		get;
		private set;
	}
}
