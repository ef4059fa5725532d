/*
 * Separates a tap from a long press on a UI element. Pointer down arms a countdown, and Update
 * fires the long-tap event once if the press outlasts it. Pointer up fires the tap event only
 * while the press is still active, when no long tap has fired and the linked scroll view is not
 * dragging this button.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class UtilPressButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private UnityEvent m_OnLongTapEvent = new UnityEvent();
    [SerializeField]
    private UnityEvent m_OnTapEvent = new UnityEvent();
    [SerializeField]
    private float m_IntervalVal = 0.5f;

    private float countDownTimer = 0.0f;
    private bool bPressDown = false;
    private bool bDragged = false;
    private UtilScrollRectEx m_ScrollView;

    public UtilScrollRectEx TargetScrollRect
    {
        set { m_ScrollView = value; }
        get { return m_ScrollView; }
    }


    private void Update()
    {
        // Runs every frame even when idle, but only matters while pressed, because OnPointerDown
        // resets it. With the default 0.5, a long tap fires on the first frame after half a second
        // of holding.
        countDownTimer -= Time.deltaTime;
        if (bPressDown)
        {
            if (countDownTimer < 0.0f)
            {
                bPressDown = false;
                if (m_OnLongTapEvent != null && !bDragged)
                {
                    m_OnLongTapEvent.Invoke();
                    // Both flags are now cleared or set, so the release that follows fires no tap.
                    bDragged = true;
                }
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        bPressDown = true;
        bDragged = false;
        countDownTimer = m_IntervalVal;
    }

    //NOTE: OnBeginDrag => OnPointerUp 순으로 호출됨. 버튼을 누른 상태에서 Drag 대상이 되면 Up 은 언제나 처리를 하지 않도록 하면 됨.
    public void OnPointerUp(PointerEventData eventData)
    {
        if (m_ScrollView == null)
            m_ScrollView = GameObject.FindObjectOfType<UtilScrollRectEx>();

        // Returning here skips EndPress, so the press state stays as it was.
        if (m_ScrollView.IsDrag(this))
            return;

        if (!bDragged && m_OnTapEvent != null && bPressDown)
            m_OnTapEvent.Invoke();

        EndPress();
    }

    public void EndPress()
    {
        // Leaves the button idle, so neither event can fire before the next pointer down.
        bDragged = true;
        bPressDown = false;
        countDownTimer = m_IntervalVal;
    }
}
