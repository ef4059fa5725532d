using System;
using UnityEngine;

/// <summary>
/// リザルトの1ページ: BattleResultManager shows the pages in turn; a page calls m_NextTapCallback when it is done.
/// </summary>
public class BattleResultBase : MonoBehaviour
{
	protected RaidQuestResponse m_ResultData;
	protected Action m_NextTapCallback;

	public virtual void Initialize(RaidQuestResponse execRaidResult, Action call, BattleResultManager manager)
	{
		m_ResultData = execRaidResult;
		m_NextTapCallback = call;
		gameObject.SetActive(true);
	}

	// 毎フレーム (called by the manager while this page is shown)
	public virtual void UpdateResult()
	{
	}

	public void OnTap()
	{
		OnTapAction();
	}

	protected virtual void OnTapAction()
	{
		if (m_NextTapCallback != null)
		{
			m_NextTapCallback();
		}
	}
}
