/*
 * Fades an Image's alpha up and down every frame in a one-second ping-pong, shaped by a cubic
 * ease-out.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageBlink : MonoBehaviour
{
	[SerializeField] private Image m_TargetImg;

	private float m_AlphaValue = 0f;
	private float m_Time;

	private void Start()
	{
		m_AlphaValue = 0f;
		m_Time = 1f;
	}

    private void Update()
    {
		m_Time += Time.deltaTime;
		var value = Mathf.PingPong(m_Time, 1f);
		m_AlphaValue = UtilBattle.Ease_Cubic_Out(value, 0f, 1f, 1f);
		UtilBattle.ChangeAlpha(m_TargetImg, m_AlphaValue);
		// 10000 is a multiple of the two-second ping-pong period, so this wrap keeps the blink
		// phase unchanged.
		if (m_Time >= 10000f) m_Time -= 10000f;
	}

}
