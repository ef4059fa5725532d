/*
 * Draws a fill gauge by resizing a child RectTransform to a fraction of this object's
 * RectTransform along one axis. Direction pins the child to the edge the fill starts from. Amount
 * clamps the fraction and resizes the child, so set Direction before Amount.
 */
using UnityEngine;

[ExecuteInEditMode()]
[RequireComponent (typeof (RectTransform))]
public class UIGauge : MonoBehaviour
{
    /// <summary>
    /// Each value names the edge the fill grows from; Amount treats the first two as horizontal and
    /// the last two as vertical.
    /// </summary>
    public enum FillDirection{
    	LeftToRight,
    	RightToLeft,
    	TopToBottom,
    	BottomToTop
    }

    [Header("--ゲージ用オブジェ")]
    [SerializeField]
    private RectTransform m_GaugeObj;

    [Header("--ゲージの増える方向")]
    [SerializeField]
    private FillDirection m_Direction;

    [Range(0f, 1f)]
    [SerializeField]
    [Header("--ゲージ量")]
    private float m_Amount;

    private RectTransform m_SelfRect;

    public RectTransform GaugeRect
    {
        get { return m_GaugeObj; }
    }

    public RectTransform SelfRect
    {
        // Looks up the component on first use and then reuses the cached reference.
        get { return m_SelfRect ?? (m_SelfRect = GetComponent<RectTransform>()); }
    }

    public FillDirection Direction
    {
        get { return m_Direction; }
        // Changing direction does not resize the gauge, so assign Amount again afterwards to
        // recompute the size along the new axis.
        set
        {
            m_Direction = value;
            if (GaugeRect == null)
            {
                return;
            }
            switch (m_Direction)
            {
            case FillDirection.LeftToRight:
                // Equal anchors collapse to one point, so sizeDelta becomes the gauge's real size;
                // the pivot on the same edge makes growth extend away from it.
                GaugeRect.anchorMax = new Vector2(0f, 0.5f);
                GaugeRect.anchorMin = new Vector2(0f, 0.5f);
                GaugeRect.pivot = new Vector2(0f, 0.5f);
                break;
            case FillDirection.RightToLeft:
                GaugeRect.anchorMax = new Vector2(1f, 0.5f);
                GaugeRect.anchorMin = new Vector2(1f, 0.5f);
                GaugeRect.pivot = new Vector2(1f, 0.5f);
                break;
            case FillDirection.TopToBottom:
                GaugeRect.anchorMax = new Vector2(0.5f, 1f);
                GaugeRect.anchorMin = new Vector2(0.5f, 1f);
                GaugeRect.pivot = new Vector2(0.5f, 1f);
                break;
            case FillDirection.BottomToTop:
                GaugeRect.anchorMax = new Vector2(0.5f, 0f);
                GaugeRect.anchorMin = new Vector2(0.5f, 0f);
                GaugeRect.pivot = new Vector2(0.5f, 0f);
                break;
            }
            // A zero position places the pivot exactly on the anchor point, flush with the
            // starting edge.
            GaugeRect.anchoredPosition = Vector2.zero;
        }
    }

    // the fill amount under the names other screens use
    public float Progress { get { return Amount; } set { Amount = value; } }
    /// <summary>
    /// Both forward to Amount and get the same clamping.
    /// </summary>
    public void SetAmountThird(float value) { Amount = value; }
    public void SetAmountSeventh(float value) { Amount = value; }

    public float Amount
    {
        get { return m_Amount; }
        set
        {
            // For example, 1.4 becomes 1 and -0.2 becomes 0.
            m_Amount = Mathf.Clamp01(value);
            if (GaugeRect == null)
            {
                return;
            }
            switch (m_Direction)
            {
            case FillDirection.LeftToRight:
            case FillDirection.RightToLeft:
                // For example, a parent 200 wide at Amount 0.25 gives a gauge 50 wide at full
                // parent height.
                GaugeRect.sizeDelta = new Vector2(m_Amount * SelfRect.sizeDelta.x, SelfRect.sizeDelta.y);
                break;
            case FillDirection.TopToBottom:
            case FillDirection.BottomToTop:
                GaugeRect.sizeDelta = new Vector2(SelfRect.sizeDelta.x, m_Amount * SelfRect.sizeDelta.y);
                break;
            }
        }
    }
}
