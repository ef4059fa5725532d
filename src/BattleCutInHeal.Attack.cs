/*
 * Shows the heal cut-in text area, then drives its group alpha, and then the text mask's, from 0
 * to 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInHeal : BattleCutInBase
{
	public IEnumerator Attack()
	{
		DispTextArea();
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, alpha => m_TextAreaGroup.alpha = alpha, null));
		// Starts only after the text area's change finishes.
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, alpha => m_TextMaskGroup.alpha = alpha, null));
	}
}
