/*
 * Drives a Slider as a gauge from zero to a maximum and exposes the current and maximum values.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestGauge : MonoBehaviour
{
	[SerializeField] private Slider m_Gauge;

	private float m_MaxNum;
    private float m_NowNum;

    public float MaxNum => m_MaxNum;
    public float NowNum => m_NowNum;

    public virtual void Init(float now, float max)
	{
		m_NowNum = now;
		m_MaxNum = max;

		m_Gauge.minValue = 0f;
		m_Gauge.maxValue = m_MaxNum;
		m_Gauge.value = m_NowNum;
	}

	/// <summary>
	/// Only the current value changes; the slider maximum stays as Init set it.
	/// </summary>
	public virtual void SetValue(float now)
	{
		m_NowNum = now;
		m_Gauge.value = now;
	}
}
