/*
 * Reads a raw data object into a message string, one primary detail built from the nested
 * "beginnerMission" value, and a list of view models from "beginnerMissionDetailList". The nested
 * ResourceDetail reads an id, a receive type, and two image strings in the same way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResourceRecord : DataReader
{

	public ResourceRecord(System.Object data):base(data)
	{
	}

	public ResourceRecord()
	{
	}

	public ResourceRecord.ResourceDetail PrimaryDetail { get; private set; }

	public List<UserScreenViewModel> ItemList { get; private set; }

	public string LabelText { get; private set; }

	public override void LoadRawValue(object data)
	{
		// The base load runs first so that GetValue and GetObjectList read the new data. Each call
		// replaces all three properties.
		base.LoadRawValue(data);
		LabelText = this.GetValue<string>("message");
		PrimaryDetail = new ResourceRecord.ResourceDetail(this.GetValue<System.Object>("beginnerMission"));
		ItemList = this.GetObjectList<UserScreenViewModel>("beginnerMissionDetailList",null);
	}

	public class ResourceDetail:DataReader
	{

		public uint Identifier { get; private set; }

		public ClearStatus RewardKind { get; private set; }

		public string BackgroundImage { get; private set; }

		public string CaptionText { get; private set; }

		public string MKOGHOJBNKL { get { return BackgroundImage; } }

		public ClearStatus AOMIPIEILGH { get { return RewardKind; } }

		public override void LoadRawValue(object data)
		{
			base.LoadRawValue(data);
			Identifier = this.GetValue<uint>("mst_beginner_mission_id");
			// The integer is cast straight to ClearStatus, so any number read becomes an enum
			// value, whether or not it is named.
			RewardKind = (ClearStatus)this.GetValue<System.Int32>("beginner_mission_receive_type");
			BackgroundImage = this.GetValue<string>("background_image");
			// CaptionText is filled from the "complete_image" key.
			CaptionText = this.GetValue<string>("complete_image");
		}

		public ResourceDetail()
		{
			// A detail built without data starts with Identifier 1 rather than 0.
			Identifier = 1u;
		}

		public ResourceDetail(System.Object data):base(data)
		{
		}
	}
}
