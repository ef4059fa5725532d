/*
 * Shows an age-selection popup and reports its outcome through callbacks. Open stores the
 * callbacks; an age button or the close path records a status and closes, and OnDestroy later
 * calls the matching callback.
 */
using UnityEngine;
using System;

public class PopupShopAgeCheck : PopupBase
{
    private enum ExitResult : int
    {
        Close   = 0,
        Enter   = 1,
    }

    /// <summary>
    /// Starts as Close (0), so destruction without a selection runs the close callback.
    /// </summary>
    private ExitResult mStatus;

	private Action<int> mConfirm = null;
    private Action mClose = null;
    private int value;

    public void Open(string message, Action<int> confirm, Action close = null) {
        mConfirm = confirm;
        // A null close keeps any callback stored by an earlier Open.
        if (close != null) {
            mClose = close;
        }
        gameObject.SetActive (true);
        base.Open (message, ClosePopup);
    }

    public void AgeSelectBtn(int seldata)
    {
        SoundManager.PlaySE(2, false);
        value = seldata;
        mStatus = ExitResult.Enter;
        this.Close();
    }

    public void ClosePopup()
    {
        SoundManager.PlaySE(6, false);
        mStatus = ExitResult.Close;
        this.Close();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Callbacks run only on destruction, after Close.
        switch (mStatus)
        {
            case ExitResult.Enter:
                if (mConfirm != null)
                {
                    ScreenManager.LEFT_ARROW = true;
                    mConfirm(value);
                }
                break;
            case ExitResult.Close:
                if (mClose != null)
                {
                    mClose();
                }
                break;
        }
    }
}
