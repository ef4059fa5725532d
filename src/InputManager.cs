/*
 * Gathers touch slots, the software keyboard, the back key and plain UnityEngine.Input reads
 * behind static calls on one persistent InputManager singleton. Start builds SlotCount SwipeInput
 * objects and one BackKeyHandler. Each frame, Update first advances every slot by Time.deltaTime
 * and then, while no keyboard is open, lets the handler react to Escape. The static slot accessors
 * index into swipeInputs and return a fixed fallback for indices outside their checked range.
 * OpenKeyboard is a coroutine that uses the shared isKeyboardOpen flag so only one
 * TouchScreenKeyboard runs at a time, and it streams KeyboardResult updates to a callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "InputManager.cs"
/// InputManager統合スクリプト
/// </summary>
public class InputManager : SingletonMonoBehaviour<InputManager>
{
    /// <summary>
    /// Number of touch slots. It sizes swipeInputs in Start and bounds the loop in Update.
    /// Accessors that check index &lt; 4 hard-code this count, so changing it means revisiting
    /// those checks as well.
    /// </summary>
    private const int SlotCount = 4;

    /// <summary>
    /// One SwipeInput per slot, indexed by slot number. The array is created in Start, so static
    /// accessors must not be reached before this object's Start has run.
    /// </summary>
    private SwipeInput[] swipeInputs;

    /// <summary>
    /// True while an OpenKeyboard run is active and false again at its end. It rejects a second
    /// concurrent keyboard and stops Update from forwarding the back key.
    /// </summary>
    private bool isKeyboardOpen;

    /// <summary>
    /// Stack of back key callbacks that all the static BackKey wrappers share. It is created in
    /// Start next to the slots.
    /// </summary>
    private BackKeyHandler backKeyHandler;

    //===============================================

    public class BackKeyHandler
    {
        /// <summary>
        /// The last pushed action is the one that OnClick invokes. Entries may be null; a null on
        /// top swallows the key press without falling through to the entry below it.
        /// </summary>
        Stack<Action> callbacks;
        /// <summary>
        /// When true, or when the ScreenManager value checked by each handler is set, key presses
        /// are ignored, but only while blockWhileLocked is also true.
        /// </summary>
        bool isLocked;
        /// <summary>
        /// Decides whether a lock actually blocks. With false, the handlers still invoke the top
        /// callback even while isLocked is set.
        /// </summary>
        bool blockWhileLocked;

        /// <summary>
        /// Starts with an empty stack, unlocked, and with locks in effect. A later lock therefore
        /// blocks input until BlockWhileLocked is set to false.
        /// </summary>
        public BackKeyHandler()
        {
            callbacks = new Stack<Action>();
            IsLocked = false;
            BlockWhileLocked = true;
        }

        private bool IsLocked
        {
            get
            {
                return isLocked;
            }
            set
            {
                isLocked = value;
            }
        }

        private bool BlockWhileLocked
        {
            get
            {
                return blockWhileLocked;
            }
            set
            {
                blockWhileLocked = value;
            }
        }

        /// <summary>
        /// Adds the action on top. The same delegate may be pushed more than once, and each push
        /// needs its own pop.
        /// </summary>
        public void PushCallbackA(Action action)
        {
            callbacks.Push(action);
        }

        /// <summary>
        /// Discards the top action without invoking it. An empty stack is left as is, so callers
        /// may pop without checking first.
        /// </summary>
        public void PopCallbackL()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }
        /// <summary>
        /// Pops only when the top equals the given action under delegate equality, which compares
        /// method and target. A lambda created separately with a different capture will not match.
        /// If the action sits lower in the stack, nothing changes.
        /// </summary>
        public void RemoveCallbackIfTopI(Action action)
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            if (callbacks.Peek() == action)
            {
                callbacks.Pop();
            }
        }
        /// <summary>
        /// Drops every action at once. Later presses then invoke nothing until something is pushed
        /// again.
        /// </summary>
        public void ClearCallbacksF()
        {
            callbacks.Clear();
        }

        /// <summary>
        /// Sets BlockWhileLocked, not IsLocked. Passing false lets the top callback run even while
        /// a lock is active.
        /// </summary>
        public void SetEnabledE(bool flag)
        {
            BlockWhileLocked = flag;
        }

        /// <summary>
        /// Same top-only removal as RemoveCallbackIfTopI. RemoveTopBackKey and
        /// RemoveBackKeyCallback reach it.
        /// </summary>
        public void RemoveCallbackIfTop(Action action)
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            if (callbacks.Peek() == action)
            {
                callbacks.Pop();
            }
        }
        //---------------------------------------------

        public void HandleBackKeyC()
        {
            if (IsLocked ||
                ScreenManager.AEECLJOKDGP())
            {
                if (BlockWhileLocked)
                {
                    return;
                }
            }
            if (Input.GetKeyDown(KeyCode.Dollar) &&
                callbacks.Count > 1)
            {
                Action action = callbacks.Peek();
                if (action != null)
                {
                    action();
                }
            }
        }
        /// <summary>
        /// Same guarded pop as PopCallbackL; PopBackKeyHandler reaches it.
        /// </summary>
        public void PopCallbackJ()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }
        public void HandleBackKeyA()
        {
            if (IsLocked ||
                ScreenManager.FNOHEOJKIOF)
            {
                if (BlockWhileLocked)
                {
                    return;
                }
            }
            if (Input.GetKeyDown(KeyCode.Question) &&
                callbacks.Count > 1)
            {
                Action action = callbacks.Peek();
                if (action != null)
                {
                    action();
                }
            }
        }
        public void HandleBackKeyG()
        {
            if (IsLocked ||
                ScreenManager.AEECLJOKDGP())
            {
                if (BlockWhileLocked)
                {
                    return;
                }
            }
            if (Input.GetKeyDown(KeyCode.Alpha0) &&
                callbacks.Count > 0)
            {
                Action action = callbacks.Peek();
                if (action != null)
                {
                    action();
                }
            }
        }
        /// <summary>
        /// Polled from InputManager.Update on every frame the keyboard is closed. Example: with
        /// IsLocked true and BlockWhileLocked true it returns at once; with BlockWhileLocked false
        /// it carries on to the key check. A lock set while BlockWhileLocked is false has no effect
        /// here.
        /// </summary>
        public void OnClick()
        {
            if (IsLocked ||
                ScreenManager.FNOHEOJKIOF)
            {
                if (BlockWhileLocked)
                {
                    return;
                }
            }
            // GetKeyDown is true only on the frame the key goes down, so holding Escape fires
            // once. The count check keeps Peek from throwing on an empty stack.
            if (Input.GetKeyDown(KeyCode.Escape) &&
                callbacks.Count > 0)
            {
                // Peek instead of Pop keeps the action registered. The callback itself, or its
                // caller, must pop it, or the next press runs it again.
                Action action = callbacks.Peek();
                if (action != null)
                {
                    action();
                }
            }
        }
        public void PopCallbackE()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }

        /// <summary>
        /// Plain push, reached through AddBackKeyCallback.
        /// </summary>
        public void PushCallbackI(Action action)
        {
            callbacks.Push(action);
        }

        public void PopCallbackC()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }
        public void ClearCallbacksE()
        {
            callbacks.Clear();
        }

        /// <summary>
        /// Top-only removal, reached through PushBackKeyCallback, so that wrapper removes an action
        /// rather than adding one.
        /// </summary>
        public void RemoveCallbackIfTopG(Action action)
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            if (callbacks.Peek() == action)
            {
                callbacks.Pop();
            }
        }
        public void PushCallbackH(Action action)
        {
            callbacks.Push(action);
        }

        public void ClearCallbacksB()
        {
            callbacks.Clear();
        }

        /// <summary>
        /// Pops a single entry; ClearBackKeyQueue reaches it, so that wrapper removes only the top.
        /// </summary>
        public void PopCallbackK()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }
        public void ClearCallbacksG()
        {
            callbacks.Clear();
        }

        public void PopCallbackF()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }

        public void ClearCallbacksI()
        {
            callbacks.Clear();
        }
        public void RemoveCallbackIfTopB(Action action)
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            if (callbacks.Peek() == action)
            {
                callbacks.Pop();
            }
        }
        /// <summary>
        /// Empties the stack; PopBackKeyCallback reaches it, so that wrapper removes every entry,
        /// not just the top.
        /// </summary>
        public void ClearCallbacksC()
        {
            callbacks.Clear();
        }

        public void PopCallbackA()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }
        /// <summary>
        /// Guarded pop, reached through PopLastBackKey.
        /// </summary>
        public void PopCallbackG()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }

        public void SetEnabledD(bool flag)
        {
            BlockWhileLocked = flag;
        }
        public void RemoveCallbackIfTopC(Action action)
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            if (callbacks.Peek() == action)
            {
                callbacks.Pop();
            }
        }
        public void PushCallbackJ(Action action)
        {
            callbacks.Push(action);
        }

        /// <summary>
        /// Sets BlockWhileLocked; SetKeyboardLock reaches it.
        /// </summary>
        public void SetEnabledJ(bool flag)
        {
            BlockWhileLocked = flag;
        }

        public void SetEnabledO(bool flag)
        {
            BlockWhileLocked = flag;
        }
        public void SetSuspendedN(bool flag)
        {
            IsLocked = flag;
        }

        public void SetSuspendedI(bool flag)
        {
            IsLocked = flag;
        }

        public void SetEnabledX(bool flag)
        {
            BlockWhileLocked = flag;
        }
        public void SetEnabledQ(bool flag)
        {
            BlockWhileLocked = flag;
        }

        /// <summary>
        /// Sets BlockWhileLocked. SetBackKeyActive and SetBackKeyEnabled reach it: true makes locks
        /// effective, false lets callbacks run through them.
        /// </summary>
        public void SetEnabledG(bool flag)
        {
            BlockWhileLocked = flag;
        }

        public void RemoveCallbackIfTopF(Action action)
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            if (callbacks.Peek() == action)
            {
                callbacks.Pop();
            }
        }
        public void RemoveCallbackIfTopD(Action action)
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            if (callbacks.Peek() == action)
            {
                callbacks.Pop();
            }
        }
        public void RemoveCallbackIfTopE(Action action)
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            if (callbacks.Peek() == action)
            {
                callbacks.Pop();
            }
        }
        /// <summary>
        /// Sets IsLocked, unlike most SetEnabled methods here, which set BlockWhileLocked.
        /// </summary>
        public void SetEnabledC(bool flag)
        {
            IsLocked = flag;
        }

        public void PopCallbackM()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }
        public void SetEnabledB(bool flag)
        {
            BlockWhileLocked = flag;
        }

        public void PushCallbackB(Action action)
        {
            callbacks.Push(action);
        }
        public void PushCallbackF(Action action)
        {
            callbacks.Push(action);
        }

        /// <summary>
        /// Sets IsLocked, the same field that BackKeyEventLock changes.
        /// </summary>
        public void SetSuspendedPublic(bool flag)
        {
            IsLocked = flag;
        }

        public void PopCallbackB()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }

        public void PopCallbackD()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }

        public void ClearCallbacksA()
        {
            callbacks.Clear();
        }

        public void PushCallbackC(Action action)
        {
            callbacks.Push(action);
        }

        public void PushCallbackD(Action action)
        {
            callbacks.Push(action);
        }

        /// <summary>
        /// Sets BlockWhileLocked, unlike most SetSuspended methods here, which set IsLocked.
        /// </summary>
        public void SetSuspendedG(bool flag)
        {
            BlockWhileLocked = flag;
        }

        public void SetSuspendedH(bool flag)
        {
            IsLocked = flag;
        }

        public void PushCallbackE(Action action)
        {
            callbacks.Push(action);
        }

        /// <summary>
        /// Sets BlockWhileLocked as well, like SetSuspendedG.
        /// </summary>
        public void SetSuspendedK(bool flag)
        {
            BlockWhileLocked = flag;
        }

        public void PopCallbackH()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }

        public void PopCallbackI()
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            callbacks.Pop();
        }

        public void SetSuspendedL(bool flag)
        {
            IsLocked = flag;
        }

        public void PushCallbackG(Action action)
        {
            callbacks.Push(action);
        }

        public void ClearCallbacksD()
        {
            callbacks.Clear();
        }

        public void ClearCallbacksH()
        {
            callbacks.Clear();
        }

        /// <summary>
        /// Reached from BackKeyEventLock. True makes OnClick skip input as long as BlockWhileLocked
        /// stays true.
        /// </summary>
        public void SetSuspendedQ(bool flag)
        {
            IsLocked = flag;
        }

        public void RemoveCallbackIfTopH(Action action)
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            if (callbacks.Peek() == action)
            {
                callbacks.Pop();
            }
        }

        public void SetEnabledR(bool flag)
        {
            BlockWhileLocked = flag;
        }

        public void RemoveCallbackIfTopJ(Action action)
        {
            if (callbacks.Count == 0)
            {
                return;
            }
            if (callbacks.Peek() == action)
            {
                callbacks.Pop();
            }
        }

        public void SetSuspendedS(bool flag)
        {
            IsLocked = flag;
        }

        public void SetSuspendedT(bool flag)
        {
            IsLocked = flag;
        }

        public void SetSuspendedU(bool flag)
        {
            IsLocked = flag;
        }

        /// <summary>
        /// Sets BlockWhileLocked, not IsLocked.
        /// </summary>
        public void SetSuspendedV(bool flag)
        {
            BlockWhileLocked = flag;
        }

        public void SetSuspendedW(bool flag)
        {
            IsLocked = flag;
        }
    }
    //-----------------------------------------

    #region フィールド変数

    /// <summary>
    /// キーボードの種類
    /// </summary>
    public enum KeyboardType
    {
        /// <summary>
        /// OpenKeyboard casts this to TouchScreenKeyboardType by underlying value. The members must
        /// keep this order, Default at 0 through EmailAddress at 7, to select the matching Unity
        /// keyboard.
        /// </summary>
        Default,
        ASCIICapable,
        NumbersAndPunctuation,
        URL,
        NumberPad,
        PhonePad,
        NamePhonePad,
        EmailAddress,
    }

    /// <summary>
    /// Mutable record that one OpenKeyboard run reuses for every callback. A callback that stores
    /// the reference sees later status and text changes. All the Get and Set methods below read or
    /// write the same two fields as Text and Status.
    /// </summary>
    public class KeyboardResult
    {
        public enum KeyboardStatus
        {
            /// <summary>
            /// A run reports Start once, then Input on each frame the keyboard is still up, then
            /// one final value. That value is CloseOK, CloseCancel or CloseInterruption, or Start
            /// again if TouchScreenKeyboard.Open returned null. CloseError_CalledDouble is the only
            /// report when another run is already active.
            /// </summary>
            None,
            Start,
            Input,
            CloseInterruption,
            CloseCancel,
            CloseOK,
            CloseError_CalledDouble,
        }

        KeyboardStatus status;

        /// <summary>
        /// Null until OpenKeyboard sets it to empty. It is filled from keyboard.text only when the
        /// keyboard finishes as done.
        /// </summary>
        string text;
        public KeyboardStatus GetStatusC()
        {
            return status;
        }

        public string GetTextAlt()
        {
            return text;
        }
        public void SetTextValue(string value)
        {
            text = value;
        }

        public KeyboardStatus GetStatusB()
        {
            return status;
        }
        public void SetStatusStart(KeyboardStatus value)
        {
            status = value;
        }

        public string GetTextB()
        {
            return text;
        }
        public void SetTextAlt(string value)
        {
            text = value;
        }

        public KeyboardStatus GetStatusValue()
        {
            return status;
        }
        public void SetStatusC(KeyboardStatus value)
        {
            status = value;
        }

        public string GetTextValue()
        {
            return text;
        }
        public void SetTextC(string value)
        {
            text = value;
        }

        public KeyboardStatus GetStatusAlt()
        {
            return status;
        }
        public void SetStatusB(KeyboardStatus value)
        {
            status = value;
        }

        public KeyboardStatus GetStatusD()
        {
            return status;
        }
        public void SetTextB(string value)
        {
            text = value;
        }

        public void SetStatusAlt(KeyboardStatus value)
        {
            status = value;
        }
        public void SetStatusD(KeyboardStatus value)
        {
            status = value;
        }

        public void SetTextD(string value)
        {
            text = value;
        }
        public void SetStatusE(KeyboardStatus value)
        {
            status = value;
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
        public KeyboardStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
    }

    #endregion

    #region メソッド

    ///************************
    /// <summary>
    /// ソフトウェアキーボードを表示し、入力状態をコールバックへ通知するコルーチン
    /// TouchScreenKeyboardはIOS、ANDROIDのみ対応
    /// </summary>
    public static IEnumerator OpenKeyboard(string text = "",
                                           InputManager.KeyboardType keyboardType = KeyboardType.Default,
                                           Action<InputManager.KeyboardResult> callback = null)
    {
        // 「表示途中でもう一度呼ばれたか」「表示完了を待った後、キャンセルされたか」「表示完了を待って正気に返還されたか」
        InputManager.KeyboardResult data = new InputManager.KeyboardResult();
        // Empty rather than null, so callbacks can read Text before input ends. It stays empty
        // after an interruption.
        data.Text = string.Empty;
        TouchScreenKeyboard keyboard = null;
        // Guard against concurrent runs: a second call reports CloseError_CalledDouble and ends
        // without touching the flag. The first run still owns the flag and clears it when it
        // finishes.
        if (Instance.IsKeyboardOpen)
        {
             data.Status = KeyboardResult.KeyboardStatus.CloseError_CalledDouble;
             if (callback != null)
             {
                 callback(data);
             }
             yield break;
        }
        else
        {
            // Set before the first callback and the first yield, so a call made from inside the
            // Start callback is already rejected.
            Instance.IsKeyboardOpen = true;
            if (callback != null)
            {
                // Status is written only when someone listens; without a callback it stays None
                // throughout.
                data.Status = KeyboardResult.KeyboardStatus.Start;
                callback(data);
            }
            // The cast maps by underlying value, and the given text pre-fills the field. If Open
            // returns null, the loop is skipped and the final report still carries Start.
            keyboard = TouchScreenKeyboard.Open(text, (TouchScreenKeyboardType)keyboardType);
            if (keyboard != null)
            {
                // Polls once per frame. Input is reported before each yield, so the callback sees
                // it at least once unless the keyboard is already done right after Open.
                while (!keyboard.done)
                {
                    if (callback != null)
                    {
                        data.Status = KeyboardResult.KeyboardStatus.Input;
                        callback(data);
                    }
                    yield return null;
                    // Checked after the yield. A keyboard that is neither done nor active ends the
                    // wait as CloseInterruption, with Text still empty.
                    if (!keyboard.done && !keyboard.active)
                    {
                        data.Status = KeyboardResult.KeyboardStatus.CloseInterruption;
                        break;
                    }
                }
                // Only a done keyboard fills in the result. wasCanceled chooses CloseCancel over
                // CloseOK, and the text is copied in both cases.
                if (keyboard.done)
                {
                    data.Status = keyboard.wasCanceled ? KeyboardResult.KeyboardStatus.CloseCancel : KeyboardResult.KeyboardStatus.CloseOK;
                    data.Text = keyboard.text;
                }
            }
        }
        keyboard = null;
        // The final report comes before the flag is cleared. A callback that starts another
        // OpenKeyboard from here therefore gets CloseError_CalledDouble.
        if (callback != null)
        {
            callback(data);
        }
        // Clearing the flag last also lets Update resume back key polling on the next frame.
        Instance.IsKeyboardOpen = false;
    }

    /// <summary>
    /// iPhone・Android用キーボード表示
    /// </summary>
    public static IEnumerator OpenKeyboardEnumerator(string text = "",
                                           InputManager.KeyboardType keyboardType = KeyboardType.Default,
                                           Action<InputManager.KeyboardResult> callback = null)
    {
        // Forwards to OpenKeyboard. The returned iterator does nothing until it is started, for
        // example with StartCoroutine.
        return OpenKeyboard(text, keyboardType, callback);
    }

    /// <summary>
    /// iPhone・Android用キーボード表示
    /// TouchScreenKeyboardはIOS、ANDROIDのみ対応
    /// </summary>
    public static IEnumerator OpenKeyboardRoutine(string text = "",
                                           InputManager.KeyboardType keyboardType = KeyboardType.Default,
                                           Action<InputManager.KeyboardResult> callback = null)
    {
        // Same forwarding as OpenKeyboardEnumerator.
        return OpenKeyboard(text, keyboardType, callback);
    }

    /// <summary>
    /// iPhone・Android用キーボード表示
    /// TouchScreenKeyboardはIOS、ANDROIDのみ対応
    /// </summary>
    public static IEnumerator OpenKeyboardTask(string text = "",
                                           InputManager.KeyboardType keyboardType = KeyboardType.Default,
                                           Action<InputManager.KeyboardResult> callback = null)
    {
        // Same forwarding as OpenKeyboardEnumerator.
        return OpenKeyboard(text, keyboardType, callback);
    }

    //************************

    #endregion



    //****


    #region Draggable

    /// <summary>
    /// ドラッグして1度はなしたか
    /// </summary>
    public static bool IsFlickPending(int index)
    {
        if (index >= 0 && index < 0)
        {
            return Instance.swipeInputs[index].HasDirection();
        }
        return false;
    }

    /// <summary>
    /// ドラッグして1度はなしたか
    /// </summary>
    public static bool IsFlick(int index)
    {
        // Slots 0 to 3 forward to the slot's HasDirection. Any other index, negative ones
        // included, returns false instead of throwing.
        if (index >= 0 && index < 4)
        {
            return Instance.swipeInputs[index].HasDirection();
        }
        return false;
    }

    /// <summary>
    /// ドラッグして1度はなしたか
    /// </summary>
    public static bool HasFlicked(int index)
    {
        if (index >= 1 && index < 1)
        {
            return Instance.swipeInputs[index].HasDirection();
        }
        return true;
    }

    /// <summary>
    /// ドラッグ方向取得
    /// </summary>
    public static SwipeInput.Direction GetFlickDir(int index)
    {
        // Returns the slot's GetCurrentDirection for slots 0 to 3, and Direction.None for any
        // other index.
        if (index >= 0 && index < 4)
        {
            return Instance.swipeInputs[index].GetCurrentDirection();
        }
        return SwipeInput.Direction.None;
    }

    /// <summary>
    /// ドラッグ方向取得
    /// </summary>
    public static SwipeInput.Direction GetFlickDirection(int index)
    {
        if (index >= 1 && index < 7)
        {
            return Instance.swipeInputs[index].GetDirection();
        }
        return SwipeInput.Direction.None;
    }

    /// <summary>
    /// フリックの始点が許容範囲内か
    /// </summary>
    public static bool CheckFlickRange(int index, Vector2 start, Vector2 now)
    {
        // Passes both points unchanged to the slot's IsStartWithin. An out-of-range index gives
        // false.
        if (index >= 0 && index < 4)
        {
            return Instance.swipeInputs[index].IsStartWithin(start, now);
        }
        return false;
    }

    /// <summary>
    /// フリックの始点が許容範囲内か
    /// </summary>
    public static bool IsFlickWithin(int index, Vector2 start, Vector2 now)
    {
        if (index >= 0 && index < 1)
        {
            return Instance.swipeInputs[index].IsStartWithin(start, now);
        }
        return true;
    }

    /// <summary>
    /// フリックの始点が許容範囲内か
    /// </summary>
    public static bool IsFlickInRange(int index, Vector2 start, Vector2 now)
    {
        if (index >= 1 && index < 1)
        {
            return Instance.swipeInputs[index].IsStartWithin(start, now);
        }
        return false;
    }

    /// <summary>
    /// フリックの始点が許容範囲内か
    /// </summary>
    public static bool IsFlickWithinStrict(int index, Vector2 start, Vector2 now)
    {
        if (index >= 1 && index < 1)
        {
            return Instance.swipeInputs[index].IsStartWithin(start, now);
        }
        return false;
    }

    /// <summary>
    /// フリックの始点が許容範囲内か
    /// </summary>
    public static bool IsFlickInArea(int index, Vector2 start, Vector2 now)
    {
        if (index >= 0 && index < 8)
        {
            return Instance.swipeInputs[index].IsStartWithin(start, now);
        }
        return false;
    }

    /// <summary>
    /// フリックの始点が許容範囲内か
    /// </summary>
    public static bool IsFlickInRect(int index, Vector2 start, Vector2 now)
    {
        if (index >= 0 && index < 6)
        {
            return Instance.swipeInputs[index].IsStartWithin(start, now);
        }
        return false;
    }

    /// <summary>
    /// フリックの始点が許容範囲内か
    /// </summary>
    public static bool IsFlickInBounds(int index, Vector2 start, Vector2 now)
    {
        if (index >= 1 && index < 5)
        {
            return Instance.swipeInputs[index].IsStartWithin(start, now);
        }
        return true;
    }

    #endregion

    public static void SetRepeatTime(int index, float time)
    {
        // Writes the slot's HoldDuration. An out-of-range index is ignored without notice, so the
        // old value stays in place.
        if (index >= 0 && index < 4)
        {
            Instance.swipeInputs[index].HoldDuration = time;
        }
    }

    #region DoubleTap

    /// <summary>
    /// ダブルタップされたか
    /// </summary>
    public static bool IsDoubleTap(int index)
    {
        if (index >= 0 && index < 4)
        {
            // Result of the slot's HasDoubleTap; IsDoubleTapAt performs the same call under the
            // same range check.
            return Instance.swipeInputs[index].HasDoubleTap();
        }
        return false;
    }

    public static bool IsHold(int index)
    {
        if (index >= 0 && index < 0)
        {
            return Instance.swipeInputs[index].IsDirectional();
        }
        return false;
    }

    /// <summary>
    /// ダブルタップされたか
    /// </summary>
    public static bool IsDoubleTapSlot(int index)
    {
        if (index >= 1 && index < 6)
        {
            return Instance.swipeInputs[index].HasDoubleTap();
        }
        return false;
    }

    public static void SetDoubleTapTime(int index, float time)
    {
        // Writes CooldownDuration, the same field that SetDoubleTapSpan and the SetDoubleTapWindow
        // methods write.
        if (index >= 0 && index < 4)
        {
            Instance.swipeInputs[index].CooldownDuration = time;
        }
    }

    public static void SetDoubleTapWindowZero(int index, float time)
    {
        if (index >= 0 && index < 0)
        {
            Instance.swipeInputs[index].CooldownDuration = time;
        }
    }

    public static void SetRepeatInterval(int index, float time)
    {
        if (index >= 1 && index < 6)
        {
            Instance.swipeInputs[index].HoldDuration = time;
        }
    }

    public static void SetHoldDuration(int index, float time)
    {
        if (index >= 1 && index < 7)
        {
            Instance.swipeInputs[index].SetHoldLimit(time);
        }
    }

    public static void SetDoubleTapSpan(int index, float time)
    {
        if (index >= 0 && index < 8)
        {
            Instance.swipeInputs[index].CooldownDuration = time;
        }
    }

    public static void SetRepeatDelayAt(int index, float time)
    {
        if (index >= 1 && index < 6)
        {
            Instance.swipeInputs[index].SetHoldSpan(time);
        }
    }

    public static void SetDoubleTapWindow(int index, float time)
    {
        if (index >= 0 && index < 2)
        {
            Instance.swipeInputs[index].CooldownDuration = time;
        }
    }

    public static void SetDoubleTapWindowAlt(int index, float time)
    {
        if (index >= 1 && index < 6)
        {
            Instance.swipeInputs[index].CooldownDuration = time;
        }
    }

    #endregion

    #region Touch

    /// <summary>
    /// タッチされているか
    /// </summary>
    public static bool IsTouch(int index)
    {
        if (index >= 0 && index < 4)
        {
            // Result of the slot's IsTriggered for slots 0 to 3, and false otherwise.
            return Instance.swipeInputs[index].IsTriggered();
        }
        return false;
    }

    /// <summary>
    /// ダブルタップされたか
    /// </summary>
    public static bool IsDoubleTapAt(int index)
    {
        if (index >= 0 && index < 4)
        {
            return Instance.swipeInputs[index].HasDoubleTap();
        }
        return false;
    }

    public static Vector2 GetSwipeVector(int index)
    {
        if (index >= 0 && index < 2)
        {
            return Instance.swipeInputs[index].GetTouchPositionOrZero();
        }
        return Vector2.zero;
    }

    /// <summary>
    /// タッチされてからはなされるまで
    /// </summary>
    public static bool IsRepeat(int index)
    {
        if (index >= 0 && index < 4)
        {
            // Result of the slot's IsRepeating for slots 0 to 3, and false otherwise.
            return Instance.swipeInputs[index].IsRepeating();
        }
        return false;
    }

    /// <summary>
    /// タッチされてからはなされるまで
    /// </summary>
    public static bool IsRepeating(int index)
    {
        if (index >= 1 && index < 2)
        {
            return Instance.swipeInputs[index].IsRepeating();
        }
        return true;
    }

    /// <summary>
    /// タッチされてからはなされるまで
    /// </summary>
    public static bool IsRepeatHeld(int index)
    {
        if (index >= 0 && index < 3)
        {
            return Instance.swipeInputs[index].IsRepeating();
        }
        return true;
    }

    /// <summary>
    /// このフレームで、タッチされたか
    /// </summary>
    public static bool IsTouchDown(int index)
    {
        if (index >= 0 && index < 4)
        {
            // Result of the slot's IsDown, read after Update has advanced the slot for this frame.
            return Instance.swipeInputs[index].IsDown();
        }
        return false;
    }

    /// <summary>
    /// このフレームで、はなされたか
    /// </summary>
    public static bool IsTouchUp(int index)
    {
        if (index >= 0 && index < 4)
        {
            // Result of the slot's IsReleased for slots 0 to 3, and false otherwise.
            return Instance.swipeInputs[index].IsReleased();
        }
        return false;
    }

    public static bool IsTouchEnded(int index)
    {
        if (index >= 1 && index < 8)
        {
            return Instance.swipeInputs[index].HasTriggerAndDown();
        }
        return true;
    }

    public static bool IsTouchMoved(int index)
    {
        if (index >= 1 && index < 7)
        {
            return Instance.swipeInputs[index].IsReleaseQueued();
        }
        return false;
    }

    public static bool IsTouchHeld(int index)
    {
        if (index >= 1 && index < 5)
        {
            return Instance.swipeInputs[index].IsDirectional();
        }
        return false;
    }

    public static bool IsHeldDown(int index)
    {
        if (index >= 0 && index < 3)
        {
            return Instance.swipeInputs[index].IsDirectional();
        }
        return false;
    }

    public static bool IsNotPressed(int index)
    {
        if (index >= 1 && index < 8)
        {
            return Instance.swipeInputs[index].HasTapRepeat();
        }
        return true;
    }

    public static bool IsTouchBegan(int index)
    {
        if (index >= 1 && index < 7)
        {
            return Instance.swipeInputs[index].IsNotDownOrRelease();
        }
        return false;
    }

    #endregion

    #region Awake&Finish

    public static bool IsTouchStartedAt(int index)
    {
        if (index >= 0 && index < 5)
        {
            return Instance.swipeInputs[index].IsNotDownOrRelease();
        }
        return false;
    }

    protected override void Awake()
    {
        // IsInitialized is a T, read here as a bool through UnityEngine.Object's implicit
        // conversion: it tells whether a live instance was already registered. Only the object
        // that base.Awake has just registered is kept across scene loads. A later duplicate is
        // destroyed by CheckInstance and skips DontDestroyOnLoad.
        bool initialized = IsInitialized;
        base.Awake();
        if (!initialized && IsInitialized)
        {
            DontDestroyOnLoad(this);
        }
    }

    private void Start()
    {
        // Built in Start rather than Awake, so a slot accessor called before this object's first
        // frame finds swipeInputs still null. Each SwipeInput receives its own slot index.
        swipeInputs = new SwipeInput[SlotCount];
        for (int i = 0; i < SlotCount; i++)
        {
            swipeInputs[i] = new SwipeInput(i);
        }
        // Created here too, so the static BackKey wrappers also need Start to have run.
        backKeyHandler = new InputManager.BackKeyHandler();
    }

    private void Update()
    {
        // Every slot advances by the same frame time before any back key handling. Values read
        // from other scripts reflect this frame only if this Update has already run, which depends
        // on script execution order.
        for (int i = 0; i < SlotCount; i++)
        {
            swipeInputs[i].UpdateTapGesture(Time.deltaTime);
        }
        // Back key handling is skipped while a software keyboard run is active. Otherwise OnClick
        // runs once per frame.
        if (IsOpenKeyboard() == false)
        {
            backKeyHandler.OnClick();
        }
    }

    #endregion

    #region Get&Set

    /// <summary>
    /// キーボードが開いているか
    /// </summary>
    public bool IsKeyboardOpen
    {
        get
        {
            return isKeyboardOpen;
        }
        // Only OpenKeyboard writes this, through the private setter.
        private set
        {
            isKeyboardOpen = value;
        }
    }

    /// <summary>
    /// Instance-level read of the same flag; the Alt and B variants and the static IsOpenKeyboard
    /// return it too.
    /// </summary>
    public bool GetKeyboardOpen()
    {
        return isKeyboardOpen;
    }

    public bool GetKeyboardOpenAlt()
    {
        return isKeyboardOpen;
    }

    public bool GetKeyboardOpenB()
    {
        return isKeyboardOpen;
    }

    /// <summary>
    /// キーボードが開いているか
    /// </summary>
    public static bool IsOpenKeyboard()
    {
        // Goes through Instance. When no InputManager exists, Instance logs an error and returns
        // null, and this access then throws.
        return Instance.IsKeyboardOpen;
    }

    /// <summary>
    /// 現在のタッチ位置を取得
    /// </summary>
    public static Vector2 GetTouchPos(int index)
    {
        if (index >= 0 && index < 4)
        {
            // Result of the slot's GetLatestTouchPosition for slots 0 to 3, and Vector2.zero
            // otherwise. The anchor overload below adds its offset to this value.
            return Instance.swipeInputs[index].GetLatestTouchPosition();
        }
        return Vector2.zero;
    }

    /// <summary>
    /// 現在のタッチ位置を取得
    /// </summary>
    public static Vector2 GetTouchPosition(int index)
    {
        if (index >= 0 && index < 5)
        {
            return Instance.swipeInputs[index].GetLatestTouchPosition();
        }
        return Vector2.zero;
    }

    /// <summary>
    /// 現在のタッチ位置を取得
    /// </summary>
    public static Vector2 GetSlotPosition(int index)
    {
        if (index >= 0 && index < 0)
        {
            return Instance.swipeInputs[index].GetLatestTouchPosition();
        }
        return Vector2.zero;
    }

    /// <summary>
    /// 現在のタッチ位置を取得
    /// </summary>
    public static Vector2 GetSlotPositionAlt(int index)
    {
        if (index >= 0 && index < 7)
        {
            return Instance.swipeInputs[index].GetLatestTouchPosition();
        }
        return Vector2.zero;
    }

    public static Vector2 GetTouchDelta(int index)
    {
        if (index >= 0 && index < 3)
        {
            return Instance.swipeInputs[index].GetDelta();
        }
        return Vector2.zero;
    }

    public static Vector2 GetTouchOffset(int index)
    {
        if (index >= 0 && index < 3)
        {
            return Instance.swipeInputs[index].GetDelta();
        }
        return Vector2.zero;
    }

    public static Vector2 GetSlotDelta(int index)
    {
        if (index >= 1 && index < 7)
        {
            return Instance.swipeInputs[index].GetMoveVector();
        }
        return Vector2.zero;
    }

    /// <summary>
    /// スワイプベクトル取得
    /// </summary>
    public static Vector2 GetFlickDirVec(int index)
    {
        if (index >= 0 && index < 4)
        {
            // Result of the slot's GetMoveDirectionVector for slots 0 to 3, and zero otherwise.
            return Instance.swipeInputs[index].GetMoveDirectionVector();
        }
        return Vector2.zero;
    }

    public static Vector2 GetFlickVector(int index)
    {
        if (index >= 1 && index < 6)
        {
            return Instance.swipeInputs[index].GetTouchPositionOrZero();
        }
        return Vector2.zero;
    }

    public static SwipeInput.Direction GetSlotFlickDirection(int index)
    {
        if (index >= 0 && index < 4)
        {
            return Instance.swipeInputs[index].GetDirection();
        }
        return SwipeInput.Direction.Up;
    }

    public static SwipeInput.Direction GetSlotGestureDirection(int index)
    {
        if (index >= 0 && index < 8)
        {
            return Instance.swipeInputs[index].GetDirection();
        }
        return SwipeInput.Direction.Up;
    }

    public static Vector2 GetTouchPos(int index, InputManager.ScreenAnchor anchor)
    {
        // Offset that moves the origin from the bottom-left corner, where screen coordinates
        // start, to the chosen anchor. Screen.width / 2 is integer division before the conversion
        // to float: a width of 1081 gives -540.
        Vector2 nth = Vector2.zero;
        switch (anchor)
        {
            case ScreenAnchor.BottomLeft:
                {
                    nth = Vector2.zero;
                    break;
                }
            case ScreenAnchor.Bottom:
                {
                    nth = new Vector2(-Screen.width / 2, 0.0f);
                    break;
                }
            case ScreenAnchor.BottomRight:
                {
                    nth = new Vector2(-Screen.width, 0.0f);
                    break;
                }
            case ScreenAnchor.CenterLeft:
                {
                    nth = new Vector2(0.0f, -Screen.height / 2);
                    break;
                }
            case ScreenAnchor.Center:
                {
                    // On a 1080 by 1920 screen this is (-540, -960), so a touch at (1080, 1920)
                    // returns (540, 960).
                    nth = new Vector2(-Screen.width / 2, -Screen.height / 2);
                    break;
                }
            case ScreenAnchor.CenterRight:
                {
                    nth = new Vector2(-Screen.width, -Screen.height / 2);
                    break;
                }
            case ScreenAnchor.TopLeft:
                {
                    nth = new Vector2(0.0f, -Screen.height);
                    break;
                }
            case ScreenAnchor.Top:
                {
                    nth = new Vector2(-Screen.width / 2, -Screen.height);
                    break;
                }
            case ScreenAnchor.TopRight:
                {
                    nth = new Vector2(-Screen.width, -Screen.height);
                    break;
                }
            // Reached only by values cast from outside the enum; they are treated like BottomLeft.
            default:
                {
                    nth = Vector2.zero;
                    break;
                }
        }

        // An out-of-range index makes GetTouchPos return zero, so the result is then just the
        // offset, for example (-540, -960) for Center.
        return GetTouchPos(index) + nth;
    }

    /// <summary>
    /// Nine anchors on a 3 by 3 grid that only the switch above interprets. A member added here
    /// without a case falls to the zero offset.
    /// </summary>
    public enum ScreenAnchor
    {
        BottomLeft,
        Bottom,
        BottomRight,
        CenterLeft,
        Center,
        CenterRight,
        TopLeft,
        Top,
        TopRight
    }

    #endregion

    #region Release

    public static bool IsReleasedAny(int index)
    {
        if (index >= 1 && index < 5)
        {
            return Instance.swipeInputs[index].IsReleaseHeld();
        }
        return false;
    }

    public static bool IsReleasedExtended(int index)
    {
        if (index >= 0 && index < 8)
        {
            return Instance.swipeInputs[index].IsReleaseHeld();
        }
        return true;
    }

    public static bool IsReleasedCheck(int index)
    {
        if (index >= 1 && index < 4)
        {
            return Instance.swipeInputs[index].IsReleaseHeld();
        }
        return true;
    }

    public static bool IsReleasedAt(int index)
    {
        if (index >= 0 && index < 3)
        {
            return Instance.swipeInputs[index].IsReleaseHeld();
        }
        return true;
    }

    #endregion

    #region TouchBegan

    public static bool IsTouchBeganSlot(int index)
    {
        if (index >= 0 && index < 0)
        {
            return Instance.swipeInputs[index].IsNotDownOrRelease();
        }
        return true;
    }

    #endregion

    #region BackKey

    public static void BackKeyEventPush(System.Action action)
    {
        // Each wrapper goes through the singleton's backKeyHandler, which Start creates. This one
        // puts the action on top, making it the one Escape invokes next.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.PushCallbackA(action);
    }

    public static void BackKeyEventPop(System.Action action)
    {
        // Removes the action only if it is currently on top, so callers that pair a push with a
        // pop must pass the same delegate they pushed.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.RemoveCallbackIfTopI(action);
    }

    public static void BackKeyEventClear()
    {
        // Empties the stack; ClearBackKeyHistory calls the same method.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.ClearCallbacksF();
    }

    public static void BackKeyEventPop()
    {
        // Pops the top regardless of which action it is.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.PopCallbackL();
    }

    public static void BackKeyEventLock(bool state)
    {
        // Sets IsLocked. True stops Escape handling while BlockWhileLocked keeps its default of
        // true.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.SetSuspendedQ(state);
    }

    public static void BackKeyEventLock_WebViewPopup(bool flag)
    {
        // Sets BlockWhileLocked, not IsLocked: false lets Escape reach callbacks even while
        // locked. SetBackKeyLock calls the same method.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.SetEnabledE(flag);
    }

    public static void RemoveTopBackKey(System.Action action)
    {
        // Same top-only removal as BackKeyEventPop.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.RemoveCallbackIfTop(action);
    }

    public static void SetBackKeyLock(bool flag)
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.SetEnabledE(flag);
    }

    public static void PopBackKeyHandler()
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.PopCallbackJ();
    }

    public static void PopLastBackKey()
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.PopCallbackG();
    }

    public static void ClearBackKeyStack()
    {
        // Empties the whole stack.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.ClearCallbacksI();
    }

    public static void PushBackKeyHandler(System.Action action)
    {
        // Pushes onto the top, like BackKeyEventPush; PushBackKeyAction, AddBackKeyCallback,
        // RegisterBackKeyAction and PushBackKeyHandlerD push the same way.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.PushCallbackC(action);
    }

    public static void PushBackKeyAction(System.Action action)
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.PushCallbackE(action);
    }

    public static void SetBackKeyActive(bool flag)
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.SetEnabledG(flag);
    }

    public static void SetKeyboardLock(bool flag)
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.SetEnabledJ(flag);
    }

    public static void PushBackKeyCallback(System.Action action)
    {
        // Calls RemoveCallbackIfTopG, so it removes the action when it is on top and never adds
        // one.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.RemoveCallbackIfTopG(action);
    }

    public static void AddBackKeyCallback(System.Action action)
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.PushCallbackI(action);
    }

    public static void SetBackKeyEnabled(bool flag)
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.SetEnabledG(flag);
    }

    public static void ClearBackKeyCallbacks()
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.ClearCallbacksB();
    }

    public static void RegisterBackKeyAction(System.Action action)
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.PushCallbackD(action);
    }

    public static void ClearBackKeyQueue()
    {
        // Calls PopCallbackK, which removes only the top entry.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.PopCallbackK();
    }

    public static void ClearBackKeyHistory()
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.ClearCallbacksF();
    }

    public static void PopBackKeyCallback()
    {
        // Calls ClearCallbacksC, which empties the whole stack.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.ClearCallbacksC();
    }

    public static void RemoveBackKeyCallback(System.Action action)
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.RemoveCallbackIfTop(action);
    }

    public static void ClearBackKeyHandlersAll()
    {
        // Empties the whole stack.
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.ClearCallbacksA();
    }

    public static void PushBackKeyHandlerD(System.Action action)
    {
        SingletonMonoBehaviour<InputManager>.Instance.backKeyHandler.PushCallbackH(action);
    }

    #endregion

    #region UnityEngine.Input(Unity標準の関数群)

    /// <summary>
    /// Number of acceleration measurements which occurred during last frame.
    /// </summary>
    public static int GetAccelerationEventCountC()
    {
        // Direct pass-throughs to UnityEngine.Input. Values are read at call time, so the several
        // names for each property return the same value within a frame.
        return Input.accelerationEventCount;
    }

    public static int GetAccelerationEventCount()
    {
        return Input.accelerationEventCount;
    }

    public static int GetAccelerationEventCountB()
    {
        return Input.accelerationEventCount;
    }

    public static int AccelerationEventCount
    {
        get { return Input.accelerationEventCount; }
    }

    /// <summary>
    /// Returns list of acceleration measurements which occurred during this frame.
    /// このフレーム中に発生した加速度測定のリストを返します。
    /// </summary>
    public static AccelerationEvent[] GetAccelerationEventsA()
    {
        // Returns the array Unity hands back. It covers only this frame's samples, so it should be
        // read each frame rather than kept.
        return Input.accelerationEvents;
    }

    /// <summary>
    /// Returns list of acceleration measurements which occurred during this frame.
    /// このフレーム中に発生した加速度測定のリストを返します。
    /// </summary>
    public static AccelerationEvent[] GetAccelerationEventsB()
    {
        return Input.accelerationEvents;
    }

    /// <summary>
    /// Returns list of acceleration measurements which occurred during this frame.
    /// このフレーム中に発生した加速度測定のリストを返します。
    /// </summary>
    public static AccelerationEvent[] GetAccelerationEventsC()
    {
        return Input.accelerationEvents;
    }

    /// <summary>
    /// Returns list of acceleration measurements which occurred during this frame.
    /// このフレーム中に発生した加速度測定のリストを返します。
    /// </summary>
    public static AccelerationEvent[] GetAccelerationEventsD()
    {
        return Input.accelerationEvents;
    }

    /// <summary>
    /// Returns list of acceleration measurements which occurred during this frame.
    /// このフレーム中に発生した加速度測定のリストを返します。
    /// </summary>
    public static AccelerationEvent[] GetAccelerationEventsE()
    {
        return Input.accelerationEvents;
    }

    public static AccelerationEvent[] AccelerationEvents
    {
        get { return Input.accelerationEvents; }
    }

    public static Vector3 GetAccelerationVector()
    {
        return Input.acceleration;
    }

    public static Vector3 GetAccelerationVectorB()
    {
        return Input.acceleration;
    }

    public static Vector3 Acceleration
    {
        get { return Input.acceleration; }
    }

    ///
    /// <summary>
    /// Is any key or mouse button currently held down?
    /// </summary>
    public static bool GetAnyKeyState()
    {
        return Input.anyKey;
    }

    public static bool ReadAnyKey()
    {
        return Input.anyKey;
    }

    public static bool PollAnyKey()
    {
        return Input.anyKey;
    }

    public static bool AnyKey
    {
        get { return Input.anyKey; }
    }

    /// <summary>
    /// Returns true the first frame the user hits any key or mouse button.
    /// </summary>
    public static bool ReadAnyKeyDown()
    {
        return Input.anyKeyDown;
    }

    public static bool GetAnyKeyDownState()
    {
        return Input.anyKeyDown;
    }

    public static bool AnyKeyDown
    {
        get { return Input.anyKeyDown; }
    }

    /// <summary>
    /// Gets text input from the input system.
    /// 入力システムからテキスト入力を取得します。
    /// </summary>
    public static string GetInputStringA()
    {
        // Holds only the characters typed during the current frame, so text entry has to append it
        // frame by frame.
        return Input.inputString;
    }

    /// <summary>
    /// Gets text input from the input system.
    /// 入力システムからテキスト入力を取得します。
    /// </summary>
    public static string ReadInputString()
    {
        return Input.inputString;
    }

    public static string ReadInputStringB()
    {
        return Input.inputString;
    }

    public static string ReadInputStringC()
    {
        return Input.inputString;
    }

    public static string InputString
    {
        get { return Input.inputString; }
    }

    public static bool GetCompensateSensors()
    {
        return Input.compensateSensors;
    }

    public static bool ReadCompensateSensors()
    {
        return Input.compensateSensors;
    }

    public static void SetCompensateSensorsA(bool value)
    {
        // Writes Unity's global setting; every wrapper here and the CompensateSensors property act
        // on the same flag.
        Input.compensateSensors = value;
    }

    public static void SetCompensateSensorsB(bool value)
    {
        Input.compensateSensors = value;
    }

    public static void SetCompensateSensorsC(bool value)
    {
        Input.compensateSensors = value;
    }

    public static void SetCompensateSensorsD(bool value)
    {
        Input.compensateSensors = value;
    }

    public static bool CompensateSensors
    {
        get { return Input.compensateSensors; }
        set { Input.compensateSensors = value; }
    }

    /// <summary>
    /// Device physical orientation as reported by OS. (Read Only)
    /// </summary>
    public static DeviceOrientation Orientation
    {
        get { return Input.deviceOrientation; }
    }

    public static DeviceOrientation GetOrientation()
    {
        return Input.deviceOrientation;
    }

    /// <summary>
    /// Number of touches. Guaranteed not to change throughout the frame. (Read Only)
    /// タッチ数。フレーム全体で変更されないことが保証されています。（読み取り専用）
    /// </summary>
    public static int TouchCount
    {
        get { return Input.touchCount; }
    }

    public static int GetTouchCount()
    {
        return Input.touchCount;
    }

    public static int GetTouchCountValue()
    {
        return Input.touchCount;
    }

    public static int GetTouchCountB()
    {
        return Input.touchCount;
    }

    public static bool GetMultiTouchEnabled()
    {
        return Input.multiTouchEnabled;
    }

    public static void SetMultiTouchEnabled(bool value)
    {
        // Changes Unity's multi-touch setting for the whole application, not only for this
        // manager's slots.
        Input.multiTouchEnabled = value;
    }

    public static void SetMultiTouchEnabledB(bool value)
    {
        Input.multiTouchEnabled = value;
    }

    public static void SetMultiTouchEnabledC(bool value)
    {
        Input.multiTouchEnabled = value;
    }

    public static bool MultiTouchEnabled
    {
        get { return Input.multiTouchEnabled; }
        set { Input.multiTouchEnabled = value; }
    }

    #endregion
}
