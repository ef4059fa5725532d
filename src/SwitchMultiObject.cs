/*
 * Shows one GameObject from a serialized list by index and deactivates the rest, skipping null
 * slots. Switch clamps the requested index into the list range, stores it, then walks the list and
 * activates only the entry at that index. The other switch methods all route through Switch, and
 * OnValidate reapplies the stored index after inspector edits.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// オブジェクトのアクティブのオン、オフ切り替えを行うクラス
/// </summary>
[ExecuteInEditMode]
public class SwitchMultiObject : MonoBehaviour {

    [SerializeField][Header("--表示インデックス")]
    private int m_Index;

	[Header("--切り替えオブジェクト")]
	[SerializeField]
    private List<GameObject> m_SwitchObjects;

    public List<GameObject> GetSwitchObjects() {
        return m_SwitchObjects;
    }

    private void UpdateActive() {
        for (int i = 0; i < m_SwitchObjects.Count; ++i) {
            if ( m_SwitchObjects[i] != null ) {
                m_SwitchObjects[i].SetActive( m_Index == i );
            }
        }
    }

    private void OnValidate() {
        Switch(m_Index);
    }

    public int Index {
        get {
            return m_Index;
        }
    }

    public int Count {
        get {
            return m_SwitchObjects.Count;
        }
    }

    // Switch under the names the callers use.
    public void SwitchTo(int index) { Switch(index); }
    public void SwitchIndex(int index) { Switch(index); }
    public void SwitchImmediate(int index) { Switch(index); }
    public void SwitchDisabled(int index) { Switch(index); }
    public void EFBFMNDHAJE(int index) { Switch(index); }

    public void Switch(int index) {
        // For a list of 3, Switch(5) stores 2 and Switch(-1) stores 0.
        m_Index = Mathf.Clamp(index, 0, Count-1);
        UpdateActive();
    }
}
