/*
 * Gathers the ToggleContents components under this object, sorts them by Id, switches one on and
 * forwards each toggle's changes through ToggleStateChanged. The array is filled lazily by the
 * Toggles getter or in Start. Indices from GetOnToggleID and GetContent follow the sorted order.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ToggleGroupContents : MonoBehaviour
{
    [Header ( "--非アクティブオブジェクトも含めるか" )]
    [SerializeField]
    private bool m_IncludeInactive = true;

		private ToggleContents[] childTGC;

		public event Action<bool, bool, int> ToggleStateChanged;

		public ToggleContents[] Toggles
		{
			get {
				if ( this.childTGC == null )
					this.ResetChildReference ( 0u );
				return this.childTGC;
			}
			set { this.childTGC = value; }
		}

		public ToggleContents[] GetToggles() { return this.Toggles; }

		public int ToggleCount
		{
			get{ return this.Toggles.Length; }
		}

		private void Start ()
		{
			if ( this.childTGC == null )
				this.ResetChildReference ( 0u );
		}

		// 指定IDのTGCを指定値でセットする
		public void ResetChildReference ( uint nSet=0 )
		{
			this.childTGC = this.GetComponentsInChildren<ToggleContents> ( this.m_IncludeInactive );
			if ( this.childTGC == null )	// コンポーネント無しが該当
				return;
			// ソートしてから数える
			ToggleContents[] tgcClones = this.Toggles;
			// Toggles returns the array just assigned, so this sorts childTGC in place.
			Array.Sort ( tgcClones, CompareTCSortPattern );	// ソート処理
			// An out-of-range index returns here, before any Init call.
			if ( nSet >= this.childTGC.Length )
				return;
			tgcClones[nSet].ToggleComponent.isOn = true;
			for ( int i=0; i<this.Toggles.Length; i++ ) {
				(this.Toggles)[i].Init ( OnToggleChanged );
			}
		}

		public int GetOnToggleID()
		{
			for ( int i=0; i<this.Toggles.Length; i++ ) {
				if ( this.Toggles[i].ToggleComponent.isOn )
					return i;
			}
			// -1 means no toggle is on.
			return -1;
		}

		// TC検索
		public ToggleContents GetContent(int nTCSearchFunc)
		{
			return this.Toggles [nTCSearchFunc];
		}

		private void OnToggleChanged(bool isOn, bool changed, int id)
		{
			if ( ToggleStateChanged != null )
				ToggleStateChanged ( isOn, changed, id );
		}

		private static int CompareTCSortPattern(ToggleContents a, ToggleContents b)
		{
			// Ascending Id: Ids 3 and 5 give -2, so 3 sorts first.
			return a.Id - b.Id;
		}
}
