/*
 * Holds the player's session in static state: the server environment, the options object that
 * carries the saved account, the key/value save file, a shared cache, and the values that replies
 * bring in. DFHKOPMBMEE loads the options lazily. Load, ApplyAccount and SetUserData copy account
 * and reply values into the static properties. Setters for stones, items and user data raise
 * OnDataRefresh, OnSubRefresh or OnStatusRefresh so listeners can redraw. Most members are aliases
 * forwarding to one implementation, so a change there reaches every alias.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Elnotec;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's session: server environment, saved account and options, the values the server
/// sends (user data, cards, items, decks, stones, SP/BP) and small UI helpers shared by menus.
/// </summary>
public static class UserSession
{
    // ======== server environment (one value under every name the code uses) ========
    private static BuildEnvironment s_Environment = BuildEnvironment.Release;
    /// <summary>
    /// All five environment properties read and write the single s_Environment field, so setting
    /// any one changes what the others return; ApplyServerSetting writes the current value to disk.
    /// </summary>
    public static BuildEnvironment ServerEnvironment { get => s_Environment; set => s_Environment = value; }
    public static BuildEnvironment Environment { get => s_Environment; set => s_Environment = value; }
    public static BuildEnvironment CurrentEnvironment { get => s_Environment; set => s_Environment = value; }
    public static BuildEnvironment LCIBFNECHIO { get => s_Environment; set => s_Environment = value; }
    public static BuildEnvironment ServerCd { get => s_Environment; set => s_Environment = value; }

    public class ServerInfo
    {
        /// <summary>
        /// Derived on every read: InReview maps to InReview and every other environment to Release.
        /// InReviewStatus is stored separately and does not affect it.
        /// </summary>
        public PublishStage Stage => s_Environment == BuildEnvironment.InReview ? PublishStage.InReview : PublishStage.Release;
        public uint InReviewStatus;
    }
    private static readonly ServerInfo s_ServerInfo = new ServerInfo();
    public static ServerInfo GetServerInfo() { return s_ServerInfo; }
    /// <summary>
    /// Both getters return the same ServerInfo instance.
    /// </summary>
    public static ServerInfo GetBuildInfo() { return s_ServerInfo; }
    public static void SetInReviewStatus(uint status) { s_ServerInfo.InReviewStatus = status; }
    /// <summary>Remembers the chosen environment in the server save file.</summary>
    public static void ApplyServerSetting()
    {
        string path = NumberFormatter.GetSaveFilePath(BuildConfig.ServerSaveFileName);
        // The directory is created first because File.WriteAllText fails when it is missing.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        // The enum is written as its integer text and overwrites any earlier file.
        File.WriteAllText(path, ((int)s_Environment).ToString());
    }
    public static bool IsDebugBuild() { return UnityEngine.Debug.isDebugBuild; }
    /// <summary>
    /// A DebugManager object is created only while the singleton reports it is not initialized.
    /// </summary>
    public static void CreateDebugInfo() { if (!SingletonMonoBehaviour<DebugManager>.IsInitialized) new GameObject("DebugManager").AddComponent<DebugManager>(); }

    // ======== save data, account, cache ========
    /// <summary>Values kept in the main save file (senbura.sav) as key/value lines.</summary>
    public class SaveData
    {
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        private static string FilePath => NumberFormatter.GetSaveFilePath(BuildConfig.MainSaveFileName);
        public void Load()
        {
            // Clearing first means a missing file leaves an empty set instead of stale values.
            Values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                // The split is at the first '=', so "a=b=c" loads as key a with value b=c; lines
                // with no '=' or an empty key are skipped, and a repeated key keeps its last
                // value.
                int i = line.IndexOf('=');
                if (i > 0) Values[line.Substring(0, i)] = line.Substring(i + 1);
            }
        }
        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            var lines = new List<string>();
            // Written in dictionary order; a key must not contain '=' to load back under the same
            // name.
            foreach (var kv in Values) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(FilePath, lines);
        }
        /// <summary>
        /// Writes the now empty set, so the file on disk is emptied too.
        /// </summary>
        public void Reset() { Values.Clear(); Save(); }
    }
    private static readonly SaveData s_SaveData = new SaveData();
    public static SaveData GetSaveData() { return s_SaveData; }

    /// <summary>The saved account, read from the saved options.</summary>
    public class Account
    {
        /// <summary>
        /// Each read goes through DFHKOPMBMEE, so these follow whatever options object is current,
        /// including one restored from backup.
        /// </summary>
        public string UserKey => DFHKOPMBMEE().HOANHPMNBFA;
        public string DisplayId => DFHKOPMBMEE().ELGDFDAPFBN;
        public uint Id => DFHKOPMBMEE().GEHIGCPNMJO;
        /// <summary>Restores the account from the backup file; reports whether an account was restored.</summary>
        public void RestoreBackup(Action<bool> onFinished)
        {
            GameOptionData restored = GameOptionData.LoadFromFile(NumberFormatter.GetBackupFilePath(BuildConfig.BackupUserSaveFileName));
            // An Id of 0 counts as no account; then nothing is replaced and false is reported.
            bool ok = restored.GEHIGCPNMJO != 0;
            // The restored options become current, are saved as the main options and are copied
            // into the session by ApplyAccount.
            if (ok) { s_Option = restored; restored.Save(null); ApplyAccount(restored); }
            onFinished?.Invoke(ok);
        }
    }
    private static readonly Account s_Account = new Account();
    public static Account GetAccount() { return s_Account; }
    /// <summary>
    /// Only checks that the backup file exists; RestoreBackup decides whether it holds an account.
    /// </summary>
    public static bool HasBackupData() { return DataStorage.FileExists(NumberFormatter.GetBackupFilePath(BuildConfig.BackupUserSaveFileName)); }

    private static readonly Dictionary<string, object> s_Cache = new Dictionary<string, object>();
    /// <summary>
    /// The same dictionary instance is handed out, so callers share and change it directly.
    /// </summary>
    public static Dictionary<string, object> GetCache() { return s_Cache; }
    public static void ResetCache() { s_Cache.Clear(); }
    /// <summary>
    /// Each of these aliases only empties the shared cache.
    /// </summary>
    public static void ResetState() => ResetCache();
    public static void ClearSkinshipSelection() => ResetCache();
    public static void ClearSkinshipSelectionAlt() => ResetCache();
    public static void JDCNIMDFHKM() => ResetCache();
    public static void JPOBPDJCHLK() => ResetCache();

    public static void Initialize()
    {
        // Empties the cache, drops the options object so the next DFHKOPMBMEE reloads it, and
        // zeroes UserId; the other session values keep what they held.
        s_Cache.Clear();
        s_Option = null;
        UserId = 0;
    }
    /// <summary>Loads the saved options/account and takes the account into the session.</summary>
    public static void Load()
    {
        // Unlike DFHKOPMBMEE, this always rereads the options, even when an object is already
        // loaded.
        s_Option = GameOptionData.Load();
        ApplyAccount(s_Option);
    }
    public static void CDPOFADNIOD() => Load();
    public static void SaveLocalData() { DFHKOPMBMEE().Save(null); s_SaveData.Save(); }
    public static void ApplyAccount(GameOptionData option)
    {
        UserId = option.GEHIGCPNMJO;
        PEAHOKJANEH = option.CENINIPPBBC;
        GCDIACBAGCN = option.ECEKGPCMAPN;
        PJMAGFNDHMB = option.CNGPEBDMIGG;
        // A null login hash becomes an empty string, so LoginHash stays non-null as its
        // initializer leaves it.
        LoginHash = option.HOANHPMNBFA ?? string.Empty;
    }

    // ======== options ========
    private static GameOptionData s_Option;
    /// <summary>
    /// Lazy load: the first call, or the first after Initialize, reads the options from storage;
    /// later calls return the same object until something replaces s_Option.
    /// </summary>
    public static GameOptionData DFHKOPMBMEE() { return s_Option ?? (s_Option = GameOptionData.Load()); }
    public static GameOptionData GetGameOptionData() => DFHKOPMBMEE();
    public static GameOptionData GetGameOption() => DFHKOPMBMEE();
    public static GameOptionData LoadGameOption() => DFHKOPMBMEE();
    public static GameOptionData GetStoredGameOption() => DFHKOPMBMEE();
    public static GameOptionData GetOptionData() => DFHKOPMBMEE();
    public static GameOptionData GetCurrentOptionData() => DFHKOPMBMEE();
    public static GameOptionData GetSavedOptionData() => DFHKOPMBMEE();
    public static GameOptionData CNJCOFPHBOL() => DFHKOPMBMEE();
    public static GameOptionData FPDLAIHPJIK() => DFHKOPMBMEE();
    public static GameOptionData GetConfig() => DFHKOPMBMEE();
    public static GameOptionData GetConfigAlt() => DFHKOPMBMEE();
    public static GameOptionData GetPushConfig() => DFHKOPMBMEE();
    public static void SaveGameOption(Action<bool> onComplete) { DFHKOPMBMEE().Save(onComplete); }
    public static void KIDFNONDIHJ(Action<bool> onComplete) { DFHKOPMBMEE().Save(onComplete); }

    // ======== session values ========
    public static uint UserId { get; set; }
    public static uint UserId2 => UserId;
    public static uint CurrentUserId => UserId;
    public static string LoginHash { get; set; } = string.Empty;
    /// <summary>
    /// CAFJNOANABB is read-only; LoginHash is set by ApplyAccount and SetUserData.
    /// </summary>
    public static string CAFJNOANABB => LoginHash;
    public static int MasterVersion { get; set; }
    public static int IKHHDOEGDKI { get => MasterVersion; set => MasterVersion = value; }
    public static int PJMAGFNDHMB { get; set; }
    public static string PEAHOKJANEH { get; set; }
    /// <summary>
    /// UserName, AMAADDKNLNI and ReplaceUserName all use PEAHOKJANEH.
    /// </summary>
    public static string UserName { get => PEAHOKJANEH; set => PEAHOKJANEH = value; }
    public static string AMAADDKNLNI() => PEAHOKJANEH;
    public static string GCDIACBAGCN { get; set; }
    public static string NickName { get => GCDIACBAGCN; set => GCDIACBAGCN = value; }
    public static string AMNGAMJLOPC() => GCDIACBAGCN;
    public static int Level { get; set; }
    public static bool isBusy { get; set; }

    /// <summary>Takes the user record of a reply into the session.</summary>
    public static void SetUserData(ServerValue data)
    {
        // Identity fields change only when the reply has a value: a UserId of 0, or an empty name,
        // nickname or hash, keeps the current one.
        if (data.UserId != 0) UserId = data.UserId;
        if (!string.IsNullOrEmpty(data.UserName)) PEAHOKJANEH = data.UserName;
        if (!string.IsNullOrEmpty(data.Nickname)) GCDIACBAGCN = data.Nickname;
        if (!string.IsNullOrEmpty(data.LoginHash)) LoginHash = data.LoginHash;
        // Level, SP and BP are always overwritten, with Ap and MaxAp feeding sp and spMax.
        Level = data.Level;
        sp = data.Ap; spMax = data.MaxAp;
        bp = data.Bp; bpMax = data.MaxBp;
        // Raised after every field is copied, so listeners see the whole update.
        OnStatusRefresh?.Invoke();
    }
    public static void UpdateUserData(ServerValue data) => SetUserData(data);
    public static void NNCKMACKODO(ServerValue data) => SetUserData(data);
    public static void BLMFLOLNKEH(ServerValue data) => SetUserData(data);

    /// <summary>
    /// OnDataRefresh follows stone changes, OnSubRefresh follows item changes, and OnStatusRefresh
    /// follows SetUserData.
    /// </summary>
    public static event Action OnDataRefresh;
    public static event Action OnSubRefresh;
    public static event Action OnStatusRefresh;
    public static event Action BHFFDMLMOOA;

    // ======== SP / BP ========
    public static int sp { get; set; }
    public static int spMax { get; set; }
    public static int spTS { get; set; }
    /// <summary>
    /// This default holds until a caller sets a new value; SpRecoverySeconds and its aliases read
    /// it.
    /// </summary>
    public static int spTimeIncrement { get; set; } = 180;
    public static int bp { get; set; }
    public static int bpMax { get; set; }
    public static int remainTS { get; set; }
    /// <summary>
    /// Default for BP, read by BpRecoverySeconds and its aliases.
    /// </summary>
    public static int bpTimeIncrement { get; set; } = 1200;

    public static int CurrentSp { get => sp; set => sp = value; }
    public static int Stamina { get => sp; set => sp = value; }
    public static int EAJAAHNCPKH { get => sp; set => sp = value; }
    public static int GetCurrentSp() => sp;
    public static int GetCurrentSpAlt() => sp;
    public static int GetCurrentSpCopy() => sp;
    public static int AOKIOBLBHGM() => sp;
    public static int OHLFBPFHNDO() => sp;
    public static int ILLCDAPLANA() => sp;
    /// <summary>
    /// Sets sp directly, without raising any event.
    /// </summary>
    public static void HMDAAKGBBGD(int value) => sp = value;
    public static int SpMax => spMax;
    public static int KDAJGCNGECK => spMax;
    /// <summary>
    /// BCAKJLKOOLI and JPJNCFEDNKA both write spTS.
    /// </summary>
    public static int BCAKJLKOOLI { get => spTS; set => spTS = value; }
    public static void JPJNCFEDNKA(int value) => spTS = value;
    public static int SpRecoverySeconds => spTimeIncrement;
    public static int NMJCFEAPCBG => spTimeIncrement;
    public static int GetSpRecoverySeconds() => spTimeIncrement;
    public static int PHPBHGKHOFG() => spTimeIncrement;
    public static int CPPPMNLBNCF() => spTimeIncrement;

    public static int CurrentBp { get => bp; set => bp = value; }
    public static int LLJEGAKCLLC { get => bp; set => bp = value; }
    public static int MaxBp => bpMax;
    public static int BpMax => bpMax;
    public static int FOPPBBJHFFB => bpMax;
    public static int MJKBKKHADAK { get => remainTS; set => remainTS = value; }
    public static int BpRecoverySeconds => bpTimeIncrement;
    public static int LDKOPNFKCNF => bpTimeIncrement;
    public static int GetBpRecoverySeconds() => bpTimeIncrement;
    public static int OIOLLLHIAGP() => bpTimeIncrement;
    public static bool IsBpFree { get; set; }
    /// <summary>Local reminders are off while neither notice flag is set.</summary>
    public static bool IsPushBlocked => DFHKOPMBMEE().BpNoticeFlag == 0 && DFHKOPMBMEE().SpNoticeFlag == 0;

    // ======== stones ========
    public static int PaymentStoneCount { get; private set; }
    public static int FreeStoneCount { get; private set; }
    /// <summary>
    /// Each stone setter raises OnDataRefresh once.
    /// </summary>
    public static void SetPaymentStoneCount(int v) { PaymentStoneCount = v; OnDataRefresh?.Invoke(); }
    public static void UpdatePaymentStoneCount(int v) => SetPaymentStoneCount(v);
    public static void SetFreeStoneCount(int v) { FreeStoneCount = v; OnDataRefresh?.Invoke(); }
    public static void DHOCAIJGKEE(int v) => SetPaymentStoneCount(v);
    public static void HMBALLEKEGD(int v) => SetPaymentStoneCount(v);
    public static void FCPGPCHPELL(int v) => SetFreeStoneCount(v);
    /// <summary>
    /// Takes a total and stores the free part as total minus paid: with 30 paid, SetStoneCount(100)
    /// leaves 70 free and StoneCount at 100. A total below the paid count gives a negative free
    /// count.
    /// </summary>
    public static void SetStoneCount(int v) => SetFreeStoneCount(v - PaymentStoneCount);
    public static int StoneCount => PaymentStoneCount + FreeStoneCount;
    public static int TotalStone => StoneCount;
    public static int HCNICIEDCKE => StoneCount;
    public static int GetStoneCount() => StoneCount;
    public static int GetStoneNum() => StoneCount;
    public static int DDEFPHBIGEO() => StoneCount;
    /// <summary>
    /// SecondaryBonus returns the paid count and PrimaryBonus the free count.
    /// </summary>
    public static int SecondaryBonus => PaymentStoneCount;
    public static int PrimaryBonus => FreeStoneCount;

    // ======== cards, items, decks ========
    public static List<CardData4> UserCards { get; set; } = new List<CardData4>();
    public static List<CardData4> CharacterList => UserCards;
    public static List<CardData4> MFMKHNGIGBL { get => UserCards; set => UserCards = value; }
    public static List<CardData4> JOANNEMOMJI() => UserCards;
    /// <summary>
    /// Replaces the list reference without raising an event; a list taken earlier from UserCards
    /// keeps the old contents.
    /// </summary>
    public static void SetUserCards(List<CardData4> cards) { UserCards = cards; }
    public static void FFLAPIAKIBB(List<CardData4> cards) => SetUserCards(cards);
    /// <summary>
    /// Upserts by UserCardId: a match is replaced in place and anything else is appended at the
    /// end. No event is raised.
    /// </summary>
    public static void MergeUserCards(List<CardData4> cards)
    {
        foreach (CardData4 card in cards)
        {
            // Searches linearly for each incoming card; when the input holds the same UserCardId
            // twice, the later one wins.
            int i = UserCards.FindIndex(c => c.UserCardId == card.UserCardId);
            if (i >= 0) UserCards[i] = card; else UserCards.Add(card);
        }
    }

    public static List<UserItem> UserItems { get; set; } = new List<UserItem>();
    public static List<UserItem> EEJEAAHJFKK => UserItems;
    /// <summary>
    /// Unlike SetUserCards, this raises OnSubRefresh.
    /// </summary>
    public static void SetUserItems(List<UserItem> items) { UserItems = items; OnSubRefresh?.Invoke(); }
    public static void SetItems(List<UserItem> items) => SetUserItems(items);
    public static void SetItemList(List<UserItem> items) => SetUserItems(items);
    public static void SetUserItemList(List<UserItem> items) => SetUserItems(items);
    public static void KMBEINJBKDJ(List<UserItem> items) => SetUserItems(items);
    public static void GLMOHNBMHMO(List<UserItem> items) => SetUserItems(items);
    public static void UpdateItems(List<UserItem> items) => MergeUserItems(items);
    public static void UpdateUserItems(List<UserItem> items) => MergeUserItems(items);
    /// <summary>
    /// These two only raise OnSubRefresh, without changing the list.
    /// </summary>
    public static void UpdateUserItems() => OnSubRefresh?.Invoke();
    public static void RefreshUserItems() => OnSubRefresh?.Invoke();
    public static void MergeUserItems(List<UserItem> items)
    {
        foreach (UserItem item in items)
        {
            // Items match on MstItemId, so there is one entry per master item and an incoming item
            // replaces that entry's whole count.
            int i = UserItems.FindIndex(x => x.MstItemId == item.MstItemId);
            if (i >= 0) UserItems[i] = item; else UserItems.Add(item);
        }
        // Raised once after the whole batch, not once per item.
        OnSubRefresh?.Invoke();
    }
    public static int GetItemCount(uint mstItemId)
    {
        UserItem item = UserItems.Find(x => x.MstItemId == mstItemId);
        // A missing item reads as a count of 0, so each special-item count below is 0 until its
        // item arrives.
        return item != null ? item.Count : 0;
    }
    public static int FindEntryValue(uint mstItemId) => GetItemCount(mstItemId);
    public static void ApplyServerUpdateEntries(List<UserItem> items) => MergeUserItems(items);

    // counts of the special items (UserItem.ItemType ids)
    public static int KeyCount => GetItemCount((uint)UserItem.ItemType.Key);
    public static int BKIIMMODFHP => KeyCount;
    public static int BonusPoints => KeyCount;
    public static int BonusPoint => KeyCount;
    /// <summary>
    /// Each special count is GetItemCount for a fixed UserItem.ItemType id, so it changes only when
    /// UserItems does.
    /// </summary>
    public static int GachaPoint => GetItemCount((uint)UserItem.ItemType.GachaPoint);
    public static int CMLJKNCLGIP => GachaPoint;
    public static int GetGachaPoint() => GachaPoint;
    public static int GetGachaPointCount() => GachaPoint;
    public static int MagicQuartz1 => GetItemCount((uint)UserItem.ItemType.MagicQuarts1);
    public static int MagicQuartz2 => GetItemCount((uint)UserItem.ItemType.MagicQuarts2);
    public static int MagicQuartz3 => GetItemCount((uint)UserItem.ItemType.MagicQuarts3);
    public static int MagicQuartz4 => GetItemCount((uint)UserItem.ItemType.MagicQuarts4);
    public static int HGOMHKEEMNC => MagicQuartz1;
    public static int QuartzFree => MagicQuartz1;
    public static int GetMagicQuartz2() => MagicQuartz2;
    public static int EGGNAPOHKJI() => MagicQuartz2;
    public static int QuartzPaid => MagicQuartz2;
    public static int GetMagicQuartz3() => MagicQuartz3;
    public static int GetMagicQuartzCount3() => MagicQuartz3;
    public static int FLNJCDDKIPA() => MagicQuartz3;
    public static int QuartzEvent => MagicQuartz3;
    public static int CEKICGECHMJ => MagicQuartz4;
    public static int QuartzBonus => MagicQuartz4;
    /// <summary>
    /// Fixed order: MagicQuartz1 to MagicQuartz4 at indexes 0 to 3.
    /// </summary>
    public static int[] GetMagicQuartzValues() => new[] { MagicQuartz1, MagicQuartz2, MagicQuartz3, MagicQuartz4 };
    /// <summary>The digit of number at the given decimal place (0 = ones).</summary>
    public static int IMIBFONJNOD(int place, int number) { for (int i = 0; i < place; i++) number /= 10; return number % 10; }

    /// <summary>Name and icon of a reward (card or item) of a category; the load starts at once, the result can be waited on.</summary>
    public static IEnumerator LoadItemsByCount(BuildConfig.ItemCategory category, uint id, Action<string, ulong, Sprite> onLoaded)
    {
        // No yield appears in this method, so the whole body runs at call time: the name lookup
        // and the start of the sprite load happen before the caller yields anything.
        bool done = false;
        // A Card category reads CardMaster.CardName and every other category ItemMaster.Name; a
        // missing row gives null, which is passed on as an empty string.
        string name = category == BuildConfig.ItemCategory.Card ? MasterTable<CardMaster>.Lookup(id.ToString())?.CardName : MasterTable<ItemMaster>.Lookup(id.ToString())?.Name;
        // Runs on the ResourceManager singleton, so the load continues whether or not the caller
        // waits on the result.
        SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(SpriteLoader.LoadSpriteByMode(id, category, (key, handle, sprite) =>
        {
            // The handle the loader reports is dropped; the caller gets the name, the key and the
            // sprite.
            onLoaded?.Invoke(name ?? string.Empty, key, sprite);
            done = true;
        }));
        // Yielding this WaitUntil holds the caller until the load callback has set done.
        return new WaitUntil(() => done);
    }
    public static IEnumerator LoadItemsByCategory(BuildConfig.ItemCategory category, uint id, Action<string, ulong, Sprite> onLoaded) => LoadItemsByCount(category, id, onLoaded);
    /// <summary>Unit text of a gacha price kind.</summary>
    public static string GetItemCategoryText(UserDataResponse2.RewardType type) { return TextLocalizer.GetText(TextKeys.GachaPriceUnitPrefix + (int)type, string.Empty); }
    /// <summary>
    /// The text key is TextKeys.GachaPriceUnitPrefix followed by the enum's number, and a missing
    /// key yields an empty string.
    /// </summary>
    public static string MNOFIAHLPCF(UserDataResponse2.RewardType type) => GetItemCategoryText(type);

    public static List<DeckData> UserDecks { get; set; } = new List<DeckData>();
    public static List<DeckData> DeckList => UserDecks;
    public static List<DeckData> CLIECHNNEFM { get => UserDecks; set => UserDecks = value; }
    /// <summary>
    /// Replaces the list reference; no event is raised for decks.
    /// </summary>
    public static void SetUserDecks(List<DeckData> decks) { UserDecks = decks; }
    public static void ILJCOJJIHHI(List<DeckData> decks) => SetUserDecks(decks);
    /// <summary>The player's cards of a deck in slot order (an empty card for a card not owned).</summary>
    public static List<CardData4> ABOKKKPJMEA(DeckData deck)
    {
        var cards = new List<CardData4>();
        // Matches on masterCardId, not UserCardId, and takes the first owned card of that master;
        // the result has one entry per deck slot, in slot order.
        foreach (uint id in deck.CardIds) cards.Add(UserCards.Find(c => c.masterCardId == id) ?? new CardData4());
        return cards;
    }
    /// <summary>
    /// deckIndex must be within UserDecks; IsDeckAvailable checks that range and also that the deck
    /// holds card ids.
    /// </summary>
    public static List<CardData4> GetNowUnit(int deckIndex) => ABOKKKPJMEA(UserDecks[deckIndex]);
    public static bool IsDeckAvailable(int index) => index >= 0 && index < UserDecks.Count && UserDecks[index].CardIds.Count > 0;

    // ======== masters ========
    /// <summary>Rarity of a master card (shown on card thumbnails).</summary>
    public static int GetCardRarity(long mstCardId) { return MasterTable<CardMaster>.Lookup(mstCardId.ToString()).Rarity; }
    /// <summary>
    /// Each of these returns the master card's Rarity, whatever the method name says.
    /// </summary>
    public static int MJOGAJOIOMC(long mstCardId) => GetCardRarity(mstCardId);
    public static int GetCardState(long mstCardId) => GetCardRarity(mstCardId);
    public static int GetCardLevel(long mstCardId) => GetCardRarity(mstCardId);
    public static int GetCardJob(long mstCardId) => GetCardRarity(mstCardId);
    public static int GetCardCost(long mstCardId) => GetCardRarity(mstCardId);
    /// <summary>The character's first message of a message type.</summary>
    public static CharaMessage GetCharaMessage(uint charaId, int messageType) { return MasterTable<CharaMessage>.GetList().Find(m => m.CharaId == charaId && m.MessageType == messageType); }
    /// <summary>
    /// List.Find gives the first row for that character and type, or null when none exists.
    /// </summary>
    public static CharaMessage HKINJFEEMIK(uint charaId, int messageType) => GetCharaMessage(charaId, messageType);
    /// <summary>Total exp a card of a rarity needs for a level (card level master).</summary>
    public static uint GetMissionRewardValue(uint level, uint rarity) { CardData2 row = MasterTable<CardData2>.GetList().Find(r => r.CardLevel == level && r.CardRarity == rarity); return row != null ? row.TotalExp : 0u; }
    /// <summary>Names of a card's personal map categories.</summary>
    public static List<string> GetNoticeTexts(uint mstCardId) { return MasterTable<PersonalMaster>.GetList().FindAll(p => p.CardId == mstCardId).ConvertAll(p => p.PersonalName); }
    /// <summary>Vertices of the personal map chart: one value per axis, axes evenly around the centre, the centre last.</summary>
    public static List<Vector2> ConvertMapCoordinates(List<int> values)
    {
        var points = new List<Vector2>();
        for (int i = 0; i < values.Count; i++)
        {
            // Axis i sits at 90° minus i shares of 360°, so the first axis points up and the rest
            // follow clockwise. With four values a, b, c, d the points are (0,a), (b,0), (0,-c),
            // (-d,0).
            float angle = (90f - 360f * i / values.Count) * Mathf.Deg2Rad;
            points.Add(new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * values[i]);
        }
        // The centre goes last; an empty list yields only this point, and the division by Count is
        // never reached.
        points.Add(Vector2.zero);
        return points;
    }

    // ======== crests (army marks) ========
    public static Sprite GetCrestSprite(UnityUIAtlas atlas, long unionId) { return atlas.GetSprite(string.Format(CrestSpriteFormat, unionId.ToString("000"))); }
    public static Sprite FNGOGCNNHOL(UnityUIAtlas atlas, long unionId) => GetCrestSprite(atlas, unionId);
    public static Sprite GetFamilyCrestSprite(UnityUIAtlas atlas, long unionId) => GetCrestSprite(atlas, unionId);
    public static Sprite GetEmblemSpriteName(UnityUIAtlas atlas, long unionId) => GetCrestSprite(atlas, unionId);
    public static Sprite GetCrestSpriteName(UnityUIAtlas atlas, long unionId) => GetCrestSprite(atlas, unionId);
    public static Sprite GetAtlasSprite(UnityUIAtlas atlas, long unionId) => GetCrestSprite(atlas, unionId);
    public static void ApplyPlatoonLogoSprite(UnityUIAtlas atlas, Image image, long unionId, bool nativeSize) { ImageHelper.SetAtlasSprite(image, GetCrestSprite(atlas, unionId), nativeSize); }
    /// <summary>
    /// The id is padded to three digits: union 7 reads com_symbol_007, while 1234 stays
    /// com_symbol_1234.
    /// </summary>
    private const string CrestSpriteFormat = "com_symbol_{0}";
    /// <summary>The army's main colour (union master).</summary>
    public static Color GetCrestColor(long unionId) { return MasterTable<UnionData>.Lookup(unionId.ToString()).MainColor; }
    public static Color EJIKAGJLFBC(long unionId) => GetCrestColor(unionId);
    public static Color GetFamilyCrestColor(long unionId) => GetCrestColor(unionId);
    public static Color GetEmblemColor(long unionId) => GetCrestColor(unionId);
    public static Color GetCrestSpriteColor(long unionId) => GetCrestColor(unionId);
    /// <summary>Colour of a crest that belongs to no army.</summary>
    public static Color GetDefaultFamilyCrestColor() { return Color.white; }
    /// <summary>
    /// Accepts the HTML colour strings that ColorUtility.TryParseHtmlString understands, such as
    /// #RRGGBB, #RRGGBBAA or a colour name.
    /// </summary>
    public static Color GetRGBAColor(string html) { Color color; ColorUtility.TryParseHtmlString(html, out color); return color; }

    // ======== profile (the saved account's names) ========
    public static GameOptionData GetProfile() => DFHKOPMBMEE();
    public static GameOptionData GetCurrentProfile() => DFHKOPMBMEE();
    public static GameOptionData GetCachedProfile() => DFHKOPMBMEE();
    public static GameOptionData GetProfileData() => DFHKOPMBMEE();
    /// <summary>
    /// Profile saves write the options object through its Save and pass the callback on; no server
    /// request is made here.
    /// </summary>
    public static void SaveProfile(Action<bool> onComplete) { DFHKOPMBMEE().Save(onComplete); }
    public static void RequestNameUpdate(Action<bool> onComplete) => SaveProfile(onComplete);
    public static void RequestNickNameUpdate(Action<bool> onComplete) => SaveProfile(onComplete);
    public static void RequestProfileUpdate(Action<bool> onComplete) => SaveProfile(onComplete);
    /// <summary>A name / nickname typed but not yet accepted by the server.</summary>
    public static string PendingName { get; set; }
    public static void SetPendingName(string name) { PendingName = name; }
    public static string PendingNickName { get; set; }
    public static void SetPendingNickName(string name) { PendingNickName = name; }
    /// <summary>
    /// Sets the token on the current options object without saving; it reaches disk with the next
    /// options Save.
    /// </summary>
    public static void SetPendingToken(string token) { DFHKOPMBMEE().AppAccessToken = token; }

    // ======== friends ========
    /// <summary>Follows / unfollows / blocks a player (mode) and hands the reply on.</summary>
    public static void CNDOLHCDKOD(uint targetUserId, string userName, int mode, Action<FriendListData> onResult)
    {
        Hashtable parameters = new Hashtable();
        parameters["userID"] = UserId;
        parameters["targetUserID"] = targetUserId;
        parameters["mode"] = mode;
        // The request carries the session's UserId, the target and the mode. Each reply is wrapped
        // in a FriendListData before it is handed on, and a null onResult ignores it.
        Api.Request("friend/followExec", parameters, response => { if (onResult != null) onResult(new FriendListData(response)); }, null, true);
    }
    public static void RequestFollowUser(uint targetUserId, string userName, int mode, Action<FriendListData> onResult) => CNDOLHCDKOD(targetUserId, userName, mode, onResult);
    public static List<uint> FriendList { get; set; } = new List<uint>();
    public static int MaxFollowCount { get; set; }
    public static int MaxFollowerCount { get; set; }
    public static uint FavoriteCharaId { get; set; }
    public static int LoseCount { get; set; }
    /// <summary>Count of story news (the home screen's story badge).</summary>
    public static int GameMode { get; set; }

    // ======== story list (story/storyList, cached until deleted) ========
    public static DataResponseHandler storyList { get; set; }
    /// <summary>
    /// Every one of these properties reads and writes the single storyList value.
    /// </summary>
    public static DataResponseHandler StoryList { get => storyList; set => storyList = value; }
    public static DataResponseHandler Data { get => storyList; set => storyList = value; }
    public static DataResponseHandler Current { get => storyList; set => storyList = value; }
    public static DataResponseHandler Response { get => storyList; set => storyList = value; }
    public static DataResponseHandler ResponseHandler { get => storyList; set => storyList = value; }

    // ======== input ========
    /// <summary>A flick the page may take: input is up, a flick happened, nothing blocks the screen and no popup is open.</summary>
    public static bool IsInputEnabled() { return SingletonMonoBehaviour<InputManager>.IsInitialized && InputManager.IsFlick(0) && !ScreenManager.FNOHEOJKIOF && PopupManager.OpenPopupCount == 0; }
    public static bool IDKPLDODJJJ() => IsInputEnabled();
    public static bool CheckCharaAlbumPattern() => IsInputEnabled();

    // ======== UI helpers ========
    /// <summary>Removes every occurrence of pattern from text.</summary>
    public static string MHGJFJHBHPD(string text, string pattern) { return string.IsNullOrEmpty(text) ? text : text.Replace(pattern, string.Empty); }
    /// <summary>
    /// Null or empty text comes back unchanged; otherwise every match is removed, so ("a-b-c", "-")
    /// gives "abc". string.Replace rejects an empty pattern.
    /// </summary>
    public static string IGLLMJAMPGF(string text, string pattern) => MHGJFJHBHPD(text, pattern);
    /// <summary>
    /// A null message gives null; when PEAHOKJANEH is null, string.Replace removes the pattern
    /// instead.
    /// </summary>
    public static string ReplaceUserName(string pattern, string message) { return message?.Replace(pattern, PEAHOKJANEH); }
    /// <summary>True when month/day is a real calendar day (29 Feb allowed).</summary>
    public static bool ICHCEDFBFII(int month, int day) { return month >= 1 && month <= 12 && day >= 1 && day <= DateTime.DaysInMonth(2000, month); }
    public static string FormatDateText(string mmdd)
    {
        // Only strings of exactly four characters are converted; anything else, null included,
        // comes back unchanged.
        if (string.IsNullOrEmpty(mmdd) || mmdd.Length != 4) return mmdd;
        // int.Parse drops leading zeros, so "0315" becomes 3月15日; non-digit characters make
        // int.Parse throw.
        return string.Format("{0}月{1}日", int.Parse(mmdd.Substring(0, 2)), int.Parse(mmdd.Substring(2, 2)));
    }
    /// <summary>
    /// Both read the seconds as UTC; the first returns the UTC time and the second the device's
    /// local time.
    /// </summary>
    public static DateTime ConvertUnixTime(long seconds) { return DateTimeOffset.FromUnixTimeSeconds(seconds).UtcDateTime; }
    public static DateTime ConvertUnixTimeLocal(long seconds) { return DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime; }

    /// <summary>True once the animator is in the given state past normalizedTime.</summary>
    public static bool IsAnimationFinished(Animator animator, int stateHash, float normalizedTime)
    {
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
        // Only layer 0 is checked, and stateHash must be a full-path hash. normalizedTime counts
        // loops, so 1 is the end of the first pass and higher values wait for later loops of a
        // looping state.
        return info.fullPathHash == stateHash && info.normalizedTime >= normalizedTime;
    }
    public static bool IsAnimationEnd(Animator animator, int stateHash, float normalizedTime) => IsAnimationFinished(animator, stateHash, normalizedTime);
    public static bool IsAnimationInState(Animator animator, int stateHash, float normalizedTime) => IsAnimationFinished(animator, stateHash, normalizedTime);

    /// <summary>Back key on the title/home: asks whether to quit the app.</summary>
    public static void ShowQuitConfirm()
    {
        // The popup is closed before the quit, and Application.Quit runs only for the yes choice.
        PopupManager.ShowTwoSelect(string.Empty, "アプリを終了しますか？", (yes, close) => { close?.Invoke(); if (yes) Application.Quit(); }, "はい", "いいえ");
    }
    public static void ShowAppExitPopup() => ShowQuitConfirm();
    public static void OpenContact() { Application.OpenURL(WebviewManager.CdnBaseUrl + "/webview/contact/index.html"); }
    public static void OAPKHHAAGKJ() => OpenContact();
    /// <summary>Handler that saves the options (set by whoever opens the settings).</summary>
    private static Action<GameOptionData, Action> s_OptionSaveHandler;
    public static void OpenOptionSetting(Action<GameOptionData, Action> onSave, bool isMenu)
    {
        // A later call to any of the three setters replaces the stored handler.
        s_OptionSaveHandler = onSave;
        UnitySceneManager.LoadMenu(SceneId.OptionGameOption, null, false);
    }
    /// <summary>
    /// Stores the handler without opening the menu.
    /// </summary>
    public static void EKCAJFPLGPE(Action<GameOptionData, Action> onSave, bool saveEnabled) { s_OptionSaveHandler = onSave; }
    public static void JMDKPFNMEPM(Action<GameOptionData, Action> onSave, bool saveEnabled) { s_OptionSaveHandler = onSave; }
    /// <summary>Terms agreement before a restored account goes on.</summary>
    public static void RequestTermsAgreement(Action<bool> onFinished) { PopupManager.ShowPopupTermsOfService(() => onFinished(true)); }

    /// <summary>Opens the card detail of a card, coming back to backMenu.</summary>
    public static void OpenCardDetail(uint mstCardId, uint userCardId, SceneId backMenu, Dictionary<string, object> backData, Action onOpen = null)
    {
        // back_menu is stored as the enum's int value; mstCardId and userCardId are stored as
        // given.
        var args = new Dictionary<string, object> { { "mstCardId", mstCardId }, { "userCardId", userCardId }, { "back_menu", (int)backMenu } };
        // backData is added only when given, so the arguments never hold a null entry for it.
        if (backData != null) args["backData"] = backData;
        UnitySceneManager.LoadMenu(SceneId.CardStatus, args, false);
        // Runs as soon as LoadMenu returns.
        onOpen?.Invoke();
    }
    /// <summary>
    /// Every one of these, item and present names included, opens the CardStatus menu through
    /// OpenCardDetail.
    /// </summary>
    public static void ShowCardDetail(uint a, uint b, SceneId back, Dictionary<string, object> d, Action c = null) => OpenCardDetail(a, b, back, d, c);
    public static void TransitionCardDetail(uint a, uint b, SceneId back, Dictionary<string, object> d, Action c = null) => OpenCardDetail(a, b, back, d, c);
    public static void RequestMenu(uint a, uint b, SceneId back, Dictionary<string, object> d, Action c = null) => OpenCardDetail(a, b, back, d, c);
    public static void MoveNext(uint a, uint b, SceneId back, Dictionary<string, object> d, Action c = null) => OpenCardDetail(a, b, back, d, c);
    public static void ChangeMenu(uint a, uint b, SceneId back, Dictionary<string, object> d, Action c = null) => OpenCardDetail(a, b, back, d, c);
    public static void PFICNBHOINL(uint a, uint b, SceneId back, Dictionary<string, object> d, Action c = null) => OpenCardDetail(a, b, back, d, c);
    public static void EEOMDOOGEEI(uint a, uint b, SceneId back, Dictionary<string, object> d, Action c = null) => OpenCardDetail(a, b, back, d, c);
    public static void ShowPresentDetail(uint a, uint b, SceneId back, Dictionary<string, object> d, Action c = null) => OpenCardDetail(a, b, back, d, c);
    public static void OpenItemDetail(uint a, uint b, SceneId back, Dictionary<string, object> d, Action c = null) => OpenCardDetail(a, b, back, d, c);

    // ======== splash steps (sound set-up, each reports when done) ========
    /// <summary>Reads the saved options.</summary>
    public static void DNKOAIICFOL(Action<bool> onDone) { s_Option = GameOptionData.Load(); onDone?.Invoke(true); }
    /// <summary>Applies the saved volumes to the sound player.</summary>
    public static void KENDKCHPNGM(Action<bool> onDone) { SoundManager.SetVolume(); onDone?.Invoke(true); }
    /// <summary>
    /// Both aliases apply the saved volumes and report true.
    /// </summary>
    public static void EODDHBIKGKP(Action<bool> onDone) => KENDKCHPNGM(onDone);
    public static void AGJGCHIKAIJ(Action<bool> onDone) => KENDKCHPNGM(onDone);

    // ======== registration ========
    /// <summary>Called when the registration reply arrives: the old session values go.</summary>
    public static void LMMGPNPPDNG() { s_Cache.Clear(); }
}
