using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The members the battle state machine uses that no other part declares.
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	private const float HI_SPEED_RATE = 2f;

	private enum BattleModeOption
	{
		None,
		KeepState,
	}

	// 背景パーティクル (lights the first count particles)
	public class BgParticle : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] m_Particles;

		public void SetOn(int count)
		{
			for (int i = 0; i < m_Particles.Length; i++)
			{
				m_Particles[i].SetActive(i < count);
			}
		}
	}

	[SerializeField]
	private BgParticle m_BgParticle;
	[SerializeField]
	private GameObject m_ObjCutInNoEffectPlane;

	private HealResponse.HealInfo m_HealData;
	private bool m_IsAllWin;
	private int m_EnemyUICount;
	private bool m_IsFirstAPIResult;
	private List<uint> m_OpenEventQuestList = new List<uint>();
	private bool m_IsReanimateItem;
	private uint m_CostReanimateItems;

	// 今いる全キャラ (both sides)
	private List<BattleChara> m_NowAllChara
	{
		get
		{
			List<BattleChara> all = new List<BattleChara>(m_BtPlayerManager.Get());
			all.AddRange(m_BtEnemyManager.Get());
			return all;
		}
	}

	// The mode changes with its phase back at Start, unless the phase is kept.
	private void ChangeBattleMode(BattleState mode, BattleModeOption option = BattleModeOption.None)
	{
		m_BattleMode = mode;
		if (option != BattleModeOption.KeepState)
		{
			m_ModeState = BattlePhase.Start;
		}
	}

	// 待機: a callback moves the mode on
	private void ModeWait()
	{
	}

	private IEnumerator _ModeLoadResource()
	{
		return CreateResourceAsync();
	}

	private void LoadMenuSceneAndAllReleaseResource(SceneId scene, Dictionary<string, object> sceneInfo = null)
	{
		new SceneLoader { SceneParams = sceneInfo ?? new Dictionary<string, object>(), SceneArgument = scene, Manager = this }.LoadMainMenu();
	}

	private void UpdateResult(RaidQuestResponse resultData)
	{
		m_ResultMgr.Initialize(resultData, ResultEnd);
		resultInit = false;
	}

	// 回復ポイント (the heal reply's cost is the battle's remaining recovery point)
	private void UpdateCost(int cost)
	{
		m_battleData.RecoveryPoint = (uint)cost;
	}

	private IEnumerator APIHealFailed()
	{
		return Failed();
	}

	public void ChangeHiSpeedFlag()
	{
		m_IsHiSpeed = !m_IsHiSpeed;
		masterTimeRate = m_IsHiSpeed ? HI_SPEED_RATE : 1f;
	}

	// ストーリーキャラの読込 (the slot's character object, made under this manager)
	private void LoadStoryChara(uint charaId, string charaName, int index, StoryChara[] charaList, Action endCallback)
	{
		StoryChara.Create(charaName, charaId, transform, delegate(StoryChara chara)
		{
			charaList[index] = chara;
			endCallback();
		});
	}

	// ホワイトアウト開始 (called by the raid cut-ins)
	public void WhiteoutStart()
	{
		m_ModeState = BattlePhase.Whiteout;
	}

	// 同じ報酬 (same reward type and value)
	private bool MatchesIdentityAndSlot(RewardPresentEntry a, RewardPresentEntry b)
	{
		return a.RewardType == b.RewardType && a.RewardValue == b.RewardValue;
	}

	public bool IsNullResultData()
	{
		return m_ResultData == null;
	}

	public void Skip()
	{
		m_IsSkip = true;
	}

	// 撤退 (the battle ends as lost)
	public void Retire()
	{
		ChangeBattleMode(BattleState.Lose);
	}

	// 最後のターン以降 (the replay is on the last entry of the last wave)
	public bool CheckLastTurnLater()
	{
		return m_NowWaveNum + 1 >= m_battleData.CurrentWaveIndex && m_NowBattleLogCount + 1 >= m_Battle_log.Count;
	}

	private IEnumerator AllWaveEnd(List<IEnumerator> routines, bool isSkip)
	{
		List<Coroutine> running = new List<Coroutine>();
		foreach (IEnumerator routine in routines)
		{
			running.Add(StartCoroutine(routine));
		}
		foreach (Coroutine coroutine in running)
		{
			yield return coroutine;
		}
	}

	private void StopJingle(Coroutine jingle)
	{
		StopCoroutine(jingle);
		SoundManager.StopBGM();
	}
}
