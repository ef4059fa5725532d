/*
 * Drives a uGUI Toggle's paired on, off and inactive object groups and plays a sound effect when
 * it turns on or off. Init subscribes OnValueChanged to the Toggle and runs it once silently, so
 * the objects match the starting state. Each later change goes through OnValueChanged, which calls
 * the stored callback with the new state, the previous state and the id, then shows and hides
 * objects and records the state in m_PrevIsOn. Code-driven changes through IsOn reuse this path
 * with sound turned off, and SetActive disables the Toggle and hides both groups.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class ToggleContents : MonoBehaviour
{
    [SerializeField]
    [Header("--ID")]
    private int m_Id;

    [UnityEngine.Header("--ONオブジェクト")]
    [UnityEngine.SerializeField]
    private GameObject[] m_OnObjects;

    [UnityEngine.Header("--OFFオブジェクト")]
    [UnityEngine.SerializeField]
    private GameObject[] m_OffObjects;

    [UnityEngine.Header("--非活性時のオブジェクト")]
    [UnityEngine.SerializeField]
    private GameObject[] m_InactiveObjects;

    [UnityEngine.Header("--ON SE")]
    [UnityEngine.SerializeField]
    private uint m_OnSeID;

    [UnityEngine.Header("--OFF SE (トグルグループで使う場合は0指定(使用しない)推奨)")]
    [UnityEngine.SerializeField]
    private uint m_OffSeID;
        private UnityEngine.UI.Toggle m_Toggle;

        private UnityEngine.UI.Text m_Text;

        private CircleOutline m_Outline;

        /// <summary>
        /// Last state seen by OnValueChanged; it gives the callback its second argument and decides
        /// which sound plays.
        /// </summary>
        private bool m_PrevIsOn;

        private System.Action<bool, bool, int> m_OnValueChangedCallback;

        /// <summary>
        /// Starts false, so sound stays off until Init or an IsOn set turns it on.
        /// </summary>
        private bool m_PlaySe;

        public CircleOutline Outline {
            get {
                // Reads m_Text directly instead of LabelText, so this stays null until LabelText
                // or its setter has filled m_Text.
                if (null == this.m_Outline && this.m_Text) {
                    this.m_Outline = this.m_Text.gameObject.GetComponent<CircleOutline>();
                }
                return this.m_Outline;
            }
            set {
                this.m_Outline = value;
            }
        }

        public int Id {
            get {
                return this.m_Id;
            }
            set {
                this.m_Id = value;
            }
        }

        public string DisplayedText {
            get {
                return this.m_Text != null ? this.m_Text.text : string.Empty;
            }
        }

        public bool IsOn {
            get {
                return this.ToggleComponent.isOn;
            }
            // Sound is off only for this assignment. It is turned on again afterwards even if it
            // was off before.
            set {
                this.m_PlaySe = false;
                this.ToggleComponent.isOn = value;
                this.m_PlaySe = true;
            }
        }

        public bool HEMABLEMLCB { get { return IsOn; } set { IsOn = value; } }
        public void SetIsOn (bool isOn) { IsOn = isOn; }

        /// <summary>Sets the state and the on/off objects without running the change callback.</summary>
        public bool IsOnNotCallOnValueChange {
            set {
                // If the value is unchanged, the Toggle raises no event and nothing is updated
                // either way.
                System.Action<bool, bool, int> callback = this.m_OnValueChangedCallback;
                this.m_OnValueChangedCallback = null;
                IsOn = value;
                this.m_OnValueChangedCallback = callback;
            }
        }

        public UnityEngine.UI.Text TextLabel { get { return LabelText; } }
        public CircleOutline TextEffect { get { return Outline; } }

        public UnityEngine.UI.Text LabelText {
            get {
                return this.m_Text ?? (this.m_Text = this.GetComponentInChildren<UnityEngine.UI.Text>());
            }
            set {
                this.m_Text = value;
            }
        }

        public UnityEngine.UI.Toggle ToggleComponent {
            get {
                return this.m_Toggle ?? (this.m_Toggle = this.GetComponent<UnityEngine.UI.Toggle>());
            }
            set {
                this.m_Toggle = value;
            }
        }

        public void SetActive (bool active)
        {
            // Disabling the Toggle makes OnValueChanged return early, so changes while inactive
            // neither update objects nor move m_PrevIsOn.
            this.ToggleComponent.enabled = active;
            for (int i = 0; i < this.m_InactiveObjects.Length; i++) {
                this.m_InactiveObjects[i].SetActive(!active);
            }
            if (!active) {
                int count = this.m_OnObjects.Length;
                for (int i = 0; i < count; i++) {
                    this.m_OnObjects[i].SetActive(false);
                }
                count = this.m_OffObjects.Length;
                for (int i = 0; i < count; i++) {
                    this.m_OffObjects[i].SetActive(false);
                }
                // Resetting to false means that after reactivation, a change to on counts as
                // off-to-on and plays the ON sound.
                this.m_PrevIsOn = false;
            } else {
                // Reactivation only restores the on/off objects. It does not call the callback,
                // play a sound or set the target graphic.
                bool isOn = this.ToggleComponent.isOn;
                int count = this.m_OnObjects.Length;
                for (int i = 0; i < count; i++) {
                    this.m_OnObjects[i].SetActive(isOn);
                }
                count = this.m_OffObjects.Length;
                for (int i = 0; i < count; i++) {
                    this.m_OffObjects[i].SetActive(!isOn);
                }
            }
        }

        public void Init (System.Action<bool, bool, int> callback)
        {
            // Each call adds another listener, so calling Init twice makes every change run
            // OnValueChanged twice.
            this.ToggleComponent.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<bool>(this.OnValueChanged));
            if (this.ToggleComponent.targetGraphic) {
                this.ToggleComponent.targetGraphic.enabled = !this.ToggleComponent.isOn;
            }
            this.m_PlaySe = false;
            this.m_OnValueChangedCallback = callback;
            // Runs the handler once so objects and the callback match the starting state; for a
            // Toggle already on with m_PrevIsOn still false, the callback gets (true, false, m_Id)
            // and no sound plays.
            this.OnValueChanged(this.ToggleComponent.isOn);
            this.m_PlaySe = true;
        }

        public void OnValueChanged (bool isOn)
        {
            if (!this.ToggleComponent.enabled) {
                return;
            }
            if (null != this.m_OnValueChangedCallback) {
                this.m_OnValueChangedCallback(isOn, this.m_PrevIsOn, this.m_Id);
            }
            if (this.m_PlaySe) {
                // A sound plays only on a real transition with a non-zero id: off to on plays the
                // ON sound, on to off plays the OFF sound.
                if (this.m_OnSeID != (uint)(0) && isOn && !this.m_PrevIsOn) {
                    SoundManager.PlaySE(this.m_OnSeID, false);
                }
                if (this.m_OffSeID != (uint)(0) && !isOn && this.m_PrevIsOn) {
                    SoundManager.PlaySE(this.m_OffSeID, false);
                }
            }
            if (this.ToggleComponent.targetGraphic) {
                // The target graphic is shown only while the Toggle is off.
                this.ToggleComponent.targetGraphic.enabled = !isOn;
            }
            int count = this.m_OnObjects.Length;
            for (int i = 0; i < count; i++) {
                this.m_OnObjects[i].SetActive(isOn);
            }
            count = this.m_OffObjects.Length;
            for (int i = 0; i < count; i++) {
                this.m_OffObjects[i].SetActive(!isOn);
            }
            this.m_PrevIsOn = isOn;
        }
}
