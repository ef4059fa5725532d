/*
 * Runs the gacha result presentation. Init sets up the screen and starts an initialisation
 * enumerator. StartResultSequence then picks single or multi mode from the number of drawn ids.
 * Taps go through OnAnimationSkip: the first tap sets the animator's start flag and runs
 * animationCoroutine, and later taps either fade to the idle result state or step to the next
 * multi result. resultState and isFadingOut decide which of these a tap does. Every exit path ends
 * in EndResultAndExit, which stops sound and all three coroutine handles, packs the results into a
 * load context and fades to the result menu.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ガチャ結果アニメーションを管理する.
/// </summary>
public partial class GachaResultAnimation : BaseMenu
{
    /// <summary>
    /// Full-path hashes, so they include the "Base Layer." prefix. They are compared with
    /// AnimatorStateInfo.fullPathHash in CheckCurrentAnim and passed to Animator.Play.
    /// </summary>
    private static readonly int IdleResultStateHash = Animator.StringToHash("Base Layer.Idle_Result");
    private static readonly int ResultStateHash2 = Animator.StringToHash("Base Layer.10Ren_Result");
    private static readonly int TenRenTransitionStateHash = Animator.StringToHash("Base Layer.10Ren_Trantision");
    private static readonly int ResultStateHash = Animator.StringToHash("Base Layer.Result");
    /// <summary>
    /// Rarity labels returned by GetBgmType.
    /// </summary>
    private static readonly string UltraRarity = "ultra";
    private static readonly string SuperRareRarity = "srare";
    private static readonly string RareRarity = "rare";
    private static readonly string NormalRarity = "normal";
    /// <summary>
    /// Animator trigger names. AdvanceMultiResult passes multi to MultiNext when leaving the first
    /// result and multi_next for every later step.
    /// </summary>
    private static readonly string MultiTrigger = "multi";
    private static readonly string MultiNextTrigger = "multi_next";
    private static readonly string MultiStartTrigger = "multi_start";
    /// <summary>
    /// Animator bool that OnAnimationSkip sets true on the first tap in both modes.
    /// </summary>
    private static readonly string StartBoolParam = "start";
    private static readonly string UltraWipeStartTrigger = "ultra_wipe_start";

    /// <summary>
    /// Starts at END. SetLatestGachaInfo and MultiNext switch it to PLAYING. A tap during PLAYING
    /// fades to the idle result, and a tap during END advances or exits.
    /// </summary>
    private AnimationPhase resultState = AnimationPhase.END;

    private BattleMode displayMode;
    /// <summary>
    /// Card ids of this draw. A count above one selects multi mode, and the multi index walks
    /// through this list.
    /// </summary>
    private System.Collections.Generic.List<uint> gachaIds = new System.Collections.Generic.List<uint>();
    /// <summary>
    /// Asset ids handed to SpriteLoader.ReleaseAsset when the menu exits.
    /// </summary>
    private System.Collections.Generic.List<ulong> pendingItemIds = new System.Collections.Generic.List<ulong>();

    /// <summary>
    /// Holds NoUnionIndex (-1) when nothing is selected. Only a different value is forwarded to the
    /// result menu.
    /// </summary>
    private int unionSelectIndex = -1;
    private System.Collections.Generic.List<uint> rewardIds = new System.Collections.Generic.List<uint>();

    [SerializeField]  Animator m_GachaResultAnimator;
    [SerializeField]  Text m_BushoVoiceTextLbl;
    [SerializeField]  Image m_BushoStandMaskImg;
    [SerializeField]  Image m_BushoStandImge;
    [SerializeField]  Image m_BushoStandBlurBaseImg;
    [SerializeField]  RawImage m_BushoStandBlurRawImg1;
    [SerializeField]  RawImage m_BushoStandBlurRawImg2;
    [SerializeField]  RawImage m_BushoStandBlurRawImg3;
    [SerializeField]  UtilObjectMove m_FadeObject;
    [SerializeField]  GameObject[] m_RareIcons;
    [SerializeField]  Image m_BushoNameImg;
    [SerializeField]  Image m_BushoCrestImg;
    [SerializeField]  Image m_BushoCrestBlurImg;

    [SerializeField] UnityUIAtlas m_GachaCrestAtlas;
 
    private PopupDataModel gachaResults;
    private GachaInfo gachaListParam;
    
    private Sprite[] kamonSprites;
    private Sprite[] kamonBlurSprites;
    
    /// <summary>
    /// The handles are kept so StopCoroutine can stop them later. MultiNext restarts
    /// currentCoroutine, and EndResultAndExit stops all three.
    /// </summary>
    private System.Collections.IEnumerator currentCoroutine;
    private System.Collections.IEnumerator animationCoroutine;
    private System.Collections.IEnumerator skipCoroutine;

    bool isInitialized;
    /// <summary>
    /// Index of the multi result being shown. AdvanceMultiResult increments it, and it is passed to
    /// EnableAnimSkip.
    /// </summary>
    int multiIndex;
    /// <summary>
    /// Makes OnGachaSkip act only once.
    /// </summary>
    bool isGachaSkipped;
    /// <summary>
    /// Once set during PLAYING, further fade requests return at once, so the fade is not started
    /// twice.
    /// </summary>
    bool isFadingOut;
    /// <summary>
    /// Set by SetLatestGachaInfo. OnGachaSkip is ignored until then.
    /// </summary>
    bool isResultReady;
    int currentAnimState;
    int currentStateHash;
    RenderTexture[] blurTextures;
    
    private const string KamonImageFormat = "kamon_{0}";
    private const string KamonBlurImageFormat = "kamon_blur_{0}"; 

    private const int InitialSlotIndex = 1;
    private const int ReferenceHeight = 1334;
    private const int ReferenceWidth = 750;
    private const string ElnotecVideoFormat = "ElnotecMV_{0}";
    private const int NoUnionIndex = -1;
    private const float FadeDuration = 0.5f;
    private const float SkipFadeDuration = 0.5f;
    private const string DefaultSuffix = "00";
    private string currentVoiceId;
    private float animDelay;
    private bool isSkipRequested;

    /// <summary>
    /// Two or more ids start multi mode at index 0 through a FinishState routine. One id, or an
    /// empty list, takes the single path. The handle goes into currentCoroutine so it can be
    /// stopped later.
    /// </summary>
    private void StartResultSequence()
    {
        if (gachaIds.Count > 1)
        {
            displayMode = BattleMode.Multi;
            currentCoroutine = EnableAnimSkip(0);
            StartCoroutine(currentCoroutine);
        }
        else
        {
            displayMode = BattleMode.Single;
            currentCoroutine = CreateSingleResultCoroutine();
            StartCoroutine(currentCoroutine);
        }
    }

    /// <summary>
    /// While PLAYING, the first call stops sound and the animation and skip coroutines, covers the
    /// screen, jumps the animator to the idle result and uncovers it. Calls made during the fade
    /// return early. At END the call exits the menu, and in any other phase it does nothing.
    /// </summary>
    private void FadeOutAndEnd()
    {
        if (resultState == AnimationPhase.PLAYING)
        {
            if (isFadingOut)
            {
                return;
            }
            isFadingOut = true;
            //再生中の音声を止める
            SoundManager.StopAllSE(false, 3f);
            SoundManager.StopAllVoice();

            //現在の再生中のコルーチン停止
            if (animationCoroutine != null)
            {
                StopCoroutine(animationCoroutine);
            }
            if (skipCoroutine != null)
            {
                StopCoroutine(skipCoroutine);
            }

            //タッチをロック
            ScreenManager.FNOHEOJKIOF = true;

            //フェードインでアニメーションをうしろに飛ばす
            m_FadeObject.FadeIn(0.5f, () =>
            {
                //後ろの状態に飛ばす
                m_GachaResultAnimator.Play(IdleResultStateHash);
                currentAnimState = IdleResultStateHash;
                m_FadeObject.FadeOut(0.5f, () =>
                {
                    // Cleared only in the fade-out callback, so the flag stays set through both
                    // 0.5 second fades.
                    ScreenManager.FNOHEOJKIOF = false;
                });
            });
        }
        else if (resultState == AnimationPhase.END)
        {
            EndResultAndExit();
        }
    }

    /// <summary>
    /// Returns an enumerator object that carries the init arguments and this component. Nothing
    /// runs until it is iterated, which Init does through StartCoroutine.
    /// </summary>
    public System.Collections.IEnumerator InitCoroutine(System.Collections.Generic.Dictionary<string, object> GachaEmblems = null)
    {
        GachaResultAnimation.AnimationSequenceEnumerator sequence = new GachaResultAnimation.AnimationSequenceEnumerator();
        sequence.Arguments = GachaEmblems;
        sequence.Owner = this;
        return sequence;
    }

    /// <summary>
    /// True only when layer 0's current state matches ID and the time test for type passes. Type 0
    /// needs normalizedTime below 1 and type 1 needs 1 or more. For example, at 0.4 type 0 is true
    /// and type 1 is false. Any other type, or a null animator, gives false.
    /// </summary>
    bool CheckCurrentAnim(int ID, int type = 0)
    {
        if (m_GachaResultAnimator != null)
        {
            AnimatorStateInfo info = m_GachaResultAnimator.GetCurrentAnimatorStateInfo(0);
            if (info.fullPathHash == ID)
            {
                if (type == 0)
                {
                    //end未満
                    if (info.normalizedTime < 1)
                    {
                        return true;
                    }
                }
                else if (type == 1)
                {
                    //end以上
                    if (info.normalizedTime >= 1)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public void OnAnimationSkip()
    {
        switch (displayMode)
        {
            case BattleMode.Single:
                if(!isSkipRequested)
                {//前半アニメ
                    isSkipRequested = true;
                    m_GachaResultAnimator.SetBool(StartBoolParam, true);
                    
                    // Starts whatever animationCoroutine holds at this moment, which
                    // SetLatestGachaInfo or StartDelayedFade assigned earlier.
                    StartCoroutine(animationCoroutine);
                }
                else
                {//後半アニメ
                    FadeOutAndEnd();
                }
                break;

            case BattleMode.Multi:
                if(!isSkipRequested)
                {
                    isSkipRequested = true;
                    m_GachaResultAnimator.SetBool(StartBoolParam, true);
                    
                    StartCoroutine(animationCoroutine);
                }
                else
                {
                    // In multi mode a later tap steps through the results instead of fading out.
                    AdvanceMultiResult();
                }
                break;


            default:
                break;
        }
    }

    private void StartDelayedFade()
    {
        // Starts the idle routine and then records the 10Ren result hash and a 0.5 second delay
        // for later steps to read.
        animationCoroutine = CreateIdleCoroutine();
        StartCoroutine(animationCoroutine);
        currentStateHash = ResultStateHash2;
        animDelay = 0.5f;
    }

    private void SetStandingVoice(CardMaster card)
    {
        // A null message leaves both the label and the voice id unchanged. A non-null message with
        // empty text still updates the voice id.
        CharaMessage message = UserSession.HKINJFEEMIK(card.CharaId, 1);
        if (message != null)
        {
            if (!string.IsNullOrEmpty(message.Message))
            {
                m_BushoVoiceTextLbl.text = message.Message;
            }
            currentVoiceId = message.VoiceFileName;
        }
    }

    /// <summary>
    /// Appends the rarity of each card found in the master table to the caller's list, and the
    /// chara entry to rewardIds. Ids with no card are skipped, so the list can be shorter than
    /// gachaIds. Neither list is cleared, so a second call adds duplicates.
    /// </summary>
    private System.Collections.Generic.List<int> KamonResIdInit(System.Collections.Generic.List<int> visibleRareEnumList)
    {
        for (int i = 0; i < gachaIds.Count; i++)
        {
            CardMaster card = MasterTable<CardMaster>.Lookup(gachaIds[i].ToString());
            if (card != null)
            {
                visibleRareEnumList.Add(card.Rarity);
                CharaMaster chara = MasterTable<CharaMaster>.Lookup(card.CharaId.ToString());
                if (chara != null)
                {
                    rewardIds.Add(chara.JLHDKGIMEGA);
                }
            }
        }
        return visibleRareEnumList;
    }

    private void MultiNext(string next_anim)
    {
        // Marks PLAYING before anything else, so a tap during the new result fades out instead of
        // advancing again.
        resultState = AnimationPhase.PLAYING;
        if (animationCoroutine != null)
        {
            StopCoroutine(animationCoroutine);
        }
        if (skipCoroutine != null)
        {
            StopCoroutine(skipCoroutine);
        }
        SoundManager.StopAllSE(false, 3f);
        m_GachaResultAnimator.SetTrigger(next_anim);

        // The old routine is stopped before its handle is replaced, so only one FinishState runs,
        // built for the current multiIndex.
        if (currentCoroutine != null)
        {
            StopCoroutine(currentCoroutine);
        }
        currentCoroutine = EnableAnimSkip(multiIndex);
        StartCoroutine(currentCoroutine);
    }

    private System.Collections.IEnumerator LoadBushoStand(int index, uint cardId)
    {
        return SetupBushoStand(index, cardId);
    }

    private void SetLatestGachaInfo(bool isUltra)
    {
        // Clears the flag, marks the result playing and ready for OnGachaSkip, and switches from
        // BGM to a jingle.
        ScreenManager.FNOHEOJKIOF = false;
        resultState = AnimationPhase.PLAYING;
        isResultReady = true;
        SoundManager.StopBGM(false);
        SoundManager.PlayJingle(1u);
        // An ultra result builds the intro routine with 5, anything else with 1. The routine is
        // stored here, not started; OnAnimationSkip starts it.
        if (isUltra)
        {
            animationCoroutine = CreateIntroRoutineHidden(5);
        }
        else
        {
            animationCoroutine = CreateIntroRoutineHidden(1);
        }
        SoundManager.PlaySE(1009u, false);
    }

    private void ExitWithGachaResults()
    {
        // Adds only the entries that are set, so the result menu can receive any subset of these
        // three keys.
        GachaResultAnimation.MenuLoadContext loadContext = new GachaResultAnimation.MenuLoadContext();
        loadContext.LoadParameters = new System.Collections.Generic.Dictionary<string, object>();
        if (gachaResults != null)
        {
            loadContext.LoadParameters.Add("gachaResultList", gachaResults);
        }
        if (gachaListParam != null)
        {
            loadContext.LoadParameters.Add("gachaListParam", gachaListParam);
        }
        if (unionSelectIndex != NoUnionIndex)
        {
            loadContext.LoadParameters.Add("unionSelectIndex", unionSelectIndex);
        }

        SoundManager.PlaySE(1020u, false);

        //結果画面ロード
        ScreenManager.FadeOut(loadContext.LoadGachaResultMenu);
    }

    public override void Init(System.Collections.Generic.Dictionary<string, object>  GachaEmblems)
    {
        // Runs base init first, then hides the header and footer, then starts the initialisation
        // enumerator.
        base.Init(GachaEmblems);
        ShowShipSkinUi();
        base.StartCoroutine(InitCoroutine(GachaEmblems));
    }

    private System.Collections.IEnumerator CreateSingleResultCoroutine()
    {
        GachaResultAnimation.NextState routine = new GachaResultAnimation.NextState();
        routine.owner = this;
        return routine;
    }

    private System.Collections.IEnumerator LoadBushoImage(int index)
    {
        return InitTextures(index);
    }

    public void OnGachaSkip()
    {
        // Ignored before SetLatestGachaInfo has run and after the first successful call.
        if (!isResultReady)
        {
            return;
        }
        if (isGachaSkipped)
        {
            return;
        }
        isGachaSkipped = true;
        SoundManager.PlaySE(2u, false);
        EndResultAndExit();
    }

    private void ReleasePendingItems()
    {
        for (int i = 0; i < pendingItemIds.Count; i++)
        {
            // Called from OnExit.
            SpriteLoader.ReleaseAsset(pendingItemIds[i]);
        }
    }

    /// <summary>
    /// 連射
    /// </summary>
    private void AdvanceMultiResult()
    {
        // At index 0 during PLAYING this repeats FadeOutAndEnd's fade to the idle result. At index
        // 0 during END it moves to index 1 with the multi trigger. Past index 0 only END steps
        // forward, with multi_next, and taps during PLAYING do nothing. For example, with 3 ids, a
        // tap at index 2 during END raises the index to 3, which is not below 3, so the menu
        // exits.
        if (multiIndex == 0)
        {
            if (resultState == AnimationPhase.PLAYING)
            {
                if (isFadingOut)
                {
                    return;
                }
                isFadingOut = true;
                //再生中の音声を止める
                SoundManager.StopAllSE(false, 3f);
                SoundManager.StopAllVoice();

                if (animationCoroutine != null)
                {
                    StopCoroutine(animationCoroutine);
                }
                if (skipCoroutine != null)
                {
                    StopCoroutine(skipCoroutine);
                }
                
                ScreenManager.FNOHEOJKIOF = true;

                //フェードインでアニメーションをうしろに飛ばす
                m_FadeObject.FadeIn(0.5f, delegate()
                {
                    m_GachaResultAnimator.Play(IdleResultStateHash);
                    // Records the jump so later checks see the idle result state.
                    currentStateHash = IdleResultStateHash;

                    m_FadeObject.FadeOut(0.5f, delegate()
                    {
                        ScreenManager.FNOHEOJKIOF = false;
                    });
                });
            }
            else if (resultState == AnimationPhase.END)
            {
                multiIndex++;
                if (multiIndex < gachaIds.Count)
                {
                    MultiNext(MultiTrigger);
                }
            }
        }
        else if (resultState == AnimationPhase.END)
        {
            multiIndex++;
            if (multiIndex < gachaIds.Count)
            {
                MultiNext(MultiNextTrigger);
            }
            else
            {
                EndResultAndExit();
            }
        }
    }

    private void EndResultAndExit()
    {
        // Sets the flag and silences sound. It then stops currentCoroutine, animationCoroutine and
        // skipCoroutine before handing over to ExitWithGachaResults. FadeOutAndEnd,
        // AdvanceMultiResult and OnGachaSkip all end here.
        ScreenManager.FNOHEOJKIOF = true;
        SoundManager.StopAllSE(false, 3f);
        SoundManager.StopAllVoice();

        if (currentCoroutine != null)
        {
            StopCoroutine(currentCoroutine);
        }
        if (animationCoroutine != null)
        {
            StopCoroutine(animationCoroutine);
        }
        if (skipCoroutine != null)
        {
            StopCoroutine(skipCoroutine);
        }
        ExitWithGachaResults();
    }

    private System.Collections.IEnumerator CreateIdleCoroutine()
    {
        return Sound1();
    }

    public override void OnExit()
    {
        // Restores the default buttons and footer hidden by ShowShipSkinUi, then releases the
        // pending assets.
        base.OnExit();
        CommonUI.SetDefaultButtonLayout();
        CommonUI.ShowFooter();
        ReleasePendingItems();
    }

    /// <summary>
    /// Maps 5 to "ultra", 4 to "srare" and 3 to "rare". Every other value, including 1, 2 and 0,
    /// maps to "normal". For example, rarity 4 returns "srare".
    /// </summary>
    private string GetBgmType(int rarity)
    {
        string bgmType = string.Empty;
        switch (rarity)
        {
            case 5:
                bgmType = UltraRarity;
                break;
            case 3:
                bgmType = RareRarity;
                break;
            case 4:
                bgmType = SuperRareRarity;
                break;
            case 1:
            case 2:
                bgmType = NormalRarity;
                break;
            default:
                bgmType = NormalRarity;
                break;
        }
        return bgmType;
    }

    private System.Collections.IEnumerator EnableAnimSkip(int currentIndex)
    {
        // Builds the FinishState routine for one multi index. The caller must start it and keep
        // its handle.
        GachaResultAnimation.FinishState routine = new GachaResultAnimation.FinishState();
        routine.Index = currentIndex;
        routine.Owner = this;
        return routine;
    }

    private void ShowShipSkinUi()
    {
        // Shows the skin-ship page and hides the header and footer. OnExit undoes this layout.
        CommonUI.Show(CommonUI.PageKind.SkinShip);
        CommonUI.HideHeader();
        CommonUI.HideFooter();
    }

    private System.Collections.IEnumerator CreateEndCoroutine()
    {
        return Sound2();
    }
}
