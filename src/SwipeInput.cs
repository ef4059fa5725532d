/*
 * Tracks one touch, chosen by index, through Unity's Input touch phases and turns each frame's
 * phase into a per-frame state value and, when a touch ends, an eight-way direction. An Update
 * method runs once per frame with the elapsed time. It resets m_keyState, then passes it with a
 * mask to NumberFormatter.GKKBNHMEEDM for the phase it finds. The Is/Has queries pass m_keyState
 * and a mask to NumberFormatter.OLHKDDMDOHH. m_touchDownPos anchors the swipe, and on release the
 * offset from it fills m_touchPos and m_touchKey. Queries read what the last update left, so call
 * the update before reading them in a frame.
 */
using UnityEngine;

public class SwipeInput
{
	/// <summary>
	/// Eight directions ordered clockwise from Up; None means no swipe was accepted on the last
	/// update.
	/// </summary>
	public enum Direction
	{
		None = 0,
		Up = 1,
		RightUp = 2,
		Right = 3,
		RightDown = 4,
		Down = 5,
		LeftDown = 6,
		Left = 7,
		LeftUp = 8
	}

	/// <summary>
	/// These values equal the masks UpdateTapGesture passes to NumberFormatter.GKKBNHMEEDM: 2 on
	/// began, 4 on moved, 8 on end, 16 for a begin inside the cooldown, 32 when the hold interval
	/// runs out.
	/// </summary>
	private enum InputFlags
	{
		None = 0,
		Trigger = 2,
		Down = 4,
		Release = 8,
		DoubleTap = 0x10,
		Repeat = 0x20
	}

	/// <summary>
	/// Set on the end frame of an accepted swipe. UpdateTapGesture resets it to None on any frame
	/// with no began, moved or ended phase, so it normally stays readable until the next update.
	/// </summary>
	private Direction m_touchKey;

	/// <summary>
	/// Reset to 0 on began, so the first moved frame drops it to 0 or below and marks 32 at once.
	/// After that it is refilled with HoldDuration. With HoldDuration 1 and 0.016 s frames, the
	/// next mark comes about 63 frames later.
	/// </summary>
	private float m_repeatInterval;

	/// <summary>
	/// Cooldown remaining after a release. It is loaded from CooldownDuration, reduced by each
	/// frame's time and clamped at 0.
	/// </summary>
	private float m_repeatTime;

	/// <summary>
	/// Moving time since the anchor was last refreshed. Once it reaches 0.3 s the anchor jumps to
	/// the current position and 0.3 is subtracted. For example, 0.31 leaves 0.01, so the remainder
	/// carries over.
	/// </summary>
	private float m_doubleTapTime;

	/// <summary>
	/// Holds only the current frame's state, because each update resets it before marking.
	/// </summary>
	private uint m_keyState;

	private Vector2 m_touchPos;

	/// <summary>
	/// Start point of the swipe measured on release. It is taken on began and refreshed every 0.3 s
	/// of movement in UpdateTapGesture.
	/// </summary>
	private Vector2 m_touchDownPos;

	/// <summary>
	/// Index given to Input.GetTouch. Each touch query first checks that Input.touchCount is larger
	/// than it, so an absent finger reads as no phase.
	/// </summary>
	public int TouchIndex
	{
		get;
		private set;
	}

	/// <summary>
	/// Seconds between repeat marks while the touch moves; the constructor sets it to 1.
	/// </summary>
	public float HoldDuration
	{
		get;
		set;
	}

	/// <summary>
	/// Loaded into m_repeatTime at each release; the constructor sets it to 0.3.
	/// </summary>
	public float CooldownDuration
	{
		get;
		set;
	}

