/*
 * Keeps the player's settings, account fields and two server token strings in one object that
 * System.Text.Json writes to and reads from a file. Many extra properties and methods under other
 * names read or write the same few backing properties, so a change through any name shows through
 * all the others. Load falls back to a fresh object with default values when the file is missing,
 * holds null or cannot be read. Save and its aliases write the file and report success through a
 * callback. RequestLogin hands the object to UserSession, and RequestUserData writes a second copy
 * to the backup path.
 */
using System;
using System.IO;
using System.Text.Json;

/// <summary>
/// The player's saved settings and account: sound volumes, text speed, notice flags, the registered
/// account (id, names, login hash, password, player id, download version) and the server tokens.
/// Saved as JSON in the user save file.
/// </summary>
[Serializable]
public class GameOptionData
{
    /// <summary>
    /// The values are given explicitly because System.Text.Json stores an enum as its number by
    /// default, so a saved 2 means Fast; renumbering the members would change what existing save
    /// files load as.
    /// </summary>
    public enum GameOptionTab { Slow = 0, Normal = 1, Fast = 2 }

    public const float DbScale = 0.1f;
    /// <summary>
    /// Property initializers use these defaults, and deserialization starts from a constructed
    /// object, so a save file that lacks a property keeps its default: a file with no BgmVolume
    /// entry still loads 10.
    /// </summary>
    public const uint DefaultBgmVolume = 10, DefaultSeVolume = 10, DefaultVoiceVolume = 10, DefaultEffect = 1;
    public const uint DefaultReceiveFlag = 1, DefaultBpNoticeFlag = 1, DefaultSpNoticeFlag = 1;
    public const GameOptionTab DefaultTextSpeed = GameOptionTab.Normal;
    public const uint JNDLMLHJFEA = DefaultBgmVolume, KDPGDKAODJO = DefaultSeVolume, OIMJDBAPIAE = DefaultVoiceVolume, EHKAJNEICIP = DefaultEffect;
    public const GameOptionTab KMBMNJNJKDI = DefaultTextSpeed;

    // ---- settings ----
    public uint BgmVolume { get; set; } = DefaultBgmVolume;
    public uint SeVolume { get; set; } = DefaultSeVolume;
    public uint VoiceVolume { get; set; } = DefaultVoiceVolume;
    public uint EffectLevel { get; set; } = DefaultEffect;
    public GameOptionTab TextSpeed { get; set; } = DefaultTextSpeed;
    /// <summary>
    /// DisplayFlag has no initializer, so a new object and a file without this property both give
    /// 0.
    /// </summary>
    public uint DisplayFlag { get; set; }
    public uint BpNoticeFlag { get; set; } = DefaultBpNoticeFlag;
    public uint SpNoticeFlag { get; set; } = DefaultSpNoticeFlag;

    /// <summary>
    /// Alias of BgmVolume; this and the alias lines that follow add no storage of their own.
    /// </summary>
    public uint DBKHMPJAKIE { get => BgmVolume; set => BgmVolume = value; }
    public uint FNGHNAFKDCC { get => SeVolume; set => SeVolume = value; }
    public uint JJHEDEJEKBN { get => VoiceVolume; set => VoiceVolume = value; }
    public uint BOCNAKPAOAK { get => EffectLevel; set => EffectLevel = value; }
    public GameOptionTab BLOKLBNPBBC { get => TextSpeed; set => TextSpeed = value; }
    public uint GetSeVolume() => SeVolume;
    public void SetSeVolume(uint v) => SeVolume = v;
    public uint GetVoiceVolume() => VoiceVolume;
    public void SetTextSpeed(GameOptionTab v) => TextSpeed = v;
    public uint GetDisplayFlag() => DisplayFlag;
    public uint ReadDisplayFlag() => DisplayFlag;
    public void SetDisplayFlag(uint v) => DisplayFlag = v;
    public uint GetBpNoticeFlag() => BpNoticeFlag;
    public void SetBpNoticeFlag(uint v) => BpNoticeFlag = v;
    public uint GetSpNoticeFlag() => SpNoticeFlag;
    public uint ReadSpNoticeFlag() => SpNoticeFlag;
    public void SetSpNoticeFlag(uint v) => SpNoticeFlag = v;
    public void StoreSpNoticeFlag(uint v) => SpNoticeFlag = v;
    /// <summary>
    /// Read-only views of the two notice flags; the serializer writes them but does not set them on
    /// load.
    /// </summary>
    public uint BpFullPush => BpNoticeFlag;
    public uint GetBpFullPush() => BpNoticeFlag;
    public uint SpFullPush => SpNoticeFlag;

