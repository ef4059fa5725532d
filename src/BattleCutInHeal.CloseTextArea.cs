/*
 * Fades the heal cut-in's text area and mask out together as a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInHeal : BattleCutInBase
{
	private IEnumerator CloseTextArea()
	{
		yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.2f, delegate(float value)
		{
			m_TextAreaGroup.alpha = value;
			m_TextMaskGroup.alpha = value;
		}, delegate
		{
			// Runs once the fade has finished.
			m_TapButton.gameObject.SetActive(false);
		}));
	}
}
