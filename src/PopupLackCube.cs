/*
 * Shows a popup telling the player how many cubes they lack and, for one button index, opens the
 * shop once the popup closes. Every Show method fills m_LackText from a localized format string
 * and the needed count, then calls Open with a callback that routes to OnButtonPressed with index
 * 0 or 1. OnButtonPressed and the OnSound handlers share one pattern: play a sound and call the
 * base handler. Then, for one chosen index, append the static closeCallback to Closed. Finally,
 * close through a method that plays a second sound before Close, so the shop opener is subscribed
 * before Close runs.
 */
using System;
/// <summary>
/// キューブ不足
/// </summary>
public class PopupLackCube : PopupBase
{
	/// <summary>
	/// Must be assigned in the Inspector; it starts null, and every Show method writes to its text,
	/// so it would throw if left unset.
	/// </summary>
	[UnityEngine.SerializeField][UnityEngine.Header("--不足数")]
	UnityEngine.UI.Text m_LackText = null;

	/// <summary>
	/// Static, so a single delegate that opens the shop is created lazily on first use and shared
	/// by every PopupLackCube instance; it ignores the popup it is passed.
	/// </summary>
	private static Action<PopupBase> closeCallback;

	 /// <summary>
	 /// Key of the localized format string whose first placeholder receives the needed cube count.
	 /// </summary>
	 private static readonly string COMMON_ITEM_COUNT_KO = "common_item_count_ko";

	/// <summary>
	/// The count fills placeholder {0} of the localized format; for example, a format of "x{0}"
	/// with needcube 5 yields "x5". The callback handed to Open presses index 0, which
	/// OnButtonPressed handles as a plain close without the shop.
	/// </summary>
	public void Init(string text , int needcube)
	{
		m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
		Open(text , () => {
			OnButtonPressed(0);
		});
	}

