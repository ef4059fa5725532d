/*
 * Keeps two groups of GameObjects in opposite states. When the flag is on, each non-null entry of
 * the on array is activated and each non-null entry of the off array is deactivated, and the
 * reverse happens when the flag is off. Writes go through the IsOn setter, which stores the flag
 * and then calls UpdateActive, so Switch and the alias properties refresh the objects at once.
 */
using UnityEngine;

/// <summary>
/// オブジェクトのアクティブのオン、オフ切り替えを行うクラス
/// </summary>
[ExecuteInEditMode]
public class SwitchObject : MonoBehaviour {

    [SerializeField][Header("--オンオフ")]
    private bool m_IsOn;

	//----------------------------------------------------------------
	[Header("--オンオブジェクト")]
    [SerializeField]
    private GameObject[] m_OnObjects;

	//----------------------------------------------------------------
	[SerializeField]
	[Header("--オフオブジェクト")]
	private GameObject[] m_OffObjects;

	//----------------------------------------------------------------------
    private void UpdateActive() {
        for (int i = 0; i < m_OnObjects.Length; ++i) {
            if (m_OnObjects[i] != null) {
                m_OnObjects[i].SetActive(IsOn);
            }
        }
        for (int i = 0; i < m_OffObjects.Length; ++i) {
            if (m_OffObjects[i] != null) {
                m_OffObjects[i].SetActive(!IsOn);
            }
        }
    }

	//----------------------------------------------------------------------
	public void Switch() {
		// Toggling through the property rather than the field makes the objects update in the same
		// call.
		IsOn = !IsOn;
	}

	//----------------------------------------------------------------------
	public bool IsOn {
        get {
            return m_IsOn;
        }
        set {
            m_IsOn = value;
            UpdateActive();
        }
    }

	// The same on/off state read and set under other names.
	public bool HEMABLEMLCB { get { return IsOn; } set { IsOn = value; } }
	public bool On { get { return IsOn; } set { IsOn = value; } }
	public bool CheckIsOn() { return IsOn; }
	public bool PeekIsOn() { return IsOn; }

	//----------------------------------------------------------------------
	void OnValidate() {
        // Inspector edits write m_IsOn directly and bypass the setter, so this call is what brings
        // the objects in line with the edited flag.
        UpdateActive();
    }

	//----------------------------------------------------------------
	public GameObject[] GetOffObjects() {
        return m_OffObjects;
    }

	//----------------------------------------------------------------
	public GameObject[] GetOnObjects() {
        return m_OnObjects;
    }

	//----------------------------------------------------------------------
} // class SwitchObject
