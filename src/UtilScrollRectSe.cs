/*
 * Plays a sound effect while a ScrollRect's content moves, limited by both distance and time.
 * Start hooks OnScrollValueChanged to the rect's onValueChanged event. Each change compares the
 * content's local position with the one recorded at the previous change, and a jump of at least
 * m_fDistance starts PlaySeCoroutine. That coroutine clears SeEnabled, plays the sound and sets
 * the flag again after m_fWaitSec, so further moves in that window stay silent. The many setters
 * and properties each write either ScrollEnabled or SeEnabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UtilScrollRectSe : MonoBehaviour
{
    [SerializeField, Header("--Scroll Rect")]
    private ScrollRect m_ScrollRect = null;

    [SerializeField, Header("--SE")]
    private uint m_uiSe = 7;

    [SerializeField, Header("--距離")]
    private float m_fDistance = 5.0f;

    [SerializeField, Header("--間隔(s)")]
    private float m_fWaitSec = 0.2f;

    /// <summary>
    /// Holds only the most recently started coroutine, which OnDestroy stops.
    /// </summary>
    Coroutine coroutine = null;

    Vector2 prePosition;

    RectTransform rtContent = null;

    private bool myinit = false;

    private bool scrollEnabled = true;

    public bool ScrollEnabled
    {
        get { return scrollEnabled; }
        set { scrollEnabled = value; }
    }

    public bool SeEnabled { get; set; }

    // The same two switches under the names the callers use.
    public bool IsScrollEnabled { get { return ScrollEnabled; } set { ScrollEnabled = value; } }
    public bool IsScrollable { get { return ScrollEnabled; } set { ScrollEnabled = value; } }
    public bool BBBPJGCBBEE { get { return ScrollEnabled; } set { ScrollEnabled = value; } }
    public bool CGOHLCOBOLE { get { return ScrollEnabled; } set { ScrollEnabled = value; } }
    public void SetScrollEnabled(bool on) { ScrollEnabled = on; }
    public void SetScrollEnabledF(bool on) { ScrollEnabled = on; }
    public void SetScrollActive(bool on) { ScrollEnabled = on; }
    public void SetDragEnabled(bool on) { ScrollEnabled = on; }
    public void SetTouchEnabled(bool on) { ScrollEnabled = on; }
    public void SetInputEnabled(bool on) { ScrollEnabled = on; }
    public void JIEFKPHBEKI(bool on) { ScrollEnabled = on; }
    public void PEHODLDOIEA(bool on) { ScrollEnabled = on; }
    public void HMDNMMPOPKK(bool on) { ScrollEnabled = on; }
    public void POJBGHPGCFJ(bool on) { ScrollEnabled = on; }
    public void BAEKNJJGBHE(bool on) { ScrollEnabled = on; }
    public void AMNHDCCFGGE(bool on) { ScrollEnabled = on; }
    public void GCCNAEJDEEG(bool on) { ScrollEnabled = on; }
    public void PEODMNIPOLB(bool on) { ScrollEnabled = on; }
    public void GPHAEMGMALA(bool on) { ScrollEnabled = on; }
    public void SetSeEnabledL(bool on) { SeEnabled = on; }
    public void SetSeEnabledE(bool on) { SeEnabled = on; }

    public bool m_bEndlessMode;

    public float HorizontalNormalizedPosition
    {
        get { return m_ScrollRect.horizontalNormalizedPosition; }
        set { m_ScrollRect.horizontalNormalizedPosition = value; }
    }

    void Start()
    {
        if (null == m_ScrollRect)
        {
            m_ScrollRect = GetComponent<ScrollRect>();
        }
        // Positions are read from the content's RectTransform rather than from the normalized
        // value passed to the listener.
        rtContent = m_ScrollRect.content.GetComponent<RectTransform>();
        prePosition = new Vector2(rtContent.localPosition.x, rtContent.localPosition.y);

        m_ScrollRect.onValueChanged.AddListener(OnScrollValueChanged);

        // Squared once here so the check compares squared lengths without a square root. The
        // default 5 becomes 25, so a move of 3 in x and 4 in y (9 + 16 = 25) just reaches it.
        m_fDistance *= m_fDistance;
        SeEnabled = true;
        myinit = false;
    }

    void OnDisable()
    {
        // Deactivation stops the pending wait, so the flag is restored here.
        SeEnabled = true;
    }

    void OnDestroy()
    {
        if (null != coroutine)
        {
            StopCoroutine(coroutine);
        }
    }

    /// <summary>
    /// Arms a one-shot skip: the next enabled value change plays nothing but still records the
    /// position.
    /// </summary>
    public void Reset()
    {
        myinit = true;
    }

    public void ClearSkipScroll()
    {
        myinit = false;
    }

    /// <param name="v">Scroll Rect Position</param>
    void OnScrollValueChanged(Vector2 v)
    {
        // While disabled, the position is not recorded either, so the first change after
        // re-enabling measures from the last position seen while enabled.
        if (false == ScrollEnabled)
        {
            return;
        }

        if (myinit == true)
        {
            myinit = false;
        }
        else if ((prePosition.x - rtContent.localPosition.x) * (prePosition.x - rtContent.localPosition.x) + (prePosition.y - rtContent.localPosition.y) * (prePosition.y - rtContent.localPosition.y) >= m_fDistance)
        {
            if (true == SeEnabled)
            {
                // Runs only while SeEnabled is true, and the coroutine clears that flag at once,
                // so at most one sound plays per wait period.
                coroutine = StartCoroutine(PlaySeCoroutine());
            }
        }
        // Updated after every enabled change, so the distance is measured per change and does not
        // add up across small moves.
        prePosition.Set(rtContent.localPosition.x, rtContent.localPosition.y);
    }

    private IEnumerator PlaySeCoroutine()
    {
        SeEnabled = false;
        SoundManager.PlaySE(m_uiSe, false);
        yield return new WaitForSeconds(m_fWaitSec);
        SeEnabled = true;
    }
}
