public partial class UnionBattleMainMenu : BaseMenu
{
    private sealed partial class UnionBattleMenuCoroutine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        public bool MoveNext8()
        {
            // State is read as unsigned, so every negative value fails the range check below along
            // with anything above 3. For example, the finished marker -1 becomes 4294967295. Only
            // 0 to 3 are valid resume points.
            uint a = (uint)State;
            // The machine is marked finished before any work. A pass that returns without storing
            // a new resume state leaves it at -1, and the next call stops at once.
            State = -1;
            if (a > 3u)
            {
                return false;
            }

            // Only a fresh start with menu data builds the event data set. State 0 without
            // RawMenuData skips every branch and goes straight to the BGM, common UI and fade-in
            // steps at the end.
            if (a == 0u && RawMenuData != null)
            {
                Owner.m_UnionBattleMenuData = new EventDataSet(RawMenuData);
                if (Owner.m_UnionBattleMenuData != null)
                {
                    // Order matters here. A nonzero StoryId wins over every other branch: it plays
                    // the story and ends the pass without loading visuals or starting the fade-in.
                    if (Owner.m_UnionBattleMenuData.StoryId != 0u)
                    {
                        Owner.OPAndEDStoryPlay(Owner.m_UnionBattleMenuData.StoryId);
                        return false;
                    }

                    if (Owner.IsForeverAndCheating() || Owner.IsThanksAndResentment())
                    {
                        // An empty script list does not end the pass. The code falls through to
                        // the finish check and then to the normal menu build.
                        if (Owner.m_UnionBattleMenuData.ScriptLines.Count != 0)
                        {
                            Owner.EventADVPlaying(Owner.m_UnionBattleMenuData.ScriptLines, Owner.m_UnionBattleMenuData.Status, Owner.EventInfoData.MCGMEPNPPKB(), Owner.EventUserData.GetPhaseKind());
                            return false;
                        }
                    }

                    if (Owner.IsForeverAndCheatingFinish())
                    {
                        // The args object holds the scene parameters and supplies the method
                        // handed to ScreenManager when the screen is not in the Office state.
                        UnionBattleMainMenu.UnionBattleMenuCoroutine.ConfirmMenuArgs confirmArgs = new UnionBattleMainMenu.UnionBattleMenuCoroutine.ConfirmMenuArgs();
                        confirmArgs.Coroutine = this;
                        confirmArgs.SceneParams = new System.Collections.Generic.Dictionary<string, object>();
                        confirmArgs.SceneParams["mainChara"] = Owner.EventInfoData.GGFPHFAAIHL();
                        confirmArgs.SceneParams["max_limit_break_num"] = 0;
                        ScreenManager.AGAOHOGBGHB(true);
                        // From the Office screen the finish scene loads directly with the
                        // parameters. From any other screen, the args' method goes to
                        // ScreenManager instead. In both cases State stays -1, so this machine
                        // ends here.
                        if (ScreenManager.AOAHKIIOLAE() == ScreenManager.ScreenState.Office)
                        {
                            UnitySceneManager.LoadMenu(SceneId.EventFinish, confirmArgs.SceneParams, true);
                        }
                        else
                        {
                            ScreenManager.NDKNKEFJJPH(confirmArgs.LoadMenuCodeMinus50);
                        }

                        return false;
                    }

                    Owner.m_EventPeriodLbl.text = Owner.EventInfoData.LJHILGANGKP();
                    // A new key list is made for each pass before the key visual load starts.
                    Owner.m_ResourceKeyList = new System.Collections.Generic.List<ulong>();
                    // The load runs as a coroutine on Owner. Its handle is kept in
                    // CoroutineHandle, which Current returns.
                    CoroutineHandle = Owner.StartCoroutine(SpriteLoader.OKEOICOJANL(Owner.EventInfoData.DOFCPMHBHMJ(), OnKeyVisualLoadedWithFade));
                    // When IsSynchronous is set (by Dispose or SetDisposed), no resume state is
                    // stored. State then stays -1, and a later call returns false instead of
                    // continuing.
                    if (!IsSynchronous)
                    {
                        State = 1;
                    }

                    return false;
                }
            }

