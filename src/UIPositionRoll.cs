/*
 * Moves a set of UI elements around a ring of slot transforms, blending position, size, scale and
 * draw order between neighbouring slots as a fractional roll position changes. Roll animates the
 * roll position through a TweenRunner coroutine, while SetRollNum sets it instantly. Both also
 * update the logical index CurrentIndex. The setter raises PositionChanged on every update, and
 * Rolled fires when a step ends or is interrupted. m_MoveObjects is read with the same index as
 * m_PositionObjects, so it needs at least as many entries.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 指定のポジションまでオブジェクトを移動させるスクリプト
/// ゲージを滑らかに変動させるようなときに使います
/// </summary>
public class UIPositionRoll : MonoBehaviour
{
    [HeaderAttribute("--位置オブジェクト")]
    [SerializeField] RectTransform[] m_PositionObjects;
    [HeaderAttribute("--動かすオブジェクト")]
    [SerializeField] RectTransform[] m_MoveObjects;
    [SerializeField, HeaderAttribute("--移動時間")] public float m_RollTime;
    [SerializeField, HeaderAttribute("--移動モーション")] public TweenRunner.EasingType m_Easing;
    Coroutine m_RollCoroutine;
    float m_RollPosition;
    float m_RollTarget;

    public event Action Rolled;
    public event Action PositionChanged;

    public int CurrentIndex { get; private set; }

    public int ItemCount {
        get {
            return m_PositionObjects.Length;
        }
    }

    public int WrappedIndex {
        get {
            return (int)Mathf.Repeat(CurrentIndex, ItemCount);
        }
    }

    public float RollPosition {
        get {
            return m_RollPosition;
        }
        private set {
            // Wraps the position into [0, ItemCount). For example, with 4 slots, -1.25 becomes
            // 2.75, so object i blends from slot (2+i)%4 toward the next slot with rate 0.75.
            m_RollPosition = Mathf.Repeat(value, ItemCount);
            float rate = m_RollPosition % 1;
            for (var i = 0; i < ItemCount; i++) {
                int from = ((int)m_RollPosition + i) % ItemCount;
                int to = (from + 1) % ItemCount;
                m_MoveObjects[i].anchoredPosition = Vector2.Lerp(m_PositionObjects[from].anchoredPosition, m_PositionObjects[to].anchoredPosition, rate);
                m_MoveObjects[i].sizeDelta = Vector2.Lerp(m_PositionObjects[from].sizeDelta, m_PositionObjects[to].sizeDelta, rate);
                m_MoveObjects[i].localScale = Vector3.Lerp(m_PositionObjects[from].localScale, m_PositionObjects[to].localScale, rate);
                // Draw order switches to the destination slot's sibling index once the blend
                // passes halfway.
                int sibling = rate < 0.5f ? m_PositionObjects[from].GetSiblingIndex() : m_PositionObjects[to].GetSiblingIndex();
                m_MoveObjects[i].SetSiblingIndex(sibling);
            }

            if (PositionChanged != null) {
                PositionChanged();
            }
        }
    }

    void Reset() {
        m_RollTime = 0.5f;
        m_Easing = TweenRunner.EasingType.Linear;
    }

    void Start() {
    }

    public RectTransform GetPositionObject(int index) {
        return m_PositionObjects[index];
    }

    public RectTransform GetMoveObject(int index) {
        return m_MoveObjects[index];
    }

    public RectTransform GetMoveObjectFromPoint(int point) {
        return m_MoveObjects[(int)Mathf.Repeat(point + WrappedIndex, ItemCount)];
    }

    public void SetRollNum(int num) {
        // The sign is negated because advancing the index by n lowers the roll position by n.
        RollPosition = -num;
        CurrentIndex = num;
        if (Rolled != null) {
            Rolled();
        }
    }

    public void Roll(int count) {
        CurrentIndex += count;
        float startValue = RollPosition;
        // The wrapped position is never negative, so the int cast floors it to the current slot
        // boundary before stepping by count.
        float endValue = (int)RollPosition - count;
        if (m_RollCoroutine != null) {
            StopCoroutine(m_RollCoroutine);
            if (Rolled != null) {
                Rolled();
            }
            // An interrupted roll restarts from the previous target instead of the mid-tween
            // position, so repeated calls add up their counts.
            startValue = m_RollTarget;
            endValue = m_RollTarget - count;
        }
        m_RollCoroutine = StartCoroutine(TweenRunner.Run(m_RollTime, m_Easing,
            t => RollPosition = Mathf.Lerp(startValue, endValue, t),
            () => {
                m_RollCoroutine = null;
                if (Rolled != null) {
                    Rolled();
                }
            }));
        // Kept so that a Roll arriving before this tween ends can continue from its destination.
        m_RollTarget = endValue;
    }
}
