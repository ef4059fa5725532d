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
