/*
 * Shows a win cut-in by making its child from a prefab once, then playing a sound, waiting until
 * the child reports its end, hiding it and calling End.
 */
using System.Collections;
using UnityEngine;


public class BattleCutInWin : BattleCutInBase
{
	[SerializeField]
	protected GameObject m_CutInWinPref;


	public override void FirstInitialize()
	{
		base.FirstInitialize();
		// Display and TimeLine both use this child, so this must run first.
		m_CutInChild = Instantiate(m_CutInWinPref).GetComponent<CutInChild>();
		UtilBattle.AttachObject(m_CutInChild.gameObject, transform);
	}


	public override void Display()
	{
		m_CutInChild.hide();

		base.Display();
	}


	public override void Hide()
	{
		base.Hide();
	}


	protected override IEnumerator TimeLine()
	{
		m_CutInChild.disp(false);

		SoundManager.PlaySE(20u, false);

		yield return UtilBattle.CreateWaitForSeconds(0.2f);

		bool flag = false;

		// Checks once per frame.
		while (!flag)
		{
			flag = m_CutInChild.CheckEnd();

			yield return null;
		}

		m_CutInChild.hide();

		End();
	}


	private CutInChild m_CutInChild;
}