    // ---- account ----
    public uint GEHIGCPNMJO { get; set; }      // user id
    public string ECEKGPCMAPN { get; set; }    // nickname
    public string CENINIPPBBC { get; set; }    // user name
    public int CNGPEBDMIGG { get; set; }       // download version
    public string HOANHPMNBFA { get; set; }    // login hash
    public string PFJPBIAKKIA { get; set; }    // password
    public string ELGDFDAPFBN { get; set; }    // player id
    // the names as the profile screens call them
    public string UserName { get => CENINIPPBBC; set => CENINIPPBBC = value; }
    public string DisplayName { get => CENINIPPBBC; set => CENINIPPBBC = value; }
    public void SetDisplayName(string v) => CENINIPPBBC = v;
    public string NickName { get => ECEKGPCMAPN; set => ECEKGPCMAPN = value; }
    /// <summary>
    /// Comment and its setter methods write the same ECEKGPCMAPN that NickName returns, so setting
    /// a comment replaces the nickname value.
    /// </summary>
    public string Comment { get => ECEKGPCMAPN; set => ECEKGPCMAPN = value; }
    public void SetComment(string v) => ECEKGPCMAPN = v;
    public void UpdateComment(string v) => ECEKGPCMAPN = v;
    public void ApplyComment(string v) => ECEKGPCMAPN = v;

    // ---- server tokens ----
    public string AppIdToken { get; set; }
    public string AppAccessToken { get; set; }
    /// <summary>
    /// The names here and below differ only in which of AppIdToken and AppAccessToken they reach.
    /// </summary>
    public string CPIJOMHFHGM { get => AppIdToken; set => AppIdToken = value; }
    public string FOPDBKHJDDP { get => AppAccessToken; set => AppAccessToken = value; }
    public string EDPJMDPBOCF() => AppIdToken;
    public string IPEMAMEKEEA() => AppIdToken;
    public string OPOCKOBHNGH() => AppIdToken;
    public void LKJNNPHLDAF(string v) => AppIdToken = v;
    public void ELAJPIMNMFB(string v) => AppIdToken = v;
    public void LPBGJJDCMCP(string v) => AppIdToken = v;
    public string FOKNGKCMLLM() => AppAccessToken;
    public string NLFDOJOAPNM() => AppAccessToken;
    public void EFELOHGGINK(string v) => AppAccessToken = v;
    public void EACAMOOPAGC(string v) => AppAccessToken = v;
    // the tokens under the names the other reply handlers use (1st = id token, 2nd = access token)
    public string GetScriptName() => AppIdToken;
    public void SetScriptName(string v) => AppIdToken = v;
    public string GetPeriod() => AppIdToken;
    public void SetPeriod(string v) => AppIdToken = v;
    public string NewsVersion { get => AppIdToken; set => AppIdToken = value; }
    public string GetNewsVersion() => AppIdToken;
    public void SetNewsVersion(string v) => AppIdToken = v;
    public string GetBannerVersion() => AppIdToken;
    public void SetBannerVersion(string v) => AppIdToken = v;
    public string GetEventVersion() => AppIdToken;
    public void SetEventVersion(string v) => AppIdToken = v;
    public string GetStoryIds() => AppAccessToken;
    public void SetStoryIds(string v) => AppAccessToken = v;
    public void SetAreaName(string v) => AppAccessToken = v;
    public string NoticeVersion { get => AppAccessToken; set => AppAccessToken = value; }
    public string GetNoticeVersion() => AppAccessToken;
    public void SetNoticeVersion(string v) => AppAccessToken = v;
    public string GetNoticeId() => AppAccessToken;
    public void SetNoticeId(string v) => AppAccessToken = v;

