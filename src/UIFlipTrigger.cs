/*
 * Turns a drag on a UI graphic into one of four flick events. Starting a drag runs a coroutine
 * that keeps m_BeginDragPos one frame behind the pointer; ending the drag stops it and compares
 * the two positions, so only the last frame's motion counts.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Flick trigger.
/// </summary>
[RequireComponent(typeof(Graphic))]
public class UIFlipTrigger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	[SerializeField, Header("--上にフリップした時のイベント")]
	UnityEvent m_OnFlipUp;
	/// <summary>Action when it flips upward</summary>
	public UnityEvent FlipUpEvent { get { return m_OnFlipUp; } }

	[SerializeField, Header("--下にフリップした時のイベント")]
	UnityEvent m_OnFlipDown;
	/// <summary>Action to flick downward</summary>
	public UnityEvent FlipDownEvent { get { return m_OnFlipDown; } }

	[Header("--左にフリップした時のイベント"), SerializeField]
	UnityEvent m_OnFlipLeft;
	/// <summary>Action to flick leftward</summary>
	public UnityEvent FlipLeftEvent { get { return m_OnFlipLeft; } }

	[SerializeField, Header("--右にフリップした時のイベント")]
	UnityEvent m_OnFlipRight;
	/// <summary>Action when flipping to right</summary>
	public UnityEvent FlipRightEvent { get { return m_OnFlipRight; } }

	Vector2 m_BeginDragPos;
	Coroutine m_Coroutine;

	/// <summary>
	/// Start.
	/// </summary>
	void Start()
	{
	}
	public void OnDrag (PointerEventData eventData)
	{

	}

	public void OnBeginDrag (PointerEventData eventData)
	{
		// Stops any earlier loop so only one coroutine tracks the pointer.
		if (m_Coroutine != null) StopCoroutine (m_Coroutine);
		m_Coroutine = StartCoroutine (CalcFlip ());
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		// Stopping first freezes the stored position before it is measured.
		StopCoroutine (m_Coroutine);

		// Pointer distance moved since the previous frame.
		float disTenPar = Vector2.Distance (m_BeginDragPos, Input.mousePosition);

		float maxDis = Mathf.Max (Screen.width, Screen.height);
		// The threshold is 1% of the larger screen side, e.g. 19.2 pixels on a 1920x1080 screen.
		float disMaxPar = maxDis * 0.01f;

		if (disTenPar >= disMaxPar) {
			// Start minus end: positive y means the pointer moved down, and negative x means it
			// moved right.
			Vector2 disVec = m_BeginDragPos - (Vector2)Input.mousePosition;

			// The dominant axis wins; equal components go to the horizontal branch.
			if (Mathf.Abs (disVec.y) > Mathf.Abs (disVec.x)) {
				if (disVec.y > 0) {
					FlipDownEvent.Invoke ();
				} else {
					FlipUpEvent.Invoke ();
				}
			} else {
				if (disVec.x < 0) {
					FlipRightEvent.Invoke ();
				} else {
					FlipLeftEvent.Invoke ();
				}
			}
		}
	}

	IEnumerator CalcFlip ()
	{
		Vector2 oldPos = Vector2.zero;
		m_BeginDragPos = Input.mousePosition;
		while(true)
		{
			oldPos = Input.mousePosition;
			yield return null;
			m_BeginDragPos = oldPos;
		}
	}
}
