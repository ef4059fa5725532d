/*
 * Finds the scene's cut-in children once, files each under the CutInType whose name matches its
 * class, and then plays, stops or closes them by type. The table fills on first use of m_CutIns,
 * so every entry point sees the same registered, hidden cut-ins. StartCutIn hands a cut-in its
 * data and callback before Display, and PlayCutIn wraps that as a coroutine for callers that wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトルのカットイン管理: one BattleCutIn* child per CutInType (the child's class is "BattleCutIn" + type name,
/// or the type name itself when it already starts with "BattleCut").
/// </summary>
public class BattleCutInManager : SingletonMonoBehaviour<BattleCutInManager>
{
	public enum CutInType
	{
		Start, PlayerAttack, EnemyAttack, PlayerSkill, DoubleAttack, Heal, UnitSkill, EnemyAppear, BossStart,
		RaidAppear, EvoRaidAppear, Win, AllWin, Lose, PvPVS, MacroQuestStart,
		BattleCutInArenaAppend, BattleCutinArenaEvent, BattleCutInGachaEvent, BattleCutinUnionBatlle, BattleCutInGenshiMwm,
		BattleCutInGenshiOnlyFull, BattleCutinGenshiOnlyBustUp, BattleCutinmyUr, BattleCutInRagionOnly, BattleCutinRagion,
		BattleCutInCorestSBottle, BattleCutInGashiBgm, BattleCutInLawMark, BattleCutInGashiEx, BattleCutinUnionRaidOnly,
		BattleCutinUnionRaid
	}

	/// <summary>攻撃対象とダメージ (targets, per-target damage per hit, per-target state)</summary>
	public class CutInTargetsData
	{
		public List<BattleChara> targets;
		public List<long>[] damageList;
		public uint[] targetStates;
		/// <summary>
		/// Returns the same array as targetStates, not a copy.
		/// </summary>
		public uint[] target_states { get { return targetStates; } }

		public CutInTargetsData(List<BattleChara> targets, List<long>[] damageList, uint[] targetStates)
		{
			this.targets = targets;
			this.damageList = damageList;
			this.targetStates = targetStates;
		}
	}

	// ウェーブ勝利の表示
	public CutInChild cutInWin;

	private Dictionary<CutInType, BattleCutInBase> m_CutInTable;

	// 子のカットインを種別ごとに登録 (on first use)
	private Dictionary<CutInType, BattleCutInBase> m_CutIns
	{
		get
		{
			if (m_CutInTable == null)
			{
				m_CutInTable = new Dictionary<CutInType, BattleCutInBase>();
				// Registration happens on the first access, so only children present by then,
				// inactive ones included, get a table entry.
				RegisterCutIns();
			}
			return m_CutInTable;
		}
	}

	private void RegisterCutIns()
	{
		foreach (BattleCutInBase cutIn in GetComponentsInChildren<BattleCutInBase>(true))
		{
			foreach (CutInType type in Enum.GetValues(typeof(CutInType)))
			{
				string name = type.ToString();
				// Names like BattleCutinArenaEvent already carry the prefix, while PlayerAttack
				// becomes BattleCutInPlayerAttack; both tests ignore case, so a class named
				// BattleCutinPlayerAttack matches too.
				if (!name.StartsWith("BattleCut", StringComparison.OrdinalIgnoreCase))
				{
					name = "BattleCutIn" + name;
				}
				if (string.Equals(cutIn.GetType().Name, name, StringComparison.OrdinalIgnoreCase))
				{
					// Two children of one class are both initialized and hidden, but the one found
					// later keeps the table entry.
					m_CutInTable[type] = cutIn;
					cutIn.FirstInitialize();
					cutIn.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>カットイン開始: endCallback runs when the cut-in ends (at once when the scene has none of this type)</summary>
	public void StartCutIn(CutInType type, Hashtable hash, Action endCallback)
	{
		BattleCutInBase cutIn;
		if (!m_CutIns.TryGetValue(type, out cutIn))
		{
			Debug.LogError("No cut-in " + type);
			if (endCallback != null)
			{
				endCallback();
			}
			return;
		}
		// A null hash becomes an empty Hashtable before the cut-in sees it.
		cutIn.Initialize(hash ?? new Hashtable(), endCallback);
		cutIn.Display();
	}

	/// <summary>カットインを再生して終了まで待つ</summary>
	public IEnumerator PlayCutIn(CutInType type)
	{
		bool end = false;
		StartCutIn(type, null, () => end = true);
		// When the type has no cut-in, StartCutIn runs the callback at once, end is already true,
		// and the loop never yields.
		while (!end)
		{
			yield return null;
		}
	}

	public void StopCutIn(CutInType type)
	{
		BattleCutInBase cutIn;
		if (m_CutIns.TryGetValue(type, out cutIn))
		{
			cutIn.Hide();
		}
	}

	/// <summary>表示中のカットインをすべて閉じる</summary>
	public void EndCutIn()
	{
		foreach (BattleCutInBase cutIn in m_CutIns.Values)
		{
			// Only cut-ins whose own object is active are given Hide.
			if (cutIn.gameObject.activeSelf)
			{
				cutIn.Hide();
			}
		}
	}

	public void ShowWaveWinCutin()
	{
		cutInWin.disp(false);
	}

	public void ShowAllWinCutin()
	{
		BattleCutInBase cutIn;
		if (m_CutIns.TryGetValue(CutInType.AllWin, out cutIn))
		{
			((BattleCutInAllWin)cutIn).ResultBGShow();
		}
	}
}
