/*
 * Steps through its child result pages in hierarchy order, giving each the result data and
 * NextPage as its done callback. Once the last page finishes, it runs the end callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトルリザルト: runs the result pages (child BattleResultBase components, in order), then the end callback.
/// </summary>
public class BattleResultManager : MonoBehaviour
{
	[SerializeField] private Button m_TapButton;
	[SerializeField] private Text m_TapText;

	private BattleResultBase[] m_Pages = new BattleResultBase[0];
	private int m_PageIndex;
	private RaidQuestResponse m_ResultData;
	private Action m_EndCallback;

	public void Initialize(RaidQuestResponse resultData, Action endCallback)
	{
		m_ResultData = resultData;
		m_EndCallback = endCallback;
		m_Pages = GetComponentsInChildren<BattleResultBase>(true);
		// Starting at -1 lets the first NextPage show page 0; with no pages, the end callback runs
		// at once.
		m_PageIndex = -1;
		gameObject.SetActive(true);
		NextPage();
	}

	private void NextPage()
	{
		if (m_PageIndex >= 0 && m_PageIndex < m_Pages.Length)
		{
			m_Pages[m_PageIndex].gameObject.SetActive(false);
		}
		m_PageIndex++;
		if (m_PageIndex < m_Pages.Length)
		{
			m_Pages[m_PageIndex].Initialize(m_ResultData, NextPage, this);
			return;
		}
		Action end = m_EndCallback;
		// Cleared before the call so that a later NextPage past the end does not run it a second
		// time.
		m_EndCallback = null;
		if (end != null)
		{
			end();
		}
	}

	public void UpdateResult()
	{
		// Per-frame updates and taps reach only the page on show, and nothing after the last page.
		if (m_PageIndex >= 0 && m_PageIndex < m_Pages.Length)
		{
			m_Pages[m_PageIndex].UpdateResult();
		}
	}

	public void SetTapButtonActive(bool active)
	{
		m_TapButton.gameObject.SetActive(active);
	}

	public void SetTapButtonTextActive(bool active)
	{
		m_TapText.gameObject.SetActive(active);
	}

	// タップボタン
	public void OnTap()
	{
		if (m_PageIndex >= 0 && m_PageIndex < m_Pages.Length)
		{
			m_Pages[m_PageIndex].OnTap();
		}
	}
}
