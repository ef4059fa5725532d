/*
 * Swaps the character for a render-texture copy, waits for the copy, fades the parent group out
 * over 0.2 seconds, then hides the copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 回復カットイン
/// </summary>
public partial class BattleCutInHeal : BattleCutInBase
{
	/// <summary>
	/// 回復
	/// </summary>
	/// <param name="nParentHandle">親ハンドル</param>
	public IEnumerator Play450010(int nParentHandle)
	{
		GameObject charaObj = null;
		RenderTextureCreate.CreateRenderTexture(m_Chara.gameObject, (RenderTex, gameObj, charaRectSizeDelta) =>
		{
			m_CharaRawImg.gameObject.SetActive(true);
			m_CharaRawImg.texture = RenderTex;
			m_CharaRawImg.rectTransform.sizeDelta = charaRectSizeDelta;
			charaObj = gameObj;
		}, null);

		// Polls each frame until the callback sets charaObj, which HideCharaRenderTex needs; it
		// keeps waiting if the callback never runs.
		do
		{
			yield return null;
		} while (charaObj == null);

		m_Chara.Hide();
		yield return StartCoroutine(UtilBattle.ChangeValue(1, 0, 0.2f, value =>
		{
			m_CharaParentGroup.alpha = value;
		}));
		// Runs only after the fade ends, because the yield waits for that coroutine.
		HideCharaRenderTex(charaObj);
	}
}
