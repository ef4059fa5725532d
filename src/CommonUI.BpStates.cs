using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class CommonUI : CommonBehaviour<CommonUI>
{
    private partial struct KeyValueEntry
    {
        /// <summary>
        /// The chained this() zeroes every field first, which a struct constructor needs before it
        /// may call the property setters.
        /// </summary>
        /// <summary>The icon name, under the names the title setters read it by.</summary>
        public string ReadValue1() => iconName;
        public string ReadValue2() => iconName;
        public string ReadValue3() => iconName;
        public string ReadValue4() => iconName;
        public string ReadValue5() => iconName;
        public string ReadValue6() => iconName;
        public string ReadValue7() => iconName;
        public string ReadValue8() => iconName;
        public string ReadValue9() => iconName;
        public string ReadValue10() => iconName;

        public KeyValueEntry(string key, string iconName) : this()
        {
            Key = key;
            IconName = iconName;
        }

        /// <summary>
        /// The setter is private, so Key is fixed once the constructor has run.
        /// </summary>
        public string Key
        {
            get
            {
                return key;
            }
            private set
            {
                key = value;
            }
        }
    }

    /// <summary>Sets the BP gauge (value of maximum) and the BP count label.</summary>
    private sealed class BpContext
    {
        internal long BpValue;
        internal long BpMaximum;
        internal string BpLabel;
        internal void InitializeBpGage06(CommonUI ui) { ui.m_BpGage.Initialize(BpValue, BpMaximum, BpLabel); ui.m_BPNumText.text = BpLabel; }
    }

    /// <summary>Adds BpTarget to the BP gauge, tweened over BpFraction seconds.</summary>
    private sealed class BpAddState
    {
        internal long BpTarget;
        internal float BpFraction;
        internal void SetBpGageValue13(CommonUI ui) { ui.m_BpGage.SetValue(BpTarget, BpFraction); }
        internal void SetBpGageValue27(CommonUI ui) => SetBpGageValue13(ui);
    }

    private sealed partial class BpRecoveryState : IDisposable, IEnumerator, IEnumerator<object>
    {
    	private IEnumerator pointUI;
    	object IEnumerator.Current => current;
    	object IEnumerator<object>.Current => current;
    	public void Reset() => throw new NotSupportedException();
    	/// <summary>
    	/// Runs the BP/SP countdown (UpdatePointUI) and yields what it yields.
    	/// </summary>
    	public bool MoveNext()
    	{
    		pointUI = pointUI ?? owner.UpdatePointUI();
    		if (Disposing || !pointUI.MoveNext())
    		{
    			return false;
    		}
    		current = pointUI.Current;
    		return true;
    	}
        internal DateTime LastBpTick;

        internal DateTime LastSpTick;

        internal CommonUI owner;

        internal object current;

        internal bool Disposing;

        internal int state;

        [DebuggerHidden]
        public BpRecoveryState()
        {
        }

        [DebuggerHidden]
        public void Dispose()
        {
            this.Disposing = true;
            // The state is set to -1 so that the routine ends and does not resume after disposal.
            this.state = -1;
        }
    }
}
