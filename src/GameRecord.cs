/*
 * Reads one area's record from raw data: the area id, three mission completion flags, BP used, a
 * possible flag, an enemy list and reward data. LoadRawValue sets every property through private
 * setters, so outside code can only read them, and values change only when the record is loaded
 * again.
 */
using System.Collections.Generic;

public class GameRecord : DataReader {
    private uint areaId;
    private bool missionOneDone;
    private bool hasRuleImage;
    private bool missionThreeDone;
    /// <summary>
    /// Holds the same three mission flags as the separate fields, in mission order 1, 2, 3.
    /// </summary>
    private List<bool> flagList;
    private int bpUsed;
    private bool isPossible;
    private List<EnemyMasterResponse> dataList;
    private RewardPresentEntry extraData;

    public GameRecord() {
    }

    public GameRecord(object raw) : base(raw) {
    }

    public uint AreaId {
        get {
            return areaId;
        }
        private set {
            areaId = value;
        }
    }

    public bool MissionOneDone {
        get {
            return missionOneDone;
        }
        private set {
            missionOneDone = value;
        }
    }

    public bool HasRuleImage {
        get {
            return hasRuleImage;
        }
        private set {
            hasRuleImage = value;
        }
    }

    public bool MissionThreeDone {
        get {
            return missionThreeDone;
        }
        private set {
            missionThreeDone = value;
        }
    }

    public int BpUsed {
        get {
            return bpUsed;
        }
        private set {
            bpUsed = value;
        }
    }

    public List<bool> FlagList {
        get {
            return flagList;
        }
        private set {
            flagList = value;
        }
    }

    public bool IsPossible {
        get {
            return isPossible;
        }
        private set {
            isPossible = value;
        }
    }

    public List<EnemyMasterResponse> DataList {
        get {
            return dataList;
        }
        private set {
            dataList = value;
        }
    }

    public RewardPresentEntry ExtraData {
        get {
            return extraData;
        }
        private set {
            extraData = value;
        }
    }

    public override void LoadRawValue(object raw) {
        // Runs the base load before any key is read below.
        base.LoadRawValue(raw);
        AreaId = this.GetValue<uint>("areaID");
        MissionOneDone = ReadBoolFlagC("mission1_complete_flg");
        HasRuleImage = ReadBoolFlagC("mission2_complete_flg");
        MissionThreeDone = ReadBoolFlagC("mission3_complete_flg");
        BpUsed = this.GetValue<int>("useBp");
        // A fresh list is built on each load, so a list taken from FlagList earlier keeps its old
        // values. Flags false, true, true give [false, true, true].
        FlagList = new List<bool>();
        FlagList.AddRange(new bool[]{MissionOneDone, HasRuleImage, MissionThreeDone});
        IsPossible = ReadBoolFlagC("possibleFlg");
        DataList = this.GetObjectList<EnemyMasterResponse>("enemyDataList", null);
        // The entry is built from whatever object sits under this key, and it replaces the
        // previous entry on every load.
        ExtraData = new RewardPresentEntry(this.GetValue<object>("rewardDataList"));
    }
}