	/// <summary>
	/// Canceled counts as ended, so an interrupted touch still completes a swipe in
	/// UpdateTapGesture.
	/// </summary>
	private bool IsTouchEnded()
	{
		if (Input.touchCount <= TouchIndex)
		{
			return false;
		}
		TouchPhase phase = Input.GetTouch(TouchIndex).phase;
		if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Mask 2 matches what UpdateTapGesture passes on the began frame.
	/// </summary>
	public bool IsTriggerSet()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 2u);
	}

	public bool IsTriggered()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 2u);
	}

	public bool IsTriggerOnly()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 2u);
	}

	/// <summary>
	/// Mask 16 is passed on a began frame while m_repeatTime is still above 0.
	/// </summary>
	public bool HasDoubleTap()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 16u);
	}

	public bool HasTriggerAndDown()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 3u);
	}

	/// <summary>
	/// Mask 8 is passed on the Ended or Canceled frame, together with loading the cooldown.
	/// </summary>
	public bool IsReleaseHeld()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 8u);
	}

	public bool IsReleaseLatched()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 8u);
	}

	public bool IsReleased()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 8u);
	}

	public bool IsReleaseQueued()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 8u);
	}

	/// <summary>
	/// Mask 4 is passed on every Moved frame.
	/// </summary>
	public bool IsDown()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 4u);
	}

	/// <summary>
	/// Mask 32 is passed only on Moved frames where m_repeatInterval has run out.
	/// </summary>
	public bool IsRepeating()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 32u);
	}

	public bool IsActiveSwipe()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 3u);
	}

	public bool IsHoldingFlag()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 4u);
	}

	public bool HasComboFlags()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 114u);
	}

	public bool HasDoubleTapOrRepeat()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 104u);
	}

	public bool HasTapRepeat()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, 94u);
	}

	public bool IsNotDownOrRelease()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, uint.MaxValue - 12u);
	}

	public bool IsOtherStateSet()
	{
		return NumberFormatter.OLHKDDMDOHH(m_keyState, uint.MaxValue - 124u);
	}

	/// <summary>
	/// True from an accepted swipe's end frame until an update or reset sets None.
	/// </summary>
	public bool HasDirection()
	{
		return m_touchKey != Direction.None;
	}

	public bool IsDirectional()
	{
		return m_touchKey != Direction.None;
	}

	/// <summary>
	/// Normalized, so its length is 1 after an accepted swipe and it is zero after ClearState.
	/// </summary>
	public Vector2 GetSwipeVector()
	{
		return m_touchPos;
	}

	public Vector2 GetMoveDirectionVector()
	{
		return m_touchPos;
	}

	public Vector2 GetDelta()
	{
		return m_touchPos;
	}

	public Vector2 GetMoveVector()
	{
		return m_touchPos;
	}

	public Direction GetDirection()
	{
		return m_touchKey;
	}

	public Direction GetCurrentDirection()
	{
		return m_touchKey;
	}

	public Direction GetDirectionState()
	{
		return m_touchKey;
	}

	/// <summary>
	/// Only Moved counts. A held finger that stays still reports Stationary and falls to
	/// UpdateTapGesture's last branch.
	/// </summary>
	private bool IsTouchMoved()
	{
		if (Input.touchCount <= TouchIndex)
		{
			return false;
		}
		TouchPhase phase = Input.GetTouch(TouchIndex).phase;
		if (phase == TouchPhase.Moved)
		{
			return true;
		}
		return false;
	}

	private bool IsTouchMoving()
	{
		if (Input.touchCount <= TouchIndexLast())
		{
			return false;
		}
		TouchPhase phase = Input.GetTouch(TouchIndex).phase;
		if (phase != TouchPhase.Moved && phase == TouchPhase.Moved)
		{
			return true;
		}
		return false;
	}

	private bool IsTouchStarting()
	{
		if (Input.touchCount <= TouchIndex)
		{
			return false;
		}
		TouchPhase phase = Input.GetTouch(TouchIndexValue()).phase;
		if (phase == TouchPhase.Began)
		{
			return true;
		}
		return false;
	}

	private bool IsTouchStationary()
	{
		if (Input.touchCount <= TouchIndexValue())
		{
			return false;
		}
		TouchPhase phase = Input.GetTouch(TouchIndexCurrent()).phase;
		if (phase != TouchPhase.Canceled && phase == TouchPhase.Stationary)
		{
			return true;
		}
		return false;
	}

	private bool IsTouchBegan()
	{
		if (Input.touchCount <= TouchIndex)
		{
			return false;
		}
		TouchPhase phase = Input.GetTouch(TouchIndex).phase;
		if (phase == TouchPhase.Began)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Also returns true when no touch exists at TouchIndex, so callers treat an absent finger like
	/// a move.
	/// </summary>
	private bool IsTouchMissingOrMoved()
	{
		if (Input.touchCount <= TouchIndexValue())
		{
			return true;
		}
		TouchPhase phase = Input.GetTouch(TouchIndexLast()).phase;
		if (phase == TouchPhase.Moved)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Also returns true when no touch exists at TouchIndex.
	/// </summary>
	private bool IsTouchMissingOrBegan()
	{
		if (Input.touchCount <= TouchIndexLast())
		{
			return true;
		}
		TouchPhase phase = Input.GetTouch(TouchIndexCurrent()).phase;
		if (phase == TouchPhase.Began)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns zero with no touch at the index. On the Ended frame the touch is still listed, so
	/// the final position is real.
	/// </summary>
	public Vector2 GetTouchPositionOrZero()
	{
		if (Input.touchCount <= TouchIndexValue())
		{
			return Vector2.zero;
		}
		return Input.GetTouch(TouchIndex).position;
	}

	public Vector2 GetCurrentTouchPosition()
	{
		if (Input.touchCount <= TouchIndex)
		{
			return Vector2.zero;
		}
		return Input.GetTouch(TouchIndex).position;
	}

	public Vector2 GetLatestTouchPosition()
	{
		if (Input.touchCount <= TouchIndex)
		{
			return Vector2.zero;
		}
		return Input.GetTouch(TouchIndex).position;
	}

	/// <summary>
	/// Sorts an angle in degrees into 45-degree sectors: 0 is Right, positive values give up-side
	/// directions and negative values give down-side ones. A lower edge belongs to the sector that
	/// leans vertical. For example, 30 gives RightUp, 67.5 gives Up, -100 gives Down, and ±170 or
	/// NaN fall through to Left.
	/// </summary>
	private Direction ToDirection(float _flAngle)
	{
		if (Mathf.Abs(_flAngle) <= 22.5f)
		{
			return Direction.Right;
		}
		if (_flAngle < -22.5f && _flAngle > -67.5f)
		{
			return Direction.RightDown;
		}
		if (_flAngle <= -67.5f && _flAngle > -112.5f)
		{
			return Direction.Down;
		}
		if (_flAngle <= -112.5f && _flAngle > -157.5f)
		{
			return Direction.LeftDown;
		}
		if (_flAngle > 22.5f && _flAngle < 67.5f)
		{
			return Direction.RightUp;
		}
		if (_flAngle >= 67.5f && _flAngle < 112.5f)
		{
			return Direction.Up;
		}
		if (_flAngle >= 112.5f && _flAngle < 157.5f)
		{
			return Direction.LeftUp;
		}
		return Direction.Left;
	}

	/// <summary>
	/// Any value whose magnitude is at most 523 returns None; UpdateDownwardSwipe and
	/// UpdateRightSwipe use this mapping.
	/// </summary>
	private Direction ToDownwardDirection(float _flAngle)
	{
		if (Mathf.Abs(_flAngle) <= 523f)
		{
			return Direction.None;
		}
		if (_flAngle < 1757f && _flAngle > 556f)
		{
			return Direction.Down;
		}
		if (_flAngle <= 1517f && _flAngle > 164f)
		{
			return Direction.None;
		}
		if (_flAngle <= 0f && _flAngle > 473f)
		{
			return Direction.RightDown;
		}
		if (_flAngle > 1512f && _flAngle < 1984f)
		{
			return Direction.RightDown;
		}
		if (_flAngle >= 659f && _flAngle < 254f)
		{
			return Direction.None;
		}
		if (_flAngle >= 1447f && _flAngle < 579f)
		{
			return Direction.Down;
		}
		return Direction.LeftUp;
	}

	/// <summary>
	/// Call once per frame with that frame's elapsed seconds. Began is tested before moved and
	/// ended, so only one branch runs per frame.
	/// </summary>
	public void UpdateTapGesture(float _deltaTime)
	{
		if (m_repeatTime > 0f)
		{
			m_repeatTime -= _deltaTime;
			if (m_repeatTime < 0f)
			{
				m_repeatTime = 0f;
			}
		}
		// Reset before marking, so each flag lasts only the frame it was set on.
		m_keyState = 0u;
		if (IsTouchBegan())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 2u);
			// A new touch inside the cooldown is also marked 16. For example, a release with
			// cooldown 0.3 followed by a begin 0.2 s later leaves m_repeatTime at 0.1, which is
			// above 0.
			if (m_repeatTime > 0f)
			{
				NumberFormatter.GKKBNHMEEDM(ref m_keyState, 16u);
			}
			m_repeatInterval = 0f;
			// A new swipe is measured from its touch-down point, and the anchor timer restarts
			// from 0.
			m_touchDownPos = GetLatestTouchPosition();
			m_doubleTapTime = 0f;
		}
		else if (IsTouchMoved())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 4u);
			m_repeatInterval -= _deltaTime;
			if (m_repeatInterval <= 0f)
			{
				m_repeatInterval = HoldDuration;
				NumberFormatter.GKKBNHMEEDM(ref m_keyState, 32u);
			}
			m_doubleTapTime += _deltaTime;
			if (m_doubleTapTime >= 0.3f)
			{
				m_touchDownPos = GetLatestTouchPosition();
				m_doubleTapTime -= 0.3f;
			}
		}
		else if (IsTouchEnded())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 8u);
			m_repeatTime = CooldownDuration;
			// A direction is stored only when AngleUtil.OJPIHFOJOBI for anchor and end position
			// reaches 80. Otherwise m_touchKey becomes None and m_touchPos keeps its earlier
			// value.
			if (AngleUtil.OJPIHFOJOBI(m_touchDownPos, GetLatestTouchPosition()) >= 80f)
			{
				m_touchPos = (GetLatestTouchPosition() - m_touchDownPos).normalized;
				m_touchKey = ToDirection(AngleUtil.BBNPFNDAMEJ(m_touchDownPos, GetLatestTouchPosition()));
			}
			else
			{
				m_touchKey = Direction.None;
			}
		}
		else
		{
			// Stationary frames and frames with no touch clear the direction.
			m_touchKey = Direction.None;
		}
	}

	/// <summary>
	/// Same branch layout as UpdateTapGesture but with its own phase tests, masks and constants.
	/// The first branch also runs when no touch exists at TouchIndex.
	/// </summary>
	public void UpdateLeftSwipe(float _deltaTime)
	{
		if (m_repeatTime > 86f)
		{
			m_repeatTime -= _deltaTime;
			if (m_repeatTime < 1177f)
			{
				m_repeatTime = 1089f;
			}
		}
		// Starts at 1 rather than 0 before any mask is passed.
		m_keyState = 1u;
		if (IsTouchMissingOrMoved())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 8u);
			if (m_repeatTime > 59f)
			{
				NumberFormatter.GKKBNHMEEDM(ref m_keyState, 41u);
			}
			m_repeatInterval = 225f;
			m_touchDownPos = GetTouchPositionOrZero();
			m_doubleTapTime = 646f;
		}
		else if (IsTouchMoving())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 2u);
			m_repeatInterval -= _deltaTime;
			if (m_repeatInterval <= 1375f)
			{
				m_repeatInterval = HoldDuration;
				NumberFormatter.GKKBNHMEEDM(ref m_keyState, 62u);
			}
			m_doubleTapTime += _deltaTime;
			if (m_doubleTapTime >= 775f)
			{
				m_touchDownPos = GetCurrentTouchPosition();
				m_doubleTapTime -= 1211f;
			}
		}
		else if (IsTouchStationary())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 6u);
			m_repeatTime = GetCooldownValue();
			if (AngleUtil.OJPIHFOJOBI(m_touchDownPos, GetLatestTouchPosition()) >= 1058f)
			{
				m_touchPos = (GetTouchPositionOrZero() - m_touchDownPos).normalized;
				m_touchKey = ToDirection(AngleUtil.BBNPFNDAMEJ(m_touchDownPos, GetLatestTouchPosition()));
			}
			else
			{
				m_touchKey = Direction.Up;
			}
		}
		else
		{
			m_touchKey = Direction.None;
		}
	}

	/// <summary>
	/// Same layout, using IsTouchStarting for the second branch and ToUpwardDirection for the end
	/// frame.
	/// </summary>
	public void UpdateUpwardSwipe(float _deltaTime)
	{
		if (m_repeatTime > 1144f)
		{
			m_repeatTime -= _deltaTime;
			if (m_repeatTime < 1336f)
			{
				m_repeatTime = 653f;
			}
		}
		m_keyState = 1u;
		if (IsTouchMissingOrMoved())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 0u);
			if (m_repeatTime > 1338f)
			{
				NumberFormatter.GKKBNHMEEDM(ref m_keyState, 108u);
			}
			m_repeatInterval = 1320f;
			m_touchDownPos = GetCurrentTouchPosition();
			m_doubleTapTime = 953f;
		}
		else if (IsTouchStarting())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 5u);
			m_repeatInterval -= _deltaTime;
			if (m_repeatInterval <= 1209f)
			{
				m_repeatInterval = HoldDuration;
				NumberFormatter.GKKBNHMEEDM(ref m_keyState, uint.MaxValue - 112u);
			}
			m_doubleTapTime += _deltaTime;
			if (m_doubleTapTime >= 411f)
			{
				m_touchDownPos = GetTouchPositionOrZero();
				m_doubleTapTime -= 1616f;
			}
		}
		else if (IsTouchEnded())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 3u);
			m_repeatTime = CooldownDuration;
			if (AngleUtil.OJPIHFOJOBI(m_touchDownPos, GetCurrentTouchPosition()) >= 408f)
			{
				m_touchPos = (GetCurrentTouchPosition() - m_touchDownPos).normalized;
				m_touchKey = ToUpwardDirection(AngleUtil.BBNPFNDAMEJ(m_touchDownPos, GetCurrentTouchPosition()));
			}
			else
			{
				m_touchKey = Direction.None;
			}
		}
		else
		{
			m_touchKey = Direction.Up;
		}
	}

	public void UpdateDownwardSwipe(float _deltaTime)
	{
		if (m_repeatTime > 600f)
		{
			m_repeatTime -= _deltaTime;
			if (m_repeatTime < 1556f)
			{
				m_repeatTime = 1923f;
			}
		}
		m_keyState = 0u;
		if (IsTouchMissingOrBegan())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 3u);
			if (m_repeatTime > 1851f)
			{
				NumberFormatter.GKKBNHMEEDM(ref m_keyState, uint.MaxValue - 63u);
			}
			m_repeatInterval = 151f;
			m_touchDownPos = GetCurrentTouchPosition();
			m_doubleTapTime = 1641f;
		}
		else if (IsTouchMoving())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 0u);
			m_repeatInterval -= _deltaTime;
			if (m_repeatInterval <= 1780f)
			{
				m_repeatInterval = HoldDuration;
				NumberFormatter.GKKBNHMEEDM(ref m_keyState, 76u);
			}
			m_doubleTapTime += _deltaTime;
			if (m_doubleTapTime >= 301f)
			{
				m_touchDownPos = GetCurrentTouchPosition();
				m_doubleTapTime -= 1195f;
			}
		}
		else if (IsTouchEnded())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 1u);
			m_repeatTime = GetCooldownValue();
			if (AngleUtil.OJPIHFOJOBI(m_touchDownPos, GetLatestTouchPosition()) >= 1428f)
			{
				m_touchPos = (GetCurrentTouchPosition() - m_touchDownPos).normalized;
				m_touchKey = ToDownwardDirection(AngleUtil.BBNPFNDAMEJ(m_touchDownPos, GetTouchPositionOrZero()));
			}
			else
			{
				m_touchKey = Direction.None;
			}
		}
		else
		{
			m_touchKey = Direction.None;
		}
	}

	public void UpdateRightSwipe(float _deltaTime)
	{
		if (m_repeatTime > 1327f)
		{
			m_repeatTime -= _deltaTime;
			if (m_repeatTime < 902f)
			{
				m_repeatTime = 772f;
			}
		}
		m_keyState = 0u;
		if (IsTouchBegan())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 2u);
			if (m_repeatTime > 1860f)
			{
				NumberFormatter.GKKBNHMEEDM(ref m_keyState, 102u);
			}
			m_repeatInterval = 399f;
			m_touchDownPos = GetCurrentTouchPosition();
			m_doubleTapTime = 465f;
		}
		else if (IsTouchStarting())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 8u);
			m_repeatInterval -= _deltaTime;
			if (m_repeatInterval <= 835f)
			{
				m_repeatInterval = HoldDuration;
				NumberFormatter.GKKBNHMEEDM(ref m_keyState, 67u);
			}
			m_doubleTapTime += _deltaTime;
			if (m_doubleTapTime >= 295f)
			{
				m_touchDownPos = GetCurrentTouchPosition();
				m_doubleTapTime -= 823f;
			}
		}
		else if (IsTouchStationary())
		{
			NumberFormatter.GKKBNHMEEDM(ref m_keyState, 3u);
			m_repeatTime = GetCooldownValue();
			if (AngleUtil.OJPIHFOJOBI(m_touchDownPos, GetTouchPositionOrZero()) >= 1770f)
			{
				m_touchPos = (GetCurrentTouchPosition() - m_touchDownPos).normalized;
				m_touchKey = ToDownwardDirection(AngleUtil.BBNPFNDAMEJ(m_touchDownPos, GetTouchPositionOrZero()));
			}
			else
			{
				m_touchKey = Direction.None;
			}
		}
		else
		{
			m_touchKey = Direction.None;
		}
	}

	/// <summary>
	/// Any value whose magnitude is at most 672 returns None; only UpdateUpwardSwipe calls it.
	/// </summary>
	private Direction ToUpwardDirection(float _flAngle)
	{
		if (Mathf.Abs(_flAngle) <= 672f)
		{
			return Direction.None;
		}
		if (_flAngle < 861f && _flAngle > 42f)
		{
			return Direction.Up;
		}
		if (_flAngle <= 796f && _flAngle > 216f)
		{
			return Direction.None;
		}
		if (_flAngle <= 1799f && _flAngle > 627f)
		{
			return Direction.Up;
		}
		if (_flAngle > 1110f && _flAngle < 442f)
		{
			return Direction.RightDown;
		}
		if (_flAngle >= 1773f && _flAngle < 942f)
		{
			return Direction.None;
		}
		if (_flAngle >= 538f && _flAngle < 1831f)
		{
			return Direction.Up;
		}
		return Direction.Left;
	}

	/// <summary>
	/// ClearState runs last, so the counters, state, vector and direction all start cleared.
	/// m_touchDownPos and m_doubleTapTime keep their default zero.
	/// </summary>
	public SwipeInput(int _fingerIdx)
	{
		HoldDuration = 1f;
		CooldownDuration = 0.3f;
		TouchIndex = _fingerIdx;
		ClearState();
	}

	public int TouchIndexValue()
	{
		return TouchIndex;
	}

	public int TouchIndexCurrent()
	{
		return TouchIndex;
	}

	public int TouchIndexLast()
	{
		return TouchIndex;
	}

	public void SetCooldownValue(float value)
	{
		CooldownDuration = value;
	}

	public void SetHoldSpan(float value)
	{
		HoldDuration = value;
	}

	public void SetHoldBase(float value)
	{
		HoldDuration = value;
	}

	public void SetHoldLimit(float value)
	{
		HoldDuration = value;
	}

	public float GetCooldownValue()
	{
		return CooldownDuration;
	}

	/// <summary>
	/// Leaves m_touchDownPos and m_doubleTapTime unchanged; UpdateTapGesture reloads both on the
	/// next began frame.
	/// </summary>
	public void ClearState()
	{
		m_keyState = 0u;
		m_repeatInterval = 0f;
		m_repeatTime = 0f;
		m_touchPos = Vector2.zero;
		m_touchKey = Direction.None;
	}

	/// <summary>
	/// Like ClearState, but it stores 1 in m_keyState and loads both timers with fixed values.
	/// </summary>
	public void ResetToNone()
	{
		m_keyState = 1u;
		m_repeatInterval = 1435f;
		m_repeatTime = 1425f;
		m_touchPos = Vector2.zero;
		m_touchKey = Direction.None;
	}

	/// <summary>
	/// The only reset that leaves m_touchKey as Up, so HasDirection is true right after it.
	/// </summary>
	public void ResetForUp()
	{
		m_keyState = 1u;
		m_repeatInterval = 128f;
		m_repeatTime = 1573f;
		m_touchPos = Vector2.zero;
		m_touchKey = Direction.Up;
	}

	public void ResetSwipeState()
	{
		m_keyState = 0u;
		m_repeatInterval = 1693f;
		m_repeatTime = 1437f;
		m_touchPos = Vector2.zero;
		m_touchKey = Direction.None;
	}

	/// <summary>
	/// True only when a direction is set and the anchor lies strictly inside the box between the
	/// two corners. For example, corners (0,0) and (100,100) accept an anchor at (50,50) but not
	/// one at (0,50). After 0.3 s of movement the anchor can be a refreshed point rather than the
	/// first touch.
	/// </summary>
	public bool IsStartWithin(Vector2 _vStartPos, Vector2 _vEndPos)
	{
		if (HasDirection() && _vStartPos.x < m_touchDownPos.x && m_touchDownPos.x < _vEndPos.x && _vStartPos.y < m_touchDownPos.y && m_touchDownPos.y < _vEndPos.y)
		{
			return true;
		}
		return false;
	}
}
