/*
 * Drives a gauge, a Slider or else a fill Image, and a text label from a long value and a long
 * maximum. Initialize sets both outright. SetValue adds a delta and tweens the bar and label
 * toward the new total through a coroutine. OnDisable snaps them to the total if that tween was
 * still running.
 */
using UnityEngine;
using UnityEngine.UI;


public class GageController : MonoBehaviour
{
    private const string TXT_KEY_VALUE_FORMAT = "raid_boss_hp_format";

    [SerializeField]
    private Slider m_Slider = null;
    [SerializeField]
    private Text m_SliderValuelbl = null;

    [SerializeField]
    private Image m_ImageGuage = null;    /// 画像ゲージ用

	public long m_Value { get; private set; }
    public long m_MaxValue { get; private set; }

    private Coroutine m_AddGaugeCoroutine = null;

    /// <summary>
    /// The Slider takes precedence when it is assigned; if neither is assigned, the getter returns
    /// 0 and the setter does nothing.
    /// </summary>
    private float m_GuageValue 
    { 
        get
        { 
            return (m_Slider != null)
                ? m_Slider.value
                : ((m_ImageGuage != null) ? m_ImageGuage.fillAmount : 0f);
        }
        set
        { 
            if (m_Slider != null) 
            { 
                m_Slider.value = value; 
            } 
            else if (m_ImageGuage != null) 
            { 
                m_ImageGuage.fillAmount = value; 
            }
        }
    }

	// 非アクティブになった
	void OnDisable()
	{
		// Deactivation stops running coroutines, so the bar and label jump to the final value here
		// and the stale handle is cleared, letting the next SetValue start clean.
		if (m_AddGaugeCoroutine != null)
		{
            m_GuageValue = (float)m_Value / m_MaxValue;
			valueText(m_Value, m_MaxValue);
			
			m_AddGaugeCoroutine = null;
		}
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(long value, long maxValue, string dispValue)
    {
        m_Value = value;
        m_MaxValue = maxValue;
        float guageValue = (float)m_Value / m_MaxValue;
        m_GuageValue = guageValue;
        m_SliderValuelbl.text = dispValue;
    }

    /// <summary>
    /// 値設定
    /// </summary>
    public void SetValue(long value, float time = 1f)
    {
		// 非表示中は処理しない
		if (this.gameObject.activeInHierarchy == false)
		{
			// Coroutines cannot start on an inactive object, so the delta is applied at once
			// without a tween.
			m_Value += value;
            m_GuageValue = (float)m_Value / m_MaxValue;
			valueText(m_Value, m_MaxValue);

			return;
		}

        if (m_AddGaugeCoroutine != null)
        {
            StopCoroutine(m_AddGaugeCoroutine);
        }

        // m_Value already holds any earlier tween's target, so a restarted tween begins from that
        // target, not from where the bar had stopped.
        long addValue = value;
        long minValue = m_Value;
        long srcValue = m_Value;
        m_Value += value;

		m_AddGaugeCoroutine 
            = StartCoroutine(TweenRunner.WaitTime(
                time, 
                t => 
                {
                    // With m_Value 30, max 100 and value 20, t 0.5 gives 30 + 10 = 40 and a gauge
                    // of 0.4; the clamp at zero affects only the display, not m_Value.
                    float valueLerp = Mathf.Max(0f, minValue + t * addValue);
                    m_GuageValue = valueLerp / m_MaxValue;
                    srcValue = (long)valueLerp;
                    
                    valueText(srcValue, m_MaxValue);
                }, 
                () => 
                {
					m_AddGaugeCoroutine = null;
                }));
    }

    private void valueText(long value, long maxValue)
    {
        m_SliderValuelbl.text = string.Format(TextLocalizer.GetText(TXT_KEY_VALUE_FORMAT, string.Empty), (int)value, (int)maxValue);
    }
}
