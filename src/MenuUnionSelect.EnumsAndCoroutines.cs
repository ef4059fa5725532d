/*
 * Builds the union-select menu's helper types: three option enums, a one-step coroutine that sets
 * up the header and loads the background sprite, and closure classes whose methods serve as
 * callbacks. BattleCoroutine is a hand-built iterator. Its first MoveNext sets up the common UI
 * and starts a sprite load, and Unity then waits on that load before the sequence ends. The
 * navigator classes share one pattern: NextParams and Owner are filled in first, and any of their
 * methods then loads a menu taken from the owner. CrestFadeState blends the footer gradient colour
 * for a fade value t.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuUnionSelect : BaseMenu
{
    /// <summary>
    /// No values are written, so Tutorial is 0 and Battle is 1, and default(MenuKind) is Tutorial.
    /// </summary>
    public enum MenuKind
    {
        Tutorial,
        Battle
    }
    /// <summary>
    /// Numbering starts at 1, so MoveSelect is 2 and a zero or default value matches no member.
    /// </summary>
    public enum EventSelectType
    {
        FirstSelect = 1,
        MoveSelect
    }
    /// <summary>
    /// The values run 1, 2 and 3, so 0 again names no member.
    /// </summary>
    public enum HalfSelectKind
    {
        FirstHalfSelect = 1,
        LatterHalfSelect,
        EverOrSecret
    }

    private sealed partial class BattleCoroutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        public BattleCoroutine()
        {
        }
        /// <summary>
        /// Must be set before the first MoveNext, because the first step already reads the owner's
        /// fields and starts coroutines on it.
        /// </summary>
        internal MenuUnionSelect Owner;
        internal object Current;
        /// <summary>
        /// Set by Dispose65 and ResetStateFlags, cleared by ClearStarted. While it is true, the
        /// first step leaves State at -1 instead of 1.
        /// </summary>
        internal bool IsStarted;
        /// <summary>
        /// 0 before the first step (the int default), 1 while the background load runs, -1 once
        /// finished or disposed.
        /// </summary>
        internal int State;
        public bool MoveNext() => MoveNext67();
        public void Dispose() => Dispose65();
        object IEnumerator<object>.Current => Current;
        /// <summary>
        /// Works like ResetStateFlags: any later MoveNext finds State -1 and returns false.
        /// </summary>
        public void Dispose65()
        {
            IsStarted = true;
            State = -1;
        }
        private object GetCurrentObject()
        {
            return Current;
        }
        public void ResetStateFlags()
        {
            IsStarted = true;
            State = -1;
        }
        public void ThrowNotSupported()
        {
            throw new NotSupportedException();
        }
        object IEnumerator.Current
        {
            get { return Current; }
        }
        public bool MoveNext67()
        {
            // State is read and then set to -1 before any work, so a step that throws, or any
            // value other than 0 and 1, ends the sequence instead of repeating the setup.
            uint state = (uint)State;
            State = -1;
            switch (state)
            {
                // First step: set the button layout, show the title, make the ScreenManager call
                // and hide the footer colour object, then start the background load.
                case 0:
                    CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
                    CommonUI.ShowTitle(CommonUI.ContentCategory.Gacha, TextLocalizer.GetText(TextKeys.EAKFIDPAOEN, "atk"));
                    ScreenManager.KKOOLFINPOP(true);

                    Owner.m_FooterColor.gameObject.SetActive(false);
                    // The started Coroutine becomes Current, so Unity waits for the background
                    // load to finish before calling MoveNext again. OnBackgroundLoaded receives
                    // the loaded sprite.
                    Current = Owner.StartCoroutine(SpriteLoader.HGIHEHHAMAK(Owner.m_BackgroundId, new Action<ulong, ResourceHandle, Sprite>(OnBackgroundLoaded)));
                    if (!IsStarted)
                    {
                        State = 1;
                    }
                    return true;
                // Resumed after the load: nothing more is done and false ends the coroutine, so
                // the whole sequence runs in at most two calls.
                case 1:
                    State = -1;
                    break;
            }
            return false;
        }
        private object GetCurrentItem()
        {
            return Current;
        }
        private object GetCurrentSlot()
        {
            return Current;
        }
        /// <summary>
        /// Reset always throws, so a finished instance can't be rerun; a new BattleCoroutine is
        /// needed each time.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Shows the background image with the loaded sprite and appends the sprite's id to the
        /// owner's m_uKeys list. The handle argument is not kept.
        /// </summary>
        internal void OnBackgroundLoaded(ulong _nId, ResourceHandle _eType, Sprite _vSprite)
        {
            Owner.m_BackGround.gameObject.SetActive(true);
            ImageHelper.SetAtlasSprite(Owner.m_BackGround, _vSprite, false);
            Owner.m_uKeys.Add(_nId);
        }
        /// <summary>
        /// Clears the flag, so a later first step can set State to 1 again. State is still left at
        /// -1.
        /// </summary>
        public void ClearStarted()
        {
            IsStarted = false;
            State = -1;
        }
        private object GetCurrentHandle()
        {
            return Current;
        }
    }

    /// <summary>
    /// Holds what a delayed jump to the next menu needs. NextParams and Owner must be set before
    /// any method runs, because each one reads Owner.m_Next_Menu at call time, not when the
    /// delegate is made.
    /// </summary>
    private sealed class ConfirmSuccessCoroutine
    {
        internal Dictionary<string, object> NextParams;
        internal MenuUnionSelect Owner;
        /// <summary>
        /// The Keep methods pass true and the Discard methods pass false as LoadMenu's last
        /// argument; apart from that, all five methods make the same call.
        /// </summary>
        internal void NavigateNextMenuKeep01()
        {
            UnitySceneManager.LoadMenu(Owner.m_Next_Menu, NextParams, true);
        }
        internal void NavigateNextMenuKeep02()
        {
            UnitySceneManager.LoadMenu(Owner.m_Next_Menu, NextParams, true);
        }
        internal void NavigateNextMenuDiscard01()
        {
            UnitySceneManager.LoadMenu(Owner.m_Next_Menu, NextParams, false);
        }
        internal void NavigateNextMenuDiscard02()
        {
            UnitySceneManager.LoadMenu(Owner.m_Next_Menu, NextParams, false);
        }
        internal void NavigateNextMenuDiscard03()
        {
            UnitySceneManager.LoadMenu(Owner.m_Next_Menu, NextParams, false);
        }
    }

    /// <summary>
    /// StartColor, EndColor and Owner must be set before a step method is called. Each step method
    /// sets the footer gradient colour from the same fields.
    /// </summary>
    private sealed class CrestFadeState
    {
        internal Color StartColor;
        internal Color EndColor;
        internal MenuUnionSelect Owner;
        /// <summary>
        /// Color.Lerp clamps t to 0..1: t = 0 gives StartColor, t = 1 gives EndColor, and t = 0.5
        /// from black to white gives grey (0.5, 0.5, 0.5, 1). Values outside the range stick to the
        /// ends.
        /// </summary>
        internal void ApplyFooterGradientStep01(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep02(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep03(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep04(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep05(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep06(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep07(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep08(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep09(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep10(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep11(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep12(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep13(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep14(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep15(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep16(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep17(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep18(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep19(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep20(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep21(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep22(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep23(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep24(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep25(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep26(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep27(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep28(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep29(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
        internal void ApplyFooterGradientStep30(float t)
        {
            Owner.m_FooterGradation.color = Color.Lerp(StartColor, EndColor, t);
        }
    }

    /// <summary>
    /// Same pattern as ConfirmSuccessCoroutine, but the target is Owner.m_BackMenu, read when the
    /// method runs.
    /// </summary>
    private sealed class BackMenuNavigator
    {
        internal Dictionary<string, object> NextParams;
        internal MenuUnionSelect Owner;
        /// <summary>
        /// Methods named Keep pass true and those named Discard pass false as LoadMenu's last
        /// argument; NextParams goes along unchanged in every case.
        /// </summary>
        internal void NavigateBackKeep01()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, true);
        }
        internal void NavigateBackDiscard01()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackKeep02()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, true);
        }
        internal void NavigateBackDiscard02()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackDiscard03()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackDiscard04()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackKeep03()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, true);
        }
        internal void NavigateBackDiscard05()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackDiscard06()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackDiscard07()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackDiscard08()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackKeep04()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, true);
        }
        internal void NavigateBackKeep05()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, true);
        }
        internal void NavigateBackDiscard09()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackDiscard10()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackKeep06()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, true);
        }
        internal void NavigateBackDiscard11()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
        internal void NavigateBackKeep07()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, true);
        }
        internal void NavigateBackDiscard12()
        {
            UnitySceneManager.LoadMenu(Owner.m_BackMenu, NextParams, false);
        }
    }
}
