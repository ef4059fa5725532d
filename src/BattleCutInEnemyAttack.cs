/*
 * Plays an enemy attack cut-in. Initialize optionally overrides the character image scale, then
 * TimeLine shows the character, plays its voice, slides the moving object left in timed steps,
 * triggers the attack partway through, leaves, hides the character and calls End.
 */
using System.Collections;
using UnityEngine;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// カットイン. 敵の攻撃.
/// </summary>
[SuppressMessage("Microsoft.MSInternal", "CA907:AttributeStringLiteralsShouldParseCorrectly", MessageId = "type")]
public class BattleCutInEnemyAttack : BattleCutInAttack
{
	/// <summary>
	/// Initializes a new instance of the <see cref="BattleCutInEnemyAttack"/> class.
	/// </summary>
	public BattleCutInEnemyAttack()
	{
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	/// <param name="hash">Hash.</param>
	/// <param name="endCallback">End callback.</param>
	public override void Initialize(Hashtable hash, System.Action endCallback = null)
	{
		base.Initialize(hash, endCallback);

		if (hash.Contains("chara_scale"))
		{
			// The cast throws unless the value is a Vector3; without the key the image keeps its
			// scale.
			Vector3 scale = (Vector3)hash["chara_scale"];
			m_CharaImage.transform.localScale = scale;
		}
	}

	/// <summary>
	/// タイムライン実行.
	/// </summary>
	/// <returns>The line.</returns>
	protected override IEnumerator TimeLine()
	{
		if (m_Chara != null)
		{
			m_Chara.Show(m_Face, Vector3.zero, m_Form);
		}

		if (m_VoiceType != BattleConfig.VoiceCue.None)
		{
			UtilBattle.PlayVoice(m_VoiceType, m_CharaID);
		}

		// Not awaited, so the scale-in runs alongside the first 0.2-second move and both finish
		// together.
		StartCoroutine(ChangeScale(m_MoveObj, new Vector3(0.0f, 0.0f, 1.0f), new Vector3(1.0f, 1.0f, 1.0f), 0.2f));
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(544.5f, 280.75f, 0.0f), new Vector3(262.57f, 0.0f, 0.0f), 0.2f));
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(262.57f, 0.0f, 0.0f), new Vector3(202.07f, 0.0f, 0.0f), 0.3f));
		yield return StartCoroutine(Move(m_MoveObj, new Vector3(202.07f, 0.0f, 0.0f), new Vector3(171.82f, 0.0f, 0.0f), 0.15f));

		// Started without waiting, so the attack overlaps the next 0.3-second move.
		StartCoroutine(Attack(m_SoundNo));

		yield return StartCoroutine(Move(m_MoveObj, new Vector3(171.82f, 0.0f, 0.0f), new Vector3(135.52f, 0.0f, 0.0f), 0.3f));
		// Starts at 135.52, where the previous move ended, so there is no jump.
		yield return StartCoroutine(base.Leave(new Vector3(135.52f, 0f, 0f), new Vector3(-60.5f, 0f, 0f), 0.1f));

		if (m_Chara != null)
		{
			m_Chara.Hide();
		}

		End();
	}
}
