using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class UtilLongPress : MonoBehaviour, IPointerDownHandler,IPointerUpHandler,IBeginDragHandler,IEndDragHandler,IDragHandler
{
	/// <summary>
	/// The interact flag.
	/// </summary>
	public bool interactabale = true;

	/// <summary>
	/// The on pointer down.
	/// </summary>
	public UnityEvent m_OnPointerDown = new UnityEvent ();
	
	/// <summary>
	/// The on pointer up.
	/// </summary>
	public UnityEvent m_OnPointerUp = new UnityEvent ();
	
	/// <summary>
	/// The on long press.
	/// </summary>
	public UnityEvent m_OnLongPress = new UnityEvent ();

    public UnityEvent m_OnLongPressing = new UnityEvent();
	
	/// <summary>
	/// The interval action.
	/// </summary>
	public float m_IntervalAction = 0.2f;
	
	/// <summary>
	/// The drag check flag.
	/// </summary>
	public bool m_DragCheckFlag = true;
    /// <summary>
    /// Raised with the argument value when a long press completes.
    /// </summary>
    public event System.Action<int> LongPressed;
    public int LongPressArgument
    {
        set
        {
            AppEventId_ = value;
        }
    }

    public bool IsPressing { get; private set; }

	private Vector2 m_DragPostion            = Vector2.zero;
	
	/// <summary>
	/// The m_interval action rest.
	/// </summary>
	float m_IntervalActionRest = 0.0f;
	
	/// <summary>
	/// The argument passed to the long press event.
	/// </summary>
	int AppEventId_;
	
	/// <summary>
	/// The check vec error.
	/// </summary>
	const float CheckVecError = 20.0f;

	/// <summary>
	/// Raises the pointer down event.
	/// </summary>
	/// <param name="In_eventdata">In_eventdata.</param>
	public void OnPointerDown(PointerEventData In_eventdata)
	{
		// When not interactable, presses are ignored and no events are raised.
		if(!interactabale)
			return;
		
		IsPressing = true;
		if(m_OnPointerDown != null)
		{
			m_OnPointerDown.Invoke();
		}
		// Starts the hold countdown at the full interval, 0.2 seconds by default.
		m_IntervalActionRest = m_IntervalAction;		
	}

	/// <summary>
	/// Raises the pointer up event.
	/// </summary>
	/// <param name="In_eventdata">In_eventdata.</param>
	public void OnPointerUp(PointerEventData In_eventdata)
	{
		if(!interactabale)
		{
			IsPressing = false;
			return;
		}
		
		if(m_OnPointerUp != null)
		{
			m_OnPointerUp.Invoke();
		}
		IsPressing = false;		
	}

	/// <summary>
	/// Raises the begin drag event.
	/// </summary>
	/// <param name="In_eventdata">In_eventdata.</param>
	public void OnBeginDrag(PointerEventData In_eventdata)
	{
		m_DragPostion = In_eventdata.position;
	}
	
	/// <summary>
	/// Raises the end drag event.
	/// </summary>
	/// <param name="In_eventdata">In_eventdata.</param>
	public void OnEndDrag(PointerEventData In_eventdata)
	{
		// Ending a drag always cancels the hold, even when the drag check is turned off.
		IsPressing = false;		
		m_IntervalActionRest = m_IntervalAction;
	}
	
	/// <summary>
	/// Raises the drag event.
	/// </summary>
	/// <param name="In_eventdata">In_eventdata.</param>
	public void OnDrag(PointerEventData In_eventdata)
	{
		if(!m_DragCheckFlag)
			return;
		
		// Distance is measured from the drag start point, not from the press point, in screen
		// pixels.
		float l_Distacne = Vector2.Distance(m_DragPostion, In_eventdata.position);
		// Moving more than 20 pixels cancels the hold and resets the countdown.
		if( l_Distacne > CheckVecError)
		{
			IsPressing = false;
			m_IntervalActionRest = m_IntervalAction;						
		}
	}

	/// <summary>
	/// Counts down the hold time and fires the long press.
	/// </summary>
	private void Update()
	{
		if(!interactabale)
			return;
		
		// FlickSettings.Update is subtracted each frame as the elapsed step, so the countdown runs
		// at whatever rate it gives. The rest keeps falling while not pressing, which is why every
		// press start resets it.
		m_IntervalActionRest -= FlickSettings.Update;
		// The long press fires once per hold, because IsPressing is cleared first; a press must
		// start again to fire another.
		if(IsPressing && m_IntervalActionRest < 0f)
		{
			IsPressing = false;
			m_OnLongPress.Invoke();
			if(LongPressed != null)
			{
				LongPressed(AppEventId_);
			}
		}
		else if(IsPressing)
		{
			// Raised every frame while the hold is counting down, so listeners should stay cheap.
			m_OnLongPressing.Invoke();
		}
	}
}
