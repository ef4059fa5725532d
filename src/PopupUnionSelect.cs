/*
 * Fills two text fields, stores the caller's callback and opens the popup with a localized title
 * chosen by whether the tutorial is still running. The callback is stored in one shared field and
 * overwritten by every Show or Open call. It is never called directly: a button handler attaches
 * it to the Hidden event, so it runs only after the popup has been hidden. Each handler plays a
 * sound effect and closes the popup either way.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupUnionSelect : PopupBase
{

    [SerializeField]
    private Text m_UnionText;
    [SerializeField]
    private Text m_DescText;

    /// <summary>
    /// Set by each Show or Open call before the popup opens, so a handler attaches the callback
    /// from the most recent call.
    /// </summary>
    private Action<PopupBase> m_DecideAction;

    /// <summary>
    /// Index 0 is the decide path here: it plays sound 8 and attaches the stored callback to
    /// Hidden, while any other index only plays sound 4.
    /// </summary>
    protected void OnDecisionSelected(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
		if (buttonIndex == 0) {
			SoundManager.PlaySE (8u, false);
			this.Hidden += this.m_DecideAction;
		} else {
			SoundManager.PlaySE (4u, false);
		}
        this.Close();
    }

    /// <summary>
    /// Same decide rule as OnDecisionSelected, but the non-decide branch plays sound 5 with the
    /// flag set to true.
    /// </summary>
    protected void OnAlternateDecision(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
		if (buttonIndex == 0) {
			SoundManager.PlaySE (8u, false);
			this.Hidden += this.m_DecideAction;
		} else {
			SoundManager.PlaySE (5u, true);
		}
        this.Close();
    }

    public void ShowUnionConfirm(string unionText, string descText, Action onDecide)
    {
        this.m_UnionText.text = unionText;
        this.m_DescText.text = descText;
        // Wraps the parameterless callback to fit the Action<PopupBase> signature that Hidden
        // takes; the popup argument is ignored.
        this.m_DecideAction = delegate(PopupBase popup)
        {
            onDecide.Invoke();
        };
		string titleKey = (!TutorialManager.IsNotEnded) ? "mst_union_id" : "consumePurchaseFailedEvent: ";
		// The delegate handed to base.Open calls the override with index 1, which takes the decide
		// branch and schedules onDecide.
		base.Open(TextLocalizer.GetText(titleKey, string.Empty), delegate
                {
                    this.OnButtonPressed(1);
                });
    }

    /// <summary>
    /// Only index 1 counts as a decision here, unlike the protected handlers that treat index 0 as
    /// the decision.
    /// </summary>
    protected override void OnButtonPressed(int buttonIndex)
    {
		base.OnButtonPressed(buttonIndex);
		if (buttonIndex == 1) {
			SoundManager.PlaySE (2u, false);
		// Subscribing instead of invoking defers onDecide until the popup has been hidden after
		// base.Close.
		this.Hidden += this.m_DecideAction;
		} else {
			SoundManager.PlaySE (3u, false);
		}
        base.Close();
    }

    /// <summary>
    /// Index 0 attaches the callback; both branches play sound 7 and differ only in the flag
    /// passed.
    /// </summary>
    protected void OnSecondaryOption(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
		if (buttonIndex == 0) {
			SoundManager.PlaySE (7u, true);
			this.Hidden += this.m_DecideAction;
		} else {
			SoundManager.PlaySE (7u, false);
		}
        this.Close();
    }

    /// <summary>
    /// Same sounds as the override, but the decision is on index 0 instead of 1.
    /// </summary>
    protected void OnTertiaryOption(int buttonIndex)
    {
        base.OnButtonPressed(buttonIndex);
		if (buttonIndex == 0) {
			SoundManager.PlaySE (2u, false);
			this.Hidden += this.m_DecideAction;
		} else {
			SoundManager.PlaySE (3u, false);
		}
        this.Close();
    }

    public void ShowDeckEmptyConfirm(string unionText, string descText, Action onDecide)
    {
        this.m_UnionText.text = unionText;
        this.m_DescText.text = descText;
        this.m_DecideAction = delegate(PopupBase popup)
        {
            onDecide.Invoke();
        };
		string titleKey = (!TutorialManager.IsNotEnded) ? "unitedit_deck_empty_title" : ".unity3d";
		base.Open(TextLocalizer.GetText(titleKey, string.Empty), delegate
                {
                    this.OnButtonPressed(1);
                });
    }

    /// <summary>
    /// Unlike the Show methods, this delegate passes index 0, so the override plays sound 3 and
    /// closes without attaching the callback.
    /// </summary>
    public void Open(string unionText, string descText, Action onDecide)
    {
        this.m_UnionText.text = unionText;
        this.m_DescText.text = descText;
        this.m_DecideAction = delegate(PopupBase popup)
        {
            onDecide.Invoke();
        };
		string titleKey;
		if (TutorialManager.IsNotEnded) {
			titleKey = "popup_unionselect_title";
		} else {
			titleKey = "popup_unionbattle_unionselect_title";
		}
		base.Open(TextLocalizer.GetText(titleKey, string.Empty), delegate
                {
					this.OnButtonPressed(0);
                });
    }

    public void ShowRewardNotice(string unionText, string descText, Action onDecide)
    {
        this.m_UnionText.text = unionText;
        this.m_DescText.text = descText;
        this.m_DecideAction = delegate(PopupBase popup)
        {
            onDecide.Invoke();
        };
		string titleKey = (!TutorialManager.IsNotEnded) ? "注意" : "result_reward_title_reward";
		base.Open(TextLocalizer.GetText(titleKey, string.Empty), delegate
                {
					this.OnButtonPressed(1);
                });
    }

    /// <summary>
    /// Index 1 decides, as in the override, but the decide branch plays sound 8 with the flag set
    /// to true.
    /// </summary>
    protected void OnQuaternaryOption(int buttonIndex)
    {
		base.OnButtonPressed(buttonIndex);
		if (buttonIndex == 1) {
			SoundManager.PlaySE (8u, true);
		this.Hidden += this.m_DecideAction;
		} else {
			SoundManager.PlaySE (2u, false);
		}
        base.Close();
    }

    public void ShowGreenConfirm(string unionText, string descText, Action onDecide)
    {
        this.m_UnionText.text = unionText;
        this.m_DescText.text = descText;
        this.m_DecideAction = delegate(PopupBase popup)
        {
            onDecide.Invoke();
        };
		string titleKey = (!TutorialManager.IsNotEnded) ? "\n" : "green";
		base.Open(TextLocalizer.GetText(titleKey, string.Empty), delegate
                {
                    this.OnButtonPressed(1);
                });
    }

    public void ShowQuestStartConfirm(string unionText, string descText, Action onDecide)
    {
        this.m_UnionText.text = unionText;
        this.m_DescText.text = descText;
        this.m_DecideAction = delegate(PopupBase popup)
        {
            onDecide.Invoke();
        };
		string titleKey = (!TutorialManager.IsNotEnded) ? "null" : "quest_start";
		base.Open(TextLocalizer.GetText(titleKey, string.Empty), delegate
                {
					this.OnButtonPressed(1);
                });
    }

    /// <summary>
    /// Index 1 decides with sound 3; any other index plays sound 8 and closes without calling back.
    /// </summary>
    protected void OnQuinaryOption(int buttonIndex)
    {
		base.OnButtonPressed(buttonIndex);
		if (buttonIndex == 1) {
			SoundManager.PlaySE (3u, false);
		this.Hidden += this.m_DecideAction;
		} else {
			SoundManager.PlaySE (8u, true);
		}
        base.Close();
    }
}
