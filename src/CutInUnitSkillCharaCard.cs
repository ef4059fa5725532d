/*
 * Animates one unit-skill card around the home position set by SetPosition. Init parks the card at
 * the move-in offset and resets its colour. MoveIn slides it home, Move2 slides it on by the
 * second offset, and the fades darken or restore it. Each tween lasts MOVE_TIME seconds and then
 * calls its callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// ユニットスキルのキャラカード (one character card of the unit-skill cut-in)
public class CutInUnitSkillCharaCard : MonoBehaviour
{
	private const float MOVE_TIME = 0.2f;

	[SerializeField]
	private Image m_CharaImage;
	[SerializeField]
	private RectTransform m_Mask;
	[SerializeField]
	private Vector3 m_MoveInOffset;
	[SerializeField]
	private Vector3 m_Move2Offset;
	private Vector3 m_Position;

	public void SetPosition(Vector3 position)
	{
		// The stored position is the base of Init, MoveIn and Move2, so it must be set before
		// them.
		m_Position = position;
		transform.localPosition = position;
	}

	public void SetMaskSize(Vector2 size)
	{
		m_Mask.sizeDelta = size;
	}

	// 目の位置を中心に (the card is shifted so the eyes sit at the mask's centre)
	public void SetChara(Sprite sprite, float eyePos)
	{
		m_CharaImage.sprite = sprite;
		// For example, eyePos 120 places the image 120 units lower.
		m_CharaImage.rectTransform.anchoredPosition = new Vector2(0f, -eyePos);
	}

	public void Init()
	{
		transform.localPosition = m_Position + m_MoveInOffset;
		m_CharaImage.color = Color.white;
	}

	public void MoveIn(int index, float delay, Action callback)
	{
		StartCoroutine(MoveRoutine(delay, m_Position + m_MoveInOffset, m_Position, callback));
	}

	public void Move2(Action callback)
	{
		StartCoroutine(MoveRoutine(0f, m_Position, m_Position + m_Move2Offset, callback));
	}

	public void FadeBlackColor(Action callback)
	{
		// The colour channels go from 1 to 0.3, leaving the card at 30% brightness with alpha kept
		// at 1.
		StartCoroutine(UtilBattle.ChangeValue(1f, 0.3f, MOVE_TIME, v => m_CharaImage.color = new Color(v, v, v, 1f), callback));
	}

	public void FadeWhiteColor(Action callback)
	{
		// Starts from the current red value, so it brightens from wherever the darken reached.
		StartCoroutine(UtilBattle.ChangeValue(m_CharaImage.color.r, 1f, MOVE_TIME, v => m_CharaImage.color = new Color(v, v, v, 1f), callback));
	}

	private IEnumerator MoveRoutine(float delay, Vector3 from, Vector3 to, Action callback)
	{
		if (delay > 0f)
		{
			yield return UtilBattle.CreateWaitForSeconds(delay);
		}
		yield return UtilBattle.ChangeValue(0f, 1f, MOVE_TIME, t => transform.localPosition = Vector3.Lerp(from, to, t), callback);
	}
}
