/*
 * Bobs its object up and down along a sine wave for a set time, then puts it back. The shake uses
 * either the effect settings from InitEffectShake or fixed damage settings.
 */
using System.Collections;
using UnityEngine;

// 揺れ演出 (shakes the object it sits on)
public class BattleMoveEffect : MonoBehaviour
{
	private const float DAMAGE_CYCLE = 0.05f;
	private const float DAMAGE_MAGNITUDE = 10f;

	private float m_Cycle;
	private float m_Magnitude;
	private Coroutine m_ShakeCorou;
	private Vector3 m_BasePos;

	public void InitEffectShake(float cycle, float magnitude)
	{
		m_Cycle = cycle;
		m_Magnitude = magnitude;
	}

	public void ShakeForEffect(float time)
	{
		Shake(m_Cycle, m_Magnitude, time);
	}

	public void shakeForDamage(float time)
	{
		Shake(DAMAGE_CYCLE, DAMAGE_MAGNITUDE, time);
	}

	private void Shake(float cycle, float magnitude, float time)
	{
		if (m_ShakeCorou != null)
		{
			StopCoroutine(m_ShakeCorou);
			// Restoring the base before reading it again keeps a mid-shake offset from becoming
			// the new rest position.
			transform.localPosition = m_BasePos;
		}
		m_BasePos = transform.localPosition;
		m_ShakeCorou = StartCoroutine(ShakeRoutine(cycle, magnitude, time));
	}

	private IEnumerator ShakeRoutine(float cycle, float magnitude, float time)
	{
		float elapsed = 0f;
		while (elapsed < time)
		{
			// For a damage shake (cycle 0.05, magnitude 10), at 0.0125 seconds, a quarter cycle, y
			// is 10; a cycle of 0 or less gives no offset.
			float y = cycle > 0f ? Mathf.Sin(elapsed / cycle * Mathf.PI * 2f) * magnitude : 0f;
			transform.localPosition = m_BasePos + new Vector3(0f, y, 0f);
			elapsed += BattleManager.masterDeltaTime;
			yield return null;
		}
		transform.localPosition = m_BasePos;
		m_ShakeCorou = null;
	}
}
