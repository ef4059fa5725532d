/*
 * Drives one cut-in piece through its Animator. disp shows the piece, with the Animator off when
 * isLock is set. PlayAnim turns the Animator on and starts a state, and the callback overload
 * polls CheckEnd each frame until layer 0 has played through. The capitalised methods only forward
 * to disp, hide and SetActive.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// カットインの子 (one cut-in piece: its animator, images, character parents and texts)
public class CutInChild : MonoBehaviour
{
	public Image CharaImg;
	public Image[] CharaImgs;
	public Transform[] CharaParents;
	[SerializeField]
	private Text m_Message;
	[SerializeField]
	private Text m_Message2;
	private Animator m_Animator;

	/// <summary>
	/// Found once and cached; the true argument also searches inactive children, so the lookup
	/// works while the piece is hidden.
	/// </summary>
	public Animator AnimatorData { get { if (m_Animator == null) m_Animator = GetComponentInChildren<Animator>(true); return m_Animator; } }
	public string Message { get { return m_Message.text; } set { m_Message.text = value; } }
	public string Message2 { get { return m_Message2.text; } set { m_Message2.text = value; } }

	// 表示 (isLock keeps the animation held on its first frame)
	public void disp(bool isLock)
	{
		gameObject.SetActive(true);
		if (AnimatorData != null)
		{
			AnimatorData.enabled = !isLock;
		}
	}

	public void hide()
	{
		gameObject.SetActive(false);
	}

	public void Display(bool isLock) { disp(isLock); }
	public void Hide() { hide(); }
	public void SetActive(bool active) { gameObject.SetActive(active); }

	public void SetSpriteRenderer(int index, Sprite sprite)
	{
		CharaImgs[index].sprite = sprite;
	}

	public void PlayAnim(string stateName, float normalizedTime)
	{
		// Turned on here because disp(true) and Pause leave the Animator off, and the state would
		// not advance.
		AnimatorData.enabled = true;
		AnimatorData.Play(stateName, 0, normalizedTime);
	}

	public void PlayAnim(string stateName, float normalizedTime, Action endCallback)
	{
		PlayAnim(stateName, normalizedTime);
		StartCoroutine(WaitEnd(endCallback));
	}

	private IEnumerator WaitEnd(Action endCallback)
	{
		while (!CheckEnd())
		{
			yield return null;
		}
		endCallback();
	}

	public void Pause() { AnimatorData.enabled = false; }
	public void StopAnim() { AnimatorData.Stop(); }

	// 再生終了 (the current state has played through)
	public bool CheckEnd()
	{
		// With no Animator this counts as ended, so WaitEnd calls back on its first check.
		return AnimatorData == null || AnimatorData.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f;
	}
}
