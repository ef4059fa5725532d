/*
 * Runs a Unity download screen that registers itself as a static single instance, shows or hides
 * itself by moving its root transform, and pages through tips while content downloads. The public
 * entry points start coroutines that run DownloadSequence with an optional ScreenData, a
 * completion callback, an agreement callback and a category. StartDL starts the ContentDownloader,
 * whose progress callback updates the percentage text and gauge and whose completion starts
 * ReloadAllDataRoutine. The paging methods move pageIndex and the PagingGrid together and rebind
 * the pooled item with a cached sprite. Update advances one page when autoScrollTimer counts down
 * through zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class DownloadMenu : MonoBehaviour {

    /// <summary>
    /// True from this object's Awake until an OnDestroy clears the static field.
    /// </summary>
    public static bool HasInstance => instance != null;

    /// <summary>
    /// Composite format patterns whose {0} receives an id, e.g. string.Format(HINT_FORMAT, 3) gives
    /// "hint_3".
    /// </summary>
    public const string BUSHO_INTRODUCTION_FORMAT = "busho_{0}_introduction";
    public const string HINT_FORMAT = "hint_{0}";
    /// <summary>
    /// Seconds that ResetAutoScroll loads into autoScrollTimer, so Update shifts one page after
    /// that much frame time.
    /// </summary>
    private const float AutoScrollDelay = 15f;
    /// <summary>
    /// spriteCache key that BindItemWithSprite uses for Hint pages; unlike Chara pages, it does not
    /// depend on the tip's CharaId.
    /// </summary>
    private const uint HintSpriteKey = 9001;

    /// <summary>
    /// Each Awake overwrites this with the newest instance, and OnDestroy sets it to null without
    /// checking which instance is stored.
    /// </summary>
    private static DownloadMenu instance = null;
    [Header("--DL進捗表記"), SerializeField]
    private Text m_DLPercentage;
    [SerializeField, Header("--DL進捗ゲージ")]
    private UIGauge m_DLGauge;
    [SerializeField, Header("--DL中テキスト")]
    private Text m_LoadingText;

    [Header("--キャラ紹介のチップスプレハブ"), SerializeField]
    private TipsPageItem m_CharaTipsPrefab;
    [Header("--ヒント紹介のチップスプレハブ"), SerializeField]
    private TipsPageItem m_HintTipsPrefab;

    [SerializeField, Header("--チップスページの親")]
    private PagingGrid m_TipsPage;

    [SerializeField, Header("--ルートオブジェ")]
    private GameObject m_Root;

    /// <summary>
    /// Bind methods index this directly, so a page whose key is not cached yet throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<uint, Sprite> spriteCache = new Dictionary<uint, Sprite>();
    /// <summary>
    /// pageIndex indexes this list, and the Shift methods wrap pageIndex by its Count.
    /// </summary>
    private List<CharacterTip> tipsItems;
    /// <summary>
    /// OnDestroy passes only the values to SpriteLoader.ReleaseAsset; the keys are not read there.
    /// </summary>
    private Dictionary<uint, ulong> downloadHandles = new Dictionary<uint, ulong>();
    /// <summary>
    /// Indexed by the grid's slot index, not by pageIndex, so the pool and tipsItems are addressed
    /// separately.
    /// </summary>
    private ItemPool<TipsPageItem> tipsPool;
    private int pageIndex;
    /// <summary>
    /// Chooses the prefab in the pool builders and which sprite, if any, each Bind method sets.
    /// </summary>
    DownloadCategory category;
    ContentDownloader downloader;
    /// <summary>
    /// When this is non-null, StartDL resumes through StartFromResponse; otherwise it starts a
    /// plain download.
    /// </summary>
    ScreenData pendingRequest;

    System.Action onDownloadDone;

    /// <summary>
    /// Starts true; written by the Show and Hide methods and read by the IsShowing checks and
    /// PlayShowSequence.
    /// </summary>
    private bool isVisible = true;

    /// <summary>
    /// Positive while a countdown is running; zero or below means idle.
    /// </summary>
    private float autoScrollTimer;

    public static bool IsInstanceSet()
    {
        return instance != null;
    }

    public static bool IsInstancePresent()
    {
        return instance != null;
    }

    public static bool IsInstanceLive()
    {
        return instance != null;
    }

    /// <summary>
    /// With no instance this returns true, so callers treat an absent menu as showing; otherwise it
    /// returns isVisible.
    /// </summary>
    public static bool IsShowing()
    {
        if (!HasInstance)
        {
            return true;
        }
        return instance.isVisible;
    }

    public static bool IsShowingOrAbsent()
    {
        if (!HasInstance)
        {
            return true;
        }
        return instance.isVisible;
    }

    public static bool IsMenuShowingOrAbsent()
    {
        if (!HasInstance)
        {
            return true;
        }
        return instance.isVisible;
    }

    /// <summary>
    /// Unlike the similar checks, this returns false when no instance exists, so it is true only
    /// for a live, visible menu.
    /// </summary>
    public static bool IsVisibleOrAbsent()
    {
        if (!IsInstanceLive())
        {
            return false;
        }
        return instance.isVisible;
    }

    public static bool IsShownOrAbsent()
    {
        if (!IsInstanceLive())
        {
            return true;
        }
        return instance.isVisible;
    }

    /// <summary>
    /// The page shifts only on the frame the timer passes from positive to zero or below, e.g. 0.01
    /// minus a deltaTime of 0.016 gives -0.006 and one shift; the timer then stays idle until it is
    /// set again.
    /// </summary>
    private void Update()
    {
        if (autoScrollTimer > 0)
        {
            autoScrollTimer -= Time.deltaTime;
            if (autoScrollTimer <= 0)
            {
                ShiftPage(1);
            }
        }
    }

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        // Releases every stored handle before the static reference is cleared.
        foreach (var id in downloadHandles.Values)
        {
            SpriteLoader.ReleaseAsset(id);
        }

        instance = null;
    }

    /// <summary>
    /// The Show and Hide variants reposition m_Root instead of deactivating it, so the object stays
    /// active; Hide parks it at y 5000.
    /// </summary>
    public void ShowAtSideSlot()
    {
        isVisible = true;
        m_Root.transform.localPosition = new Vector3(151, 1875, 530);
    }

    public void ShowEventNotice()
    {
        isVisible = true;
        m_Root.transform.localPosition = new Vector3(421, 866, 1053);

        SoundManager.PlayBgmByType(BuildConfig.SceneId.Eventnotice);
        // Keeps the device screen from sleeping while the notice and download run.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void Show()
    {
        isVisible = true;
        m_Root.transform.localPosition = new Vector3(0, 0, 0);

        SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// Changes only the flag and the position; the BGM and the sleep timeout are left as they were.
    /// </summary>
    public void Hide()
    {
        isVisible = false;
        m_Root.transform.localPosition = new Vector3(0, 5000, 0);
    }

    /// <summary>
    /// Plays the title BGM but marks the menu as not visible, so the IsShowing checks report false
    /// while an instance exists.
    /// </summary>
    public void ShowTitleScreen()
    {
        isVisible = false;
        m_Root.transform.localPosition = new Vector3(222, 1405, 435);

        SoundManager.PlayBGM(BuildConfig.SceneId.Title);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void ParkOffscreenRight()
    {
        isVisible = false;
        m_Root.transform.localPosition = new Vector3(1807, 1366, 216);
    }

    private IEnumerator CreatePagingRoutineF()
    {
        return LoadingTextRoutine();
    }

    private IEnumerator CreateResetRoutineB()
    {
        return new DownloadProgressRoutine { Owner = this };
    }

    private IEnumerator CreateResetRoutineC()
    {
        return new DownloadProgressRoutine { Owner = this };
    }

    private IEnumerator CreateResetRoutineD()
    {
        return new DownloadProgressRoutine { Owner = this };
    }

    /// <summary>
    /// Runs DownloadSequence with no ScreenData; the returned Coroutine can be yielded by the
    /// caller to wait for it.
    /// </summary>
    public YieldInstruction DownloadWithoutRequest(System.Action link_complete_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutineD(null, link_complete_proc, agree_proc, dl_mode));
    }

    /// <summary>
    /// Does nothing while the grid's OEMNMKNPGFD is set. Otherwise it shows the grid's FOMJGPPLANL
    /// slot and fills that slot's pooled item with tipsItems[index]; index is not range-checked, so
    /// a value outside 0..Count-1 throws.
    /// </summary>
    public void SetPage(int index)
    {
        if (m_TipsPage.OEMNMKNPGFD)
        {
            return;
        }

        pageIndex = index;
        m_TipsPage.SetPage(m_TipsPage.FOMJGPPLANL);

        BindItemWithSprite(tipsPool[m_TipsPage.FOMJGPPLANL], tipsItems[pageIndex]);
    }
    /// <summary>
    /// Same flow as SetPage, but it moves the grid with KGLIDKHIAJP and binds through
    /// BindItemWithCustomSprite.
    /// </summary>
    public void JumpToPageChecked(int index)
    {
        if (m_TipsPage.OEMNMKNPGFD)
        {
            return;
        }

        pageIndex = index;
        m_TipsPage.KGLIDKHIAJP(m_TipsPage.LIFBHJMFHJI());

        BindItemWithCustomSprite(tipsPool[m_TipsPage.LIFBHJMFHJI()], tipsItems[pageIndex]);
    }

    /// <summary>
    /// Guarded by OLHDNHAADNC(); it pages the grid to LIFBHJMFHJI() and then binds the item found
    /// at FOMJGPPLANL.
    /// </summary>
    public void JumpToPage(int index)
    {
        if (m_TipsPage.OLHDNHAADNC())
        {
            return;
        }

        pageIndex = index;
        m_TipsPage.SetPage(m_TipsPage.LIFBHJMFHJI());

        BindItemWithCustomSprite(tipsPool[m_TipsPage.FOMJGPPLANL], tipsItems[pageIndex]);
    }
    public void ShiftPage(int dir)
    {
        if (m_TipsPage.OEMNMKNPGFD)
        {
            return;
        }

        // Mathf.Sign returns 1 for zero, so a dir of 0 still moves forward one page, and any
        // larger step is reduced to a single page.
        dir = (int)Mathf.Sign(dir);
        // Wraps in both directions, e.g. with 5 tips, index 4 plus 1 gives 0, and index 0 minus 1
        // gives 4.
        pageIndex = (int)Mathf.Repeat(pageIndex + dir, tipsItems.Count);
        m_TipsPage.ShiftPage(dir);

        BindItemWithSprite(tipsPool[m_TipsPage.FOMJGPPLANL], tipsItems[pageIndex]);
    }
    /// <summary>
    /// Same wrapping step as ShiftPage, but guarded by OLHDNHAADNC() and bound through
    /// BindItemWithLengthSprite at slot LIFBHJMFHJI().
    /// </summary>
    public void ShiftTipsPage(int dir)
    {
        if (m_TipsPage.OLHDNHAADNC())
        {
            return;
        }

        dir = (int)Mathf.Sign(dir);
        pageIndex = (int)Mathf.Repeat(pageIndex + dir, tipsItems.Count);
        m_TipsPage.ShiftPage(dir);

        BindItemWithLengthSprite(tipsPool[m_TipsPage.LIFBHJMFHJI()], tipsItems[pageIndex]);
    }
    public void ShiftPageChecked(int dir)
    {
        if (m_TipsPage.OEMNMKNPGFD)
        {
            return;
        }

        dir = (int)Mathf.Sign(dir);
        pageIndex = (int)Mathf.Repeat(pageIndex + dir, tipsItems.Count);
        m_TipsPage.ShiftPage(dir);

        BindItemWithSprite(tipsPool[m_TipsPage.FOMJGPPLANL], tipsItems[pageIndex]);
    }

    /// <summary>
    /// The downloader must already be assigned. Both branches report progress through
    /// ReportDownloadProgress and finish through StartShowRoutineOnDone, which starts
    /// ReloadAllDataRoutine.
    /// </summary>
    public void StartDL(ContentDownloader.DownloadMode dl_mode = ContentDownloader.DownloadMode.Normal)
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (pendingRequest == null)
        {
            downloader.StartDownload(StartShowRoutineOnDone, ReportDownloadProgress, dl_mode);
        }
        else
        {
            downloader.StartFromResponse(pendingRequest, StartShowRoutineOnDone, ReportDownloadProgress, dl_mode);
        }

        // The loading-text coroutine starts right away and runs alongside the download, not after
        // it.
        StartCoroutine(CreatePagingRoutineE());
    }

    /// <summary>
    /// Maps Nothing to the chara prefab and Chara to the hint prefab; any other category leaves the
    /// prefab null when the pool is built.
    /// </summary>
    private void CreateTipsPoolForHints()
    {
        TipsPageItem prefab = null;
        switch (category)
        {
            case DownloadCategory.Nothing:
                prefab = m_CharaTipsPrefab;
                break;
            case DownloadCategory.Chara:
                prefab = m_HintTipsPrefab;
                break;
        }

        tipsPool = new ItemPool<TipsPageItem>(prefab, 0, m_TipsPage.transform, true);
    }

    private IEnumerator CreateShowRoutineLate()
    {
        return ReloadAllDataRoutine();
    }

    /// <summary>
    /// Unlike Show and Hide, this toggles m_Root's active state and leaves isVisible unchanged, so
    /// the IsShowing checks can report visible while the root is inactive.
    /// </summary>
    public void SetDispEnable(bool val)
    {
        m_Root.SetActive(val);
    }

    public void SetRootActive(bool val)
    {
        m_Root.SetActive(val);
    }

    public void SetRootVisible(bool val)
    {
        m_Root.SetActive(val);
    }

    /// <summary>
    /// Each Bind method first fills the item from the tip and then sets a sprite by category;
    /// categories with no case keep whatever sprite the item already had.
    /// </summary>
    private void BindItemWithLengthSprite(TipsPageItem item, CharacterTip itemData)
    {
        item.BindTipsVariantTen(itemData);

        switch (category)
        {
            case (DownloadCategory.Chara):
                // Chara pages take the sprite cached under the tip's own chara id; a missing entry
                // throws.
                item.SetCharaSpriteFourteenth(spriteCache[itemData.GetCharaId()]);
                break;
            case DownloadCategory.Length:
                item.SetCharaSpriteSecond(spriteCache[191]);
                break;
        }
    }

    /// <summary>
    /// The binding used by SetPage, ShiftPage and ShiftPageChecked.
    /// </summary>
    private void BindItemWithSprite(TipsPageItem item, CharacterTip itemData)
    {
        item.Init(itemData);

        switch (category)
        {
            case (DownloadCategory.Chara):
                item.SetCharaImage(spriteCache[itemData.CharaId]);
                break;
            case DownloadCategory.Hint:
                item.SetCharaImage(spriteCache[HintSpriteKey]);
                break;
        }
    }

    private void BindItemWithCustomSprite(TipsPageItem item, CharacterTip itemData)
    {
        // The binding used by both JumpToPage variants.
        item.BindTipsWithLargeCrest(itemData);

        switch (category)
        {
            case (DownloadCategory.Chara):
                item.SetCharaImage(spriteCache[itemData.GetCharaId()]);
                break;
            case DownloadCategory.Event:
                item.SetCharaSpriteFifteenth(spriteCache[102]);
                break;
        }
    }

    private void BindItemWithAltSprite(TipsPageItem item, CharacterTip itemData)
    {
        item.BindTipsVariantFour(itemData);

        switch (category)
        {
            case (DownloadCategory.Chara):
                item.SetCharaSpriteThird(spriteCache[itemData.GetCharaId()]);
                break;
            case DownloadCategory.Event:
                // Event pages use one fixed cache key here, independent of the tip.
                item.SetCharaSpriteSecond(spriteCache[4294967250u]);
                break;
        }
    }

    /// <summary>
    /// The B, C and D variants and the first Init overload all run the same DownloadSequence with
    /// no ScreenData.
    /// </summary>
    public YieldInstruction DownloadWithoutRequestB(System.Action link_complete_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutineB(null, link_complete_proc, agree_proc, dl_mode));
    }

    public YieldInstruction DownloadWithoutRequestC(System.Action link_complete_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutineB(null, link_complete_proc, agree_proc, dl_mode));
    }

    public YieldInstruction DownloadWithoutRequestD(System.Action link_complete_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutineB(null, link_complete_proc, agree_proc, dl_mode));
    }

    public YieldInstruction Init(System.Action finished_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutineB(null, finished_proc, agree_proc, dl_mode));
    }

    /// <summary>
    /// Same arguments as the other no-request entry points, built through CreateDownloadRoutine.
    /// </summary>
    public YieldInstruction DownloadWithoutRequestDefault(System.Action link_complete_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutine(null, link_complete_proc, agree_proc, dl_mode));
    }

    /// <summary>
    /// Restarts the countdown, so the next automatic shift comes AutoScrollDelay seconds after the
    /// last reset.
    /// </summary>
    public void ResetAutoScroll()
    {
        autoScrollTimer = AutoScrollDelay;
    }

    /// <summary>
    /// These setters arm the same countdown with fixed, longer delays; Update still shifts exactly
    /// one page when it expires.
    /// </summary>
    public void SetAutoScrollTimerTo193()
    {
        autoScrollTimer = 193f;
    }

    public void SetAutoScrollTimerTo1094()
    {
        autoScrollTimer = 1094f;
    }

    public void SetAutoScrollTimerTo1216()
    {
        autoScrollTimer = 1216f;
    }

    public void SetAutoScrollTimerTo1304()
    {
        autoScrollTimer = 1304f;
    }

    public void SetAutoScrollTimerTo1704()
    {
        autoScrollTimer = 1704f;
    }

    public void SetAutoScrollTimerTo1711()
    {
        autoScrollTimer = 1711f;
    }

    public void SetAutoScrollTimerTo1731()
    {
        autoScrollTimer = 1731f;
    }

    /// <summary>
    /// The countdown restarts even while hidden, but the sound effect plays only when the menu is
    /// visible.
    /// </summary>
    private void PlayShowSequence()
    {
        ResetAutoScroll();
        if (isVisible)
        {
            SoundManager.PlaySE(4u, false);
        }
    }

    #region Event Function

    /// <summary>
    /// Chara and Hint get their matching prefabs; other categories pass a null prefab. This builder
    /// passes 2 and false where CreateTipsPoolForHints passes 0 and true.
    /// </summary>
    private void CreateTipsPool()
    {
        TipsPageItem prefab = null;
        switch (category)
        {
            case DownloadCategory.Chara:
                prefab = m_CharaTipsPrefab;
                break;
            case DownloadCategory.Hint:
                prefab = m_HintTipsPrefab;
                break;
        }

        tipsPool = new ItemPool<TipsPageItem>(prefab, 2, m_TipsPage.transform, false);
    }

    /// <summary>
    /// The bool result is ignored; each handler only starts a reload coroutine.
    /// </summary>
    private void StartShowRoutineOnToggle(bool result)
    {
        StartCoroutine(CreateShowRoutine());
    }

    private void StartShowRoutineOnShow(bool result)
    {
        StartCoroutine(CreateShowRoutine());
    }

    private void StartShowRoutineOnEvent(bool result)
    {
        StartCoroutine(CreateShowRoutineAlt());
    }

    /// <summary>
    /// The download-finished callback that StartDL gives to the downloader.
    /// </summary>
    private void StartShowRoutineOnDone(bool result)
    {
        StartCoroutine(CreateShowRoutineDebug());
    }

    private void ForwardProgressAlt(float progress)
    {
        UpdateReceivedPercentage(progress);
    }
    private void UpdateReceivedPercentage(float progress)
    {
        // The cast truncates toward zero, e.g. a progress of 0.5 gives 597.
        int kaid_int = (int)(progress * 1194);
        m_DLPercentage.text = string.Format("menu_prebox_recieved_title", kaid_int);

        m_DLGauge.SetAmountThird(progress);
    }

    private void UpdateDownloadPercentageSimple(float progress)
    {
        // Truncates, so a progress of 0.376 shows "37%", and 0.999 still shows "99%" until
        // progress reaches 1.
        int kaid_int = (int)(progress * 100);
        m_DLPercentage.text = kaid_int + "%";

        // The gauge receives the raw 0..1 value, not the truncated percentage.
        m_DLGauge.Amount = progress;
    }

    private void UpdateDownloadPercentage(float progress)
    {
        int kaid_int = (int)(progress * 1245);
        m_DLPercentage.text = string.Format("event/raid/background_01", kaid_int);

        m_DLGauge.SetAmountThird(progress);
    }

    private void UpdateBattleWaveProgress(float progress)
    {
        int kaid_int = (int)(progress * 1601);
        m_DLPercentage.text = string.Format("battle_bossappear_wave_", kaid_int);

        m_DLGauge.SetAmountSeventh(progress);
    }

    /// <summary>
    /// The progress callback that StartDL passes to both download paths; it uses the plain percent
    /// display.
    /// </summary>
    private void ReportDownloadProgress(float progress)
    {
        UpdateDownloadPercentageSimple(progress);
    }

    private void ForwardProgress(float progress)
    {
        UpdateDownloadPercentageSimple(progress);
    }

    #endregion Event Function

    #region DownloadOnly

    /// <summary>
    /// The overload that takes a ScreenData; it passes the request into DownloadSequence instead of
    /// null.
    /// </summary>
    public YieldInstruction Init(ScreenData dl_index, System.Action finished_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutineB(dl_index, finished_proc, agree_proc, dl_mode));
    }

    /// <summary>
    /// StartRequestDownload and DownloadWithRequestDefault go through CreateDownloadRoutineD, and
    /// the other two go through B or the plain factory; all of them reach DownloadSequence with the
    /// same arguments.
    /// </summary>
    public YieldInstruction StartRequestDownload(ScreenData dl_index, System.Action link_complete_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutineD(dl_index, link_complete_proc, agree_proc, dl_mode));
    }

    public YieldInstruction DownloadWithRequestDefault(ScreenData dl_index, System.Action link_complete_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutineD(dl_index, link_complete_proc, agree_proc, dl_mode));
    }

    public YieldInstruction StartRequestDownloadWithCallbacks(ScreenData dl_index, System.Action link_complete_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutineB(dl_index, link_complete_proc, agree_proc, dl_mode));
    }

    public YieldInstruction DownloadWithRequest(ScreenData dl_index, System.Action link_complete_proc, System.Action agree_proc = null, DownloadCategory dl_mode = DownloadCategory.Random)
    {
        return StartCoroutine(CreateDownloadRoutine(dl_index, link_complete_proc, agree_proc, dl_mode));
    }

    /// <summary>
    /// The download factories reorder their arguments into DownloadSequence's order: callback,
    /// ScreenData, category, then agree callback. Nothing runs until StartCoroutine steps the
    /// enumerator.
    /// </summary>
    private IEnumerator CreateDownloadRoutineC(ScreenData dl_index, System.Action finished_proc, System.Action agree_proc, DownloadCategory dl_mode)
    {
        return DownloadSequence(finished_proc, dl_index, dl_mode, agree_proc);
    }

    /// <summary>
    /// Each paging factory returns a new LoadingTextRoutine enumerator; StartDL starts the one from
    /// CreatePagingRoutineE.
    /// </summary>
    private IEnumerator CreatePagingRoutine()
    {
        return LoadingTextRoutine();
    }

    private IEnumerator CreateDownloadRoutineD(ScreenData dl_index, System.Action link_complete_proc, System.Action agree_proc, DownloadCategory dl_mode)
    {
        return DownloadSequence(link_complete_proc, dl_index, dl_mode, agree_proc);
    }

    private IEnumerator CreateDownloadRoutine(ScreenData dl_index, System.Action link_complete_proc, System.Action agree_proc, DownloadCategory dl_mode)
    {
        return DownloadSequence(link_complete_proc, dl_index, dl_mode, agree_proc);
    }

    private IEnumerator CreateDownloadRoutineB(ScreenData dl_index, System.Action link_complete_proc, System.Action agree_proc, DownloadCategory dl_mode)
    {
        return DownloadSequence(link_complete_proc, dl_index, dl_mode, agree_proc);
    }

    private IEnumerator CreatePagingRoutineC()
    {
        return LoadingTextRoutine();
    }

    private IEnumerator CreatePagingRoutineB()
    {
        return LoadingTextRoutine();
    }

    private IEnumerator CreatePagingRoutineD()
    {
        return LoadingTextRoutine();
    }

    private IEnumerator CreatePagingRoutineE()
    {
        return LoadingTextRoutine();
    }

    /// <summary>
    /// Each call builds a new DownloadProgressRoutine owned by this menu, so two started routines
    /// do not share iteration state.
    /// </summary>
    private IEnumerator CreateResetRoutine()
    {
        return new DownloadProgressRoutine { Owner = this };
    }

    private IEnumerator CreateResetRoutineE()
    {
        return new DownloadProgressRoutine { Owner = this };
    }

    private IEnumerator CreateResetRoutineF()
    {
        return new DownloadProgressRoutine { Owner = this };
    }

    /// <summary>
    /// Each show factory returns a new ReloadAllDataRoutine enumerator for the StartShowRoutine
    /// handlers to start.
    /// </summary>
    private IEnumerator CreateShowRoutine()
    {
        return ReloadAllDataRoutine();
    }

    private IEnumerator CreateShowRoutineAlt()
    {
        return ReloadAllDataRoutine();
    }

    private IEnumerator CreateShowRoutineDebug()
    {
        return ReloadAllDataRoutine();
    }

    #endregion DownloadOnly
}