            if (a != 0u)
            {
                // If the event has not started, state 1 skips the banner load and falls through to
                // the same union UI build as state 2.
                if (a == 1u && Owner.IsEventStart())
                {
                    // The banner goes through BJMEPCBGKEA with OnBannerLoadedAnimated as its
                    // callback. Resuming at state 2 then builds the union UI.
                    CoroutineHandle = Owner.StartCoroutine(SpriteLoader.BJMEPCBGKEA(Owner.EventInfoData.OMGAHJINAEA(), OnBannerLoadedAnimated));
                    if (!IsSynchronous)
                    {
                        State = 2;
                    }

                    return false;
                }

                // The default of true matters for state 3. That state resumes after the reward
                // icon load and goes straight to the ranking list, without rebuilding the union
                // block or checking the selection again.
                bool unionSelected = true;
                if (a != 3u)
                {
                    Owner.ChangeUnionSelectedUI();
                    unionSelected = Owner.IsUnionSelected();
                    // If the union is not selected, the event UI is skipped here, and below only
                    // the tutorial check runs before the final steps.
                    if (unionSelected)
                    {
                        Owner.EventPeriodTypeUIChange();
                        if (Owner.IsJoinEvent())
                        {
                            // The badges, crest and labels fill in only when IsJoinEvent is true.
                            Owner.m_UnionRankingRewardReceiveBadge.SetActive(Owner.EventUnionData.IHOENCGLIEF);
                            Owner.m_RewardListReceiveBadge.SetActive(Owner.EventUserData.GetUserRewardBadge());
                            // The union row is looked up by the string form of ILKHGEICCBI().
                            // Without a row, the crest and both union labels keep their previous
                            // content.
                            CrestData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.ILKHGEICCBI().ToString());
                            if (CrestData != null)
                            {
                                ImageHelper.SetAtlasSprite(Owner.m_CrestImg, UserSession.FNGOGCNNHOL(Owner.m_CrestAtlas, Owner.EventUnionData.ABPDKBBMEBN), true);
                                Owner.m_CrestImg.color = UserSession.EJIKAGJLFBC(Owner.EventUnionData.GBBPDMADMHP());
                                Owner.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.BOOGJHIJJEL, "friendUserID"), CrestData.ReadNameKey());
                                Owner.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), Owner.EventUnionData.LEJGIBKCAPB());
                            }

