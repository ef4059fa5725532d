/*
 * Extends ScrollRect so that scrolling can end presses on child UtilPressButton objects. Start
 * gives each child button this scroll rect. A button that calls IsDrag is recorded, and its
 * EndPress is called once the drag moves more than 20 px from its start or when the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UtilScrollRectEx : ScrollRect
{

    public bool IsDragging
    {
        get
        {
            return isDragging;
        }
        private set
        {
            isDragging = value;
        }
    }

    bool isDragging = false;
    UtilPressButton prevPressButton;

    const float DEFAULT_DRAG_RATE = 20.0f;

    Vector2 prevMousePos;


    void Start()
    {
        base.Start();
        // 子オブジェクトのスクロール領域を無効にするスクリプト.
        UtilPressButton[] prevs = GetComponentsInChildren<UtilPressButton>();
        for (int i = 0; i < prevs.Length; ++i)
        {
            prevs[i].TargetScrollRect = this;
        }
    }

    override public void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        // This is the start point for the distance check in OnDrag, and it is not updated while
        // the drag goes on.
        prevMousePos = eventData.position;
        IsDragging = true;
    }

    override public void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
        float dist = Vector2.Distance(prevMousePos, eventData.position);
        // Past 20 px, the recorded button's press ends; IsDragging stays set until the drag ends.
        if (dist > DEFAULT_DRAG_RATE && prevPressButton)
        {
            prevPressButton.EndPress();
            prevPressButton = null;
        }
    }
    override public void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        DragReset();
    }


    /// <summary>
    /// The button is recorded even when false is returned, so a drag that begins later can still
    /// end its press.
    /// </summary>
    public bool IsDrag(UtilPressButton NowButton)
    {
        prevPressButton = NowButton;
        if (IsDragging)
        {
            return true;
        }
        return false;
    }
    public void DragReset()
    {
        IsDragging = false;
        if (prevPressButton)
        {
            prevPressButton.EndPress();
        }

        prevPressButton = null;
    }
}
