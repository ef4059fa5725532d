/*
 * Reads one gacha entry from a raw dictionary into read-only properties. LoadRawValue hands the
 * dictionary to the base class, then reads seven keys unconditionally and sets the rest only when
 * HasDataKey finds their key. The single and multi entries become GachaDetail objects, and
 * unionGachaList becomes a list of UnionItemInfo.
 */
using System;
using System.Collections.Generic;

public class GachaInfo : DataReader {
	public int GachaType { get; private set; }

	public uint DisplayId { get; private set; }

	public string DisplayName { get; private set; }

	public string SubName { get; private set; }

	public string Description { get; private set; }

	public string ImageList { get; private set; }

	public string DetailUrl { get; private set; }

	public string Caption { get; private set; }

	public DateTime EndTime { get; private set; }

	public GachaDetail SingleRoll { get; private set; }

	public GachaDetail MultiRoll { get; private set; }

	public int NewFlag { get; private set; }

	public List<UnionItemInfo> UnionItems { get; private set; }

	public GachaInfo() {
	}

	public GachaInfo(object dict) : base(dict) {
	}

	public override void LoadRawValue(object dict) {
		base.LoadRawValue(dict);
		GachaType = this.GetValue<int>("gachaType");
		DisplayId = this.GetValue<uint>("mstGachaDisplayID");
		DisplayName = this.GetValue<string>("gachaDisplayName");
		SubName = this.GetValue<string>("gachaDisplaySubName");
		Description = this.GetValue<string>("description");
		ImageList = this.GetValue<string>("mainImageList");
		DetailUrl = this.GetValue<string>("detailUrl");
		// A missing end_time resets EndTime to DateTime.MinValue rather than keeping an earlier
		// value.
		if (HasDataKey("end_time")) {
			EndTime = this.GetValue<DateTime>("end_time");
		} else {
			EndTime = default(DateTime);
		}
		// Without the key, SingleRoll (and likewise MultiRoll, NewFlag and UnionItems) keeps its
		// prior value, which is null or 0 on a fresh object.
		if (HasDataKey("single")) {
			SingleRoll = new GachaDetail(this.GetValue<object>("single"));
		}
		if (HasDataKey("multi")) {
			MultiRoll = new GachaDetail(this.GetValue<object>("multi"));
		}
		if (HasDataKey("new_flg")) {
			NewFlag = this.GetValue<int>("new_flg");
		}
		if (HasDataKey("unionGachaList")) {
			UnionItems = this.GetObjectList<UnionItemInfo>("unionGachaList", null);
		}
	}
}
