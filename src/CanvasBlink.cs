/*
 * Pulses a CanvasGroup's alpha each frame by bouncing accumulated battle time between 0 and 1 and
 * easing it cubic-out.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasBlink : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup m_CanvasGroup;

    private float m_Alpha;
    private float m_Time;

    private void Update()
    {
        m_Time += BattleManager.masterDeltaTime;
        float tx = Mathf.PingPong(m_Time, 1);
        m_Alpha = UtilBattle.Ease_Cubic_Out(tx, 0, 1, 1);
        m_CanvasGroup.alpha = m_Alpha;

        // Subtracting 10000 keeps the timer small without a visible jump, because 10000 is a whole
        // number of 2-second ping-pong periods.
        if (m_Time >= 10000)
        {
            m_Time -= 10000;
        }
    }

    private void Start()
    {
        m_Alpha = 0;
        m_Time = 1;
    }
}