                            // Only BEFORE and AFTER set the period label. Any other phase leaves
                            // it as it was.
                            switch (Owner.EventUserData.GetEditionType())
                            {
                                case ProfileData.TimingPhase.BEFORE:
                                Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.AEPFMLENHOB, "file_name");
                                break;
                                case ProfileData.TimingPhase.AFTER:
                                Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.APLJPCCFGMF, "00");
                                break;
                            }

                            Owner.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), Owner.EventUserData.GetPointLabel());
                            Owner.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), Owner.EventUserData.GetRewardText());
                            // A nonzero present value means there is a next reward to show. Its
                            // icon loads asynchronously, so this pass stops here and resumes at
                            // state 3.
                            if (Owner.EventUserData.GetPresentValue() != 0)
                            {
                                RewardHandler = new UnionBattleMainMenu.UnionBattleMenuCoroutine.RewardClosure();
                                RewardHandler.Coroutine = this;
                                // The template is hidden before cloning, and Unity's Instantiate
                                // copies the active flag, so the clone under m_RewardParentTra
                                // starts inactive too. Passing true keeps its world position.
                                Owner.m_RewardItemPrefab.gameObject.SetActive(false);
                                RewardHandler.RewardView = UnityEngine.Object.Instantiate<RewardItem>(Owner.m_RewardItemPrefab, Owner.m_RewardParentTra, true);
                                // The reward category, amount and closure callback go to
                                // LoadItemsByCount. Its handle becomes CoroutineHandle, and state
                                // 3 picks up after it.
                                CoroutineHandle = UserSession.LoadItemsByCount((BuildConfig.ItemCategory)Owner.EventUserData.GetPresentTypeValue(), Owner.EventUserData.GetPresentAmount(), RewardHandler.InitRewardByTypeTwo);
                                if (!IsSynchronous)
                                {
                                    State = 3;
                                }

                                return false;
                            }

                            // With no reward, the template stays hidden and the pass goes on into
                            // the ranking list.
                            Owner.m_RewardItemPrefab.gameObject.SetActive(false);
                        }
                    }
                }

                if (unionSelected)
                {
                    // An empty list shows the waiting text and leaves any rows from an earlier
                    // build in place.
                    if (Owner.EventUnionData.BMHBNPAEKOI().Count == 0)
                    {
                        Owner.m_UnionRankingWaitingTextObj.SetActive(true);
                    }
                    else
                    {
                        Owner.m_UnionRankingWaitingTextObj.SetActive(false);
                        // Every old row is removed. Destroy is deferred to the end of the frame,
                        // so childCount does not shrink while the loop runs.
                        if (Owner.m_UnionRankingItemRootTra.childCount != 0)
                        {
                            for (int i = 0; i < Owner.m_UnionRankingItemRootTra.childCount; i++)
                            {
                                UnityEngine.Object.Destroy(Owner.m_UnionRankingItemRootTra.GetChild(i).gameObject);
                            }
                        }

                        // The pool is created with ODNLCKLDNLP's count. The loop also reads index
                        // j from LAPLFJHFJAL() and BMHBNPAEKOI(), so each of those lists needs an
                        // entry for every pool index.
                        ItemPool<UnionBattleRankingItem> rankingPool = new ItemPool<UnionBattleRankingItem>(Owner.m_UnionRankingItemPrefab, Owner.EventUnionData.ODNLCKLDNLP.Count, Owner.m_UnionRankingItemRootTra, true);
                        for (int j = 0; j < rankingPool.Count; j++)
                        {
                            UnionData unionData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.LAPLFJHFJAL()[j].FMHHHCFBIBC().ToString());
                            // If a ranking entry's union id has no UnionData row, that pooled item
                            // is left uninitialized.
                            if (unionData != null)
                            {
                                rankingPool[j].Init(Owner.EventUnionData.ODNLCKLDNLP[j].Rank, unionData.ReadNameFull(), Owner.EventUnionData.BMHBNPAEKOI()[j].ABEANANEJNF());
                            }
                        }
                    }

                    Owner.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.DHGCBEJMMNC, "user_card_id"), Owner.EventUserData.GetRankTextValue());
                    // The battle button has three looks. Started with the event flag set gives
                    // switch 4 plus the blink. Started without the flag gives switch 1. Not
                    // started goes through EFBFMNDHAJE(1).
                    if (Owner.IsEventStart())
                    {
                        if (Owner.EventUserData.GetEventFlagValue())
                        {
                            Owner.m_EventBattleBtnMultiSwitch.Switch(4);
                            Owner.m_ImgBlink.DNBFIEEIOAM();
                        }
                        else
                        {
                            Owner.m_EventBattleBtnMultiSwitch.Switch(1);
                        }
                    }
                    else
                    {
                        Owner.m_EventBattleBtnMultiSwitch.EFBFMNDHAJE(1);
                    }
                }
                else if (!TutorialManager.IsTutorialDone(TutorialManager.ProgressStepInfo.UnionBattle))
                {
                    // tutorialCallback is a static field shared with MoveNextLegacy. Whichever
                    // method fills it first decides the delegate that every later instance passes.
                    if (UnionBattleMainMenu.UnionBattleMenuCoroutine.tutorialCallback == null)
                    {
                        UnionBattleMainMenu.UnionBattleMenuCoroutine.tutorialCallback = LockBackKey2;
                    }

                    TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, UnionBattleMainMenu.UnionBattleMenuCoroutine.tutorialCallback);
                }
            }

            // These final steps run after the UI build and on a state-0 pass without menu data.
            // The early returns for story, script, finish and each load skip them.
            SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
            Owner.CommonUIInitialize();
            // fadeInCallback is cached statically like tutorialCallback. ShowScreenOverlay is used
            // only if MoveNextLegacy has not filled the field first.
            if (UnionBattleMainMenu.UnionBattleMenuCoroutine.fadeInCallback == null)
            {
                UnionBattleMainMenu.UnionBattleMenuCoroutine.fadeInCallback = ShowScreenOverlay;
            }

            ScreenManager.FadeIn(UnionBattleMainMenu.UnionBattleMenuCoroutine.fadeInCallback);
            return false;
        }

        /// <summary>
        /// MoveNext8 caches this as tutorialCallback and hands it to SeccondTutorialRun. It passes
        /// true to BackKeyEventLock.
        /// </summary>
        private static void LockBackKey2()
        {
            InputManager.BackKeyEventLock(true);
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            IsSynchronous = true;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object Current()
        {
            return CoroutineHandle;
        }

        private static void UnlockBackKey()
        {
            // Passes false to BackKeyEventLock, the reverse of the lock helpers.
            InputManager.BackKeyEventLock(false);
        }

        public void ResetState()
        {
            IsSynchronous = false;
            State = -1;
        }

        internal void OnKeyVisualLoaded(ulong resourceKey, ResourceHandle handle, UnityEngine.Sprite sprite)
        {
            ImageHelper.SetAtlasSprite(Owner.m_KeyVisualImg, sprite, false);
            Owner.m_ResourceKeyList.Add(resourceKey);
        }

        private static void EnableScreenOverlay()
        {
            ScreenManager.AAGADFMMIJK(true);
        }

        public void Reset76()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// No setup is done here. Owner, State and RawMenuData must be assigned before the first
        /// MoveNext call, because the state-0 step reads them.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public UnionBattleMenuCoroutine()
        {
        }

        private static void LockBackKeyAlt()
        {
            InputManager.BackKeyEventLock(true);
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object Current2()
        {
            return CoroutineHandle;
        }

        /// <summary>
        /// Same step sequence as MoveNext8, with other data accessors, scene targets and state
        /// numbers. A key visual load here resumes at state 1, as in MoveNext8.
        /// </summary>
        public bool MoveNextLegacy()
        {
            uint a = (uint)State;
            State = -1;
            if (a > 3u)
            {
                return false;
            }

            if (a == 0u && RawMenuData != null)
            {
                Owner.m_UnionBattleMenuData = new EventDataSet(RawMenuData);
                if (Owner.m_UnionBattleMenuData != null)
                {
                    if (Owner.m_UnionBattleMenuData.StoryId != 0u)
                    {
                        Owner.OPAndEDStoryPlay(Owner.m_UnionBattleMenuData.StoryId);
                        return false;
                    }

                    if (Owner.IsForeverAndCheating() || Owner.IsThanksAndResentment())
                    {
                        if (Owner.m_UnionBattleMenuData.ScriptLines.Count != 0)
                        {
                            Owner.EventADVPlaying(Owner.m_UnionBattleMenuData.ScriptLines, Owner.m_UnionBattleMenuData.Status, Owner.EventInfoData.GGFPHFAAIHL(), Owner.EventUserData.GetPhaseKind());
                            return false;
                        }
                    }

                    if (Owner.IsForeverAndCheatingFinish())
                    {
                        UnionBattleMainMenu.UnionBattleMenuCoroutine.ConfirmMenuArgs confirmArgs = new UnionBattleMainMenu.UnionBattleMenuCoroutine.ConfirmMenuArgs();
                        confirmArgs.Coroutine = this;
                        confirmArgs.SceneParams = new System.Collections.Generic.Dictionary<string, object>();
                        // The finish scene parameters differ from MoveNext8. Here the mode comes
                        // from EventInfoData.IBJJCCFKPGD.
                        confirmArgs.SceneParams["mode"] = Owner.EventInfoData.IBJJCCFKPGD;
                        confirmArgs.SceneParams["common_recieve_popup_title"] = 0;
                        ScreenManager.EACMHFJMLGK(true);
                        // From the TeamBuilding screen the epilogue scene loads directly.
                        // Otherwise ScreenManager.FadeOut runs with the args' method. State stays
                        // -1 either way.
                        if (ScreenManager.LDPFKFPJAJP == ScreenManager.ScreenState.TeamBuilding)
                        {
                            UnitySceneManager.LoadMenu(SceneId.EventEpilogue, confirmArgs.SceneParams, true);
                        }
                        else
                        {
                            ScreenManager.FadeOut(confirmArgs.LoadMenuCodeMinus53);
                        }

                        return false;
                    }

                    Owner.m_EventPeriodLbl.text = Owner.EventInfoData.EJBDJMOINEP();
                    // OnKeyVisualLoaded appends each loaded key to this list, so it has to exist
                    // before the load starts.
                    Owner.m_ResourceKeyList = new System.Collections.Generic.List<ulong>();
                    CoroutineHandle = Owner.StartCoroutine(SpriteLoader.OKEOICOJANL(Owner.EventInfoData.BJCBKCCHPPO(), OnKeyVisualLoaded));
                    if (!IsSynchronous)
                    {
                        State = 1;
                    }

                    return false;
                }
            }

            if (a != 0u)
            {
                // The banner load here resumes at state 2, which goes on to the guild UI.
                if (a == 1u && Owner.IsEventStart())
                {
                    CoroutineHandle = Owner.StartCoroutine(SpriteLoader.BJMEPCBGKEA(Owner.EventInfoData.OMGAHJINAEA(), OnBannerLoadedAnimatedRetry));
                    if (!IsSynchronous)
                    {
                        State = 2;
                    }

                    return false;
                }

                bool unionSelected = true;
                if (a != 3u)
                {
                    Owner.ChangeUnionSelectedUI();
                    unionSelected = Owner.IsUnionSelected();
                    if (unionSelected)
                    {
                        Owner.EventPeriodTypeUIChange();
                        if (Owner.IsJoinEvent())
                        {
                            Owner.m_UnionRankingRewardReceiveBadge.SetActive(Owner.EventUnionData.IHOENCGLIEF);
                            Owner.m_RewardListReceiveBadge.SetActive(Owner.EventUserData.UserRewardBadge);
                            // The crest row, sprite and colour are all keyed by ABPDKBBMEBN in
                            // this variant.
                            CrestData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.ABPDKBBMEBN.ToString());
                            if (CrestData != null)
                            {
                                ImageHelper.SetAtlasSprite(Owner.m_CrestImg, UserSession.FNGOGCNNHOL(Owner.m_CrestAtlas, Owner.EventUnionData.ABPDKBBMEBN), true);
                                Owner.m_CrestImg.color = UserSession.EJIKAGJLFBC(Owner.EventUnionData.ABPDKBBMEBN);
                                Owner.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.BOOGJHIJJEL, "chara"), CrestData.ReadName());
                                Owner.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), Owner.EventUnionData.LEJGIBKCAPB());
                            }

                            switch (Owner.EventUserData.GetTimingPhase())
                            {
                                case ProfileData.TimingPhase.BEFORE:
                                Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.AEPFMLENHOB, "jingle");
                                break;
                                case ProfileData.TimingPhase.AFTER:
                                Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.APLJPCCFGMF, "password");
                                break;
                            }

                            Owner.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), Owner.EventUserData.GetPointText());
                            Owner.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), Owner.EventUserData.GetWindowValue());
                            if (Owner.EventUserData.GetPresentValue() != 0)
                            {
                                RewardHandler = new UnionBattleMainMenu.UnionBattleMenuCoroutine.RewardClosure();
                                RewardHandler.Coroutine = this;
                                // In this variant the template is shown before cloning, and it
                                // is hidden when there is no reward.
                                Owner.m_RewardItemPrefab.gameObject.SetActive(true);
                                RewardHandler.RewardView = UnityEngine.Object.Instantiate<RewardItem>(Owner.m_RewardItemPrefab, Owner.m_RewardParentTra, true);
                                // InitRewardByRankTwo is the callback here, where MoveNext8 uses
                                // InitRewardByTypeTwo. State 3 resumes after this load.
                                CoroutineHandle = UserSession.LoadItemsByCount((BuildConfig.ItemCategory)Owner.EventUserData.PresentType, Owner.EventUserData.GetPresentAmount(), RewardHandler.InitRewardByRankTwo);
                                if (!IsSynchronous)
                                {
                                    State = 3;
                                }

                                return false;
                            }

                            Owner.m_RewardItemPrefab.gameObject.SetActive(false);
                        }
                    }
                }

                if (unionSelected)
                {
                    if (Owner.EventUnionData.CNBNFNCDINN().Count == 0)
                    {
                        Owner.m_UnionRankingWaitingTextObj.SetActive(true);
                    }
                    else
                    {
                        // Here the waiting text is shown only while the ranking list is empty.
                        Owner.m_UnionRankingWaitingTextObj.SetActive(false);
                        if (Owner.m_UnionRankingItemRootTra.childCount != 0)
                        {
                            for (int i = 0; i < Owner.m_UnionRankingItemRootTra.childCount; i++)
                            {
                                UnityEngine.Object.Destroy(Owner.m_UnionRankingItemRootTra.GetChild(i).gameObject);
                            }
                        }

                        // The pool is sized from LAPLFJHFJAL() and passes false as the last
                        // argument. Rank, name and value come from LAPLFJHFJAL()[j],
                        // LOGHNMGMNHL()[j] and ODNLCKLDNLP[j], so each list needs an entry for
                        // every pool index.
                        ItemPool<UnionBattleRankingItem> rankingPool = new ItemPool<UnionBattleRankingItem>(Owner.m_UnionRankingItemPrefab, Owner.EventUnionData.LAPLFJHFJAL().Count, Owner.m_UnionRankingItemRootTra, false);
                        for (int j = 0; j < rankingPool.Count; j++)
                        {
                            UnionData unionData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.LOGHNMGMNHL()[j].CONFDMOMGDC().ToString());
                            if (unionData != null)
                            {
                                rankingPool[j].Init(Owner.EventUnionData.LAPLFJHFJAL()[j].KAHHOAGHBIL(), unionData.ReadNameTag(), Owner.EventUnionData.ODNLCKLDNLP[j].ABEANANEJNF());
                            }
                        }
                    }

                    Owner.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.DHGCBEJMMNC, "id"), Owner.EventUserData.GetRankTextValue());
                    // Both started branches use switch 1, and the event battle flag only adds the
                    // blink. Before the start, switch 0 is used.
                    if (Owner.IsEventStart())
                    {
                        if (Owner.EventUserData.HasEventBattle())
                        {
                            Owner.m_EventBattleBtnMultiSwitch.Switch(1);
                            Owner.m_ImgBlink.OFKGOOEAABJ();
                        }
                        else
                        {
                            Owner.m_EventBattleBtnMultiSwitch.Switch(1);
                        }
                    }
                    else
                    {
                        Owner.m_EventBattleBtnMultiSwitch.Switch(0);
                    }
                }
                else if (!TutorialManager.IsTutorialDone(TutorialManager.ProgressStepInfo.UnionBattle))
                {
                    if (UnionBattleMainMenu.UnionBattleMenuCoroutine.tutorialCallback == null)
                    {
                        // LockBackKey3 is cached only if MoveNext8 has not filled the shared
                        // static field first.
                        UnionBattleMainMenu.UnionBattleMenuCoroutine.tutorialCallback = LockBackKey3;
                    }

                    TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, UnionBattleMainMenu.UnionBattleMenuCoroutine.tutorialCallback);
                }
            }

            // Plays the Title BGM, where MoveNext8 plays the MainMenu one. The common UI setup and
            // fade-in follow in the same order.
            SoundManager.PlayBGM(BuildConfig.SceneId.Title);
            Owner.CommonUIInitialize();
            if (UnionBattleMainMenu.UnionBattleMenuCoroutine.fadeInCallback == null)
            {
                // ClearTransitionFlagOnFinish is cached only if MoveNext8 has not set
                // fadeInCallback first.
                UnionBattleMainMenu.UnionBattleMenuCoroutine.fadeInCallback = ClearTransitionFlagOnFinish;
            }

            ScreenManager.FadeIn(UnionBattleMainMenu.UnionBattleMenuCoroutine.fadeInCallback);
            return false;
        }

        public void ClearDisposed()
        {
            // Same effect as ResetState: resume states are stored again, and State waits at -1
            // until it is set.
            IsSynchronous = false;
            State = -1;
        }

        public void SetDisposed()
        {
            // Same effect as Dispose: IsSynchronous is set and State is reset to -1.
            IsSynchronous = true;
            State = -1;
        }
    }
}