    // ---- persistence ----
    private static string FilePath => NumberFormatter.GetSaveFilePath(BuildConfig.UserSaveFileName);

    /// <summary>
    /// Any exception from the read or the parse is logged and swallowed, so callers always receive
    /// a usable object and cannot tell a damaged file from a missing one.
    /// </summary>
    public static GameOptionData LoadFromFile(string path)
    {
        try
        {
            // Deserialize returns null when the file holds the JSON literal null, which the
            // fallback covers.
            if (File.Exists(path)) return JsonSerializer.Deserialize<GameOptionData>(File.ReadAllText(path)) ?? new GameOptionData();
        }
        catch (Exception e) { UnityEngine.Debug.LogError("GameOptionData load failed: " + e.Message); }
        return new GameOptionData();
    }
    public static GameOptionData Load() { return LoadFromFile(FilePath); }

    /// <summary>Writes the data to the user save file and reports whether it worked.</summary>
    public void Save(Action<bool> onComplete)
    {
        bool ok = true;
        try
        {
            // Creates the save folder on the first save and does nothing if it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            // Serialize writes every public readable property, so each alias appears in the file
            // with the same value; on load they are set in file order, and since they share
            // storage the last one read wins.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(this));
        }
        catch (Exception e) { ok = false; UnityEngine.Debug.LogError("GameOptionData save failed: " + e.Message); }
        // Runs synchronously after the write; a null callback is allowed.
        onComplete?.Invoke(ok);
    }
    /// <summary>
    /// Every method from here to MPOGMJJPCJB is a plain alias of Save.
    /// </summary>
    public void SaveOptions(Action<bool> c) => Save(c);
    public void Apply(Action<bool> c) => Save(c);
    public void Flush(Action<bool> c) => Save(c);
    public void SaveAll(Action<bool> c) => Save(c);
    public void SaveData(Action<bool> c) => Save(c);
    public void AEDBFHMGMJO(Action<bool> c) => Save(c);
    public void ANKAOKBHMMA(Action<bool> c) => Save(c);
    public void KJNAJKHLNEB(Action<bool> c) => Save(c);
    public void LHIFJJHLACB(Action<bool> c) => Save(c);
    public void MPOGMJJPCJB(Action<bool> c) => Save(c);

    /// <summary>Stores the registered account (the values the registration reply filled in).</summary>
    public void RequestRegist(Action<bool> onComplete) => Save(onComplete);
    /// <summary>Makes the saved account the session's login (id, names, login hash, download version).</summary>
    public void RequestLogin(Action<bool> onComplete)
    {
        UserSession.ApplyAccount(this);
        // Success is judged only by GEHIGCPNMJO being non-zero, so a fresh object from a failed
        // load reports false even though ApplyAccount has still run.
        onComplete?.Invoke(GEHIGCPNMJO != 0);
    }
    /// <summary>Keeps a backup copy of the saved account for a later restore.</summary>
    public void RequestUserData(Action<bool> onComplete)
    {
        bool ok = true;
        try
        {
            string backup = NumberFormatter.GetBackupFilePath(BuildConfig.BackupUserSaveFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(backup));
            // Writes to the backup path only and leaves the main save file as it is.
            File.WriteAllText(backup, JsonSerializer.Serialize(this));
        }
        catch (Exception e) { ok = false; UnityEngine.Debug.LogError("GameOptionData backup failed: " + e.Message); }
        onComplete?.Invoke(ok);
    }
}