    /// <summary>
    /// ShowLackDialog and its Alt variants repeat Init step for step except for the index their
    /// Open callback passes. Init and every variant other than AltC and AltF pass 0.
    /// </summary>
    public void ShowLackDialog(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

    public void ShowLackDialogAlt(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

    public void ShowLackDialogAltB(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

    /// <summary>
    /// Passes index 1, so when the callback runs, OnButtonPressed attaches the shop opener to
    /// Closed before the popup closes.
    /// </summary>
    public void ShowLackDialogAltC(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(1);
        });
    }

    public void ShowLackDialogAltD(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

    public void ShowLackDialogAltE(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

    /// <summary>
    /// Like AltC, passes index 1, so closing this dialog leads on to the shop.
    /// </summary>
    public void ShowLackDialogAltF(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(1);
        });
    }

    public void ShowLackDialogAltG(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

    public void ShowLackDialogAltH(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

    public void ShowLackDialogAltI(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

    public void ShowLackDialogAltJ(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

    public void ShowLackDialogAltK(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

    public void ShowLackDialogAltL(string text, int needcube)
    {
        m_LackText.text = string.Format(TextLocalizer.GetText(COMMON_ITEM_COUNT_KO, string.Empty), needcube);
        Open(text, () => {
            OnButtonPressed(0);
        });
    }

	/// <summary>
	/// Order matters here. The base handler runs first. Then, for index 1, closeCallback is added
	/// to Closed, and only after that does OnEnter play its sound and call Close, so the shop
	/// opener is already subscribed when Close runs. A press therefore plays sound 2 and then sound
	/// 6.
	/// </summary>
	protected override void OnButtonPressed(int idx)
	{
		SoundManager.PlaySE(2u, false);
		base.OnButtonPressed(idx);
		if (idx == 1)
		{
			// Lazy creation means one delegate instance is built once and reused across presses
			// and instances.
			if (closeCallback == null)
			{
				closeCallback = popup => ShopManager.OpenShop();
			}
			// Adds the shared delegate to this popup's Closed, so this popup's close leads to
			// ShopManager.OpenShop.
			Closed += closeCallback;
		}
		OnEnter();
	}

    /// <summary>
    /// The OnSound handlers follow OnButtonPressed's pattern but vary the first sound, its flag,
    /// the index that triggers the shop and the closing method. This one reacts to index 0 and ends
    /// with CloseWithSound0AltC, so a press plays sound 7 with the flag set, then sound 0.
    /// </summary>
    protected void OnSound7Index0Loop(int idx)
    {
        SoundManager.PlaySE(7u, true);
        base.OnButtonPressed(idx);
        if (idx == 0)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound0AltC();
    }

    /// <summary>
    /// Index 0 triggers the shop here; closing goes through CloseWithSound7Loop, so sound 2 plays
    /// and then sound 7 with the flag set.
    /// </summary>
    protected void OnSound2Index0(int idx)
    {
        SoundManager.PlaySE(2u, false);
        base.OnButtonPressed(idx);
        if (idx == 0)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound7Loop();
    }

    /// <summary>
    /// Index 1 triggers the shop; CloseWithSound0LoopC supplies the second sound, 0 with the flag
    /// set.
    /// </summary>
    protected void OnSound6Index1(int idx)
    {
        SoundManager.PlaySE(6u, false);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound0LoopC();
    }

    /// <summary>
    /// Unlike the other OnSound handlers, this one closes through OnEnter, so it plays sound 2 with
    /// the flag set followed by sound 6.
    /// </summary>
    protected void OnSound2Index0Loop(int idx)
    {
        SoundManager.PlaySE(2u, true);
        base.OnButtonPressed(idx);
        if (idx == 0)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        OnEnter();
    }

    protected void OnSound0Index1(int idx)
    {
        SoundManager.PlaySE(0u, false);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound7LoopAlt();
    }

    protected void OnSound1Index12(int idx)
    {
        SoundManager.PlaySE(1u, false);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound7Loop();
    }

    protected void OnSound7Index1Loop(int idx)
    {
        SoundManager.PlaySE(7u, true);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound0();
    }

    protected void OnSound7Index1(int idx)
    {
        SoundManager.PlaySE(7u, false);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound0AltB();
    }

    /// <summary>
    /// Shares its closing call, CloseWithSound8Alt, with OnSound3Index0; the two differ in the
    /// first sound's flag and the triggering index.
    /// </summary>
    protected void OnSound3Index1Loop(int idx)
    {
        SoundManager.PlaySE(3u, true);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound8Alt();
    }

    /// <summary>
    /// Same sound as OnSound3Index1Loop but without the flag, and index 0 rather than 1 opens the
    /// shop.
    /// </summary>
    protected void OnSound3Index0(int idx)
    {
        SoundManager.PlaySE(3u, false);
        base.OnButtonPressed(idx);
        if (idx == 0)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound8Alt();
    }

    protected void OnSound7Index1LoopAlt(int idx)
    {
        SoundManager.PlaySE(7u, true);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound5();
    }

    protected void OnSound4Index0(int idx)
    {
        SoundManager.PlaySE(4u, false);
        base.OnButtonPressed(idx);
        if (idx == 0)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound7LoopAlt();
    }

    protected void OnSound2Index0LoopAlt(int idx)
    {
        SoundManager.PlaySE(2u, true);
        base.OnButtonPressed(idx);
        if (idx == 0)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound1();
    }

    /// <summary>
    /// Index 1 variant that closes through CloseWithSound0LoopC, the same closing step as
    /// OnSound6Index1.
    /// </summary>
    protected void OnSound1Index1(int idx)
    {
        SoundManager.PlaySE(1u, false);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound0LoopC();
    }

    protected void OnSound4Index0Loop(int idx)
    {
        SoundManager.PlaySE(4u, true);
        base.OnButtonPressed(idx);
        if (idx == 0)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound0Loop();
    }

    protected void OnSound2Index1Loop(int idx)
    {
        SoundManager.PlaySE(2u, true);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound2Loop();
    }

    /// <summary>
    /// For example, pressing index 0 plays sound 3 with the flag set, subscribes the shop opener,
    /// then CloseWithSound0Loop plays sound 0 with the flag set and closes.
    /// </summary>
    protected void OnSound3Index0Loop(int idx)
    {
        SoundManager.PlaySE(3u, true);
        base.OnButtonPressed(idx);
        if (idx == 0)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound0Loop();
    }

    protected void OnSound4Index1Loop(int idx)
    {
        SoundManager.PlaySE(4u, true);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound0();
    }

    /// <summary>
    /// Index 1 triggers the shop; CloseWithSound1 adds sound 1 before closing, the same ending as
    /// OnSound2Index0LoopAlt.
    /// </summary>
    protected void OnSound2Index1Alt(int idx)
    {
        SoundManager.PlaySE(2u, false);
        base.OnButtonPressed(idx);
        if (idx == 1)
        {
            if (closeCallback == null)
            {
                closeCallback = popup => ShopManager.OpenShop();
            }
            Closed += closeCallback;
        }
        CloseWithSound1();
    }

    /// <summary>
    /// Closing step used by OnButtonPressed and OnSound2Index0Loop; it plays sound 6 without the
    /// flag before Close.
    /// </summary>
    public void OnEnter()
    {
        SoundManager.PlaySE(6u, false);
        Close();
    }

    /// <summary>
    /// Each CloseWith method plays one sound, passing its flag as the second PlaySE argument, then
    /// calls Close. Several behave identically, such as CloseWithSound0, CloseWithSound0Alt,
    /// CloseWithSound0AltB and CloseWithSound0AltC.
    /// </summary>
    public void CloseWithSound8()
    {
        SoundManager.PlaySE(8u, false);
        Close();
    }

    public void CloseWithSound7()
    {
        SoundManager.PlaySE(7u, false);
        Close();
    }

    /// <summary>
    /// Flag-set variant; CloseWithSound0LoopAlt, CloseWithSound0LoopB and CloseWithSound0LoopC make
    /// the same call and are reached from OnSound4Index0Loop, OnSound3Index0Loop, OnSound6Index1
    /// and OnSound1Index1 through Loop and LoopC.
    /// </summary>
    public void CloseWithSound0Loop()
    {
        SoundManager.PlaySE(0u, true);
        Close();
    }

    public void CloseWithSound4Loop()
    {
        SoundManager.PlaySE(4u, true);
        Close();
    }

    public void CloseWithSound1()
    {
        SoundManager.PlaySE(1u, false);
        Close();
    }

    public void CloseWithSound4()
    {
        SoundManager.PlaySE(4u, false);
        Close();
    }

    public void CloseWithSound7Alt()
    {
        SoundManager.PlaySE(7u, false);
        Close();
    }

    public void CloseWithSound1Alt()
    {
        SoundManager.PlaySE(1u, false);
        Close();
    }

    /// <summary>
    /// Closing step of OnSound7Index1LoopAlt.
    /// </summary>
    public void CloseWithSound5()
    {
        SoundManager.PlaySE(5u, false);
        Close();
    }

    public void CloseWithSound3Loop()
    {
        SoundManager.PlaySE(3u, true);
        Close();
    }

    public void CloseWithSound0()
    {
        SoundManager.PlaySE(0u, false);
        Close();
    }

    /// <summary>
    /// Closing step of OnSound2Index1Loop, so that handler plays sound 2 twice, both times with the
    /// flag set.
    /// </summary>
    public void CloseWithSound2Loop()
    {
        SoundManager.PlaySE(2u, true);
        Close();
    }

    public void CloseWithSound0LoopAlt()
    {
        SoundManager.PlaySE(0u, true);
        Close();
    }

    public void CloseWithSound0Alt()
    {
        SoundManager.PlaySE(0u, false);
        Close();
    }

    public void CloseWithSound2()
    {
        SoundManager.PlaySE(2u, false);
        Close();
    }

    public void CloseWithSound0LoopB()
    {
        SoundManager.PlaySE(0u, true);
        Close();
    }

    public void CloseWithSound0AltB()
    {
        SoundManager.PlaySE(0u, false);
        Close();
    }

    public void CloseWithSound0LoopC()
    {
        SoundManager.PlaySE(0u, true);
        Close();
    }

    /// <summary>
    /// Used by OnSound2Index0 and OnSound1Index12 as their second sound.
    /// </summary>
    public void CloseWithSound7Loop()
    {
        SoundManager.PlaySE(7u, true);
        Close();
    }

    public void CloseWithSound8Alt()
    {
        SoundManager.PlaySE(8u, false);
        Close();
    }

    public void CloseWithSound0AltC()
    {
        SoundManager.PlaySE(0u, false);
        Close();
    }

    public void CloseWithSound6Loop()
    {
        SoundManager.PlaySE(6u, true);
        Close();
    }

    /// <summary>
    /// Shared closing step for OnSound0Index1 and OnSound4Index0.
    /// </summary>
    public void CloseWithSound7LoopAlt()
    {
        SoundManager.PlaySE(7u, true);
        Close();
    }

    /// <summary>
    /// Last of the close helpers: plays sound 8 with the flag set, then calls Close.
    /// </summary>
    public void CloseWithSound8Loop()
    {
        SoundManager.PlaySE(8u, true);
        Close();
    }
}
