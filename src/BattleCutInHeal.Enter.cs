/*
 * Shows the character through a render texture, waits until the portrait object arrives, then
 * hides the real character. It slides the image group 302.5 units left while fading it from 1 to 0
 * over 0.5 seconds, then releases the portrait object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class BattleCutInHeal : BattleCutInBase
{
	public IEnumerator Enter( int team, int index )
	{
		GameObject tmp_CharaRawCacheGameObj = null;
		RenderTextureCreate.CreateRenderTexture( m_Chara.gameObject,
			( RenderTexture tmp_RenderTex, GameObject tmp_PortraitGameObj, Vector2 tmp_RenderTexSize ) =>
			{
				m_CharaRawImg.gameObject.SetActive( true );
				m_CharaRawImg.texture = tmp_RenderTex;
				m_CharaRawImg.rectTransform.sizeDelta = tmp_RenderTexSize;
				tmp_CharaRawCacheGameObj = tmp_PortraitGameObj;
			},
		null
		);

		// Waits frame by frame until the callback has stored the portrait object.
		do
		{
			yield return null;
		}
		while ( tmp_CharaRawCacheGameObj == null );

		m_Chara.Hide();
		// Started without yield so the slide runs alongside the fade below.
		StartCoroutine
		(
			Move
			(
				m_CharaParentGroup.gameObject,
				new Vector3( 0.0f, 0.0f, 0.0f ),
				new Vector3( -302.5f, 0.0f, 0.0f ),
				0.5f
			)
		);

		yield return StartCoroutine
		(
			UtilBattle.ChangeValue
			(
				1f,
				0f,
				0.5f,
				( float value ) =>
				{
					m_CharaParentGroup.alpha = value;
				}
			)
		);

		// Runs only once the fade has finished.
		HideCharaRenderTex( tmp_CharaRawCacheGameObj );
	}
}
