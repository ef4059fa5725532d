/*
 * Endless coroutine that animates m_LoadingText, cycling its label through one to three trailing
 * dots until stopped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class DownloadMenu : MonoBehaviour
{
	/* ダウンロード中の文字に1秒ごとに点を付け足す */
	private IEnumerator LoadingTextRoutine()
	{
		while (true)
		{
			// Resetting on each pass caps the dots at three.
			m_LoadingText.text = "データダウンロード中";
			for (int i = 0; i < 3; i++)
			{
				m_LoadingText.text += ".";
				yield return new WaitForSeconds(1f);
			}
		}
	}
}
