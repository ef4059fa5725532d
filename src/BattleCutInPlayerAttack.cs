/*
 * Plays the player's attack cut-in as a coroutine: it shows the character, plays a voice if one is
 * set, then scales and slides the moving object in timed steps. Partway through it fires the
 * attack. If the battle log then reports a death, it invokes the end callback at once; otherwise
 * it slides the object out, hides the character and ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleCutInPlayerAttack : BattleCutInAttack
{
	/// <summary>
	/// 一回目の初期化処理
	/// </summary>
	public override void FirstInitialize()
	{
		base.FirstInitialize();
	}
	
	/// <summary>
	/// カットインをセットする
	/// </summary>
	public override void Initialize(Hashtable hash, System.Action endCallback = null)
	{
		base.Initialize(hash,endCallback);
	}
	
	/// <summary>
	/// カットインの演出
	/// </summary>
	protected override IEnumerator TimeLine()
	{
		m_Chara.Show(m_Face, Vector3.zero, m_Form, false);
		// 攻撃音
		if (m_VoiceType != BattleConfig.VoiceCue.None) { UtilBattle.PlayVoice(m_VoiceType, m_CharaID); }
		// Not yielded, so the 0.2s scale-up runs alongside the first 0.2s move.
		StartCoroutine(ChangeScale(m_MoveObj, new Vector3(0f, 0f, 1f), new Vector3(1f, 1f, 1f), 0.2f));
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(-544.5f, -332.75f, 0f), new Vector3(-262.57f, -100f, 0f), 0.2f));
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(-262.57f, -100f, 0f), new Vector3(-202.07f, -100f, 0f), 0.3f));
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(-202.07f, -100f, 0f), new Vector3(-171.82f, -100f, 0f), 0.15f));
		// ATTACK
		StartCoroutine(Attack(m_SoundNo));
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(-171.82f, -100f, 0f), new Vector3(-135.52f, -100f, 0f), 0.3f));

		// On a death the character is left shown and End() is not called in this branch; only the
		// callback runs.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsDead())
		{
			if (m_endCallback != null)
			{
				m_endCallback();
			}
		}
		else
		{
			yield return StartCoroutine(Leave(new Vector3(-135.52f, -100f, 0f), new Vector3(60.5f, -100f, 0f), 0.1f));

			m_Chara.Hide();
			End();
		}
	}
	
	/// <summary>
	/// Hides the base Leave with new and forwards the same arguments to it.
	/// </summary>
	private new IEnumerator Leave(Vector3 startPos, Vector3 endPos, float endTime)
	{
		return base.Leave(startPos, endPos, endTime);
	}
}
