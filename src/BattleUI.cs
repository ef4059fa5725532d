/*
 * Drives the battle HUD: text for heal points, cost, boss name and wave, plus slides and fades of
 * the player, the enemy and their UI panels between inspector-set in and out positions. Every
 * slide and fade goes through Tween. When skipping, Tween snaps to the end and calls back at once;
 * otherwise a coroutine waits out the delay and then eases over 0.3 seconds. InitMove and
 * SetMainPosition snap straight to the layouts before entry and on screen.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// バトルUI (heal point, cost and wave gauges; the slide and fade moves of both sides)
public class BattleUI : MonoBehaviour
{
	private const float MOVE_TIME = 0.3f;

	// 敵HPアイコン (an enemy icon that moves out and back in)
	public class HpScoreIcon : MonoBehaviour
	{
		[SerializeField]
		private GameObject m_Hexagon;
		[SerializeField]
		private Vector3 m_OutOffset;
		private bool m_IsOut;

		public IEnumerator MoveUI(float time)
		{
			Vector3 from = transform.localPosition;
			// Each call flips between out and back: the first adds m_OutOffset to the current
			// position, and the next subtracts it.
			Vector3 to = m_IsOut ? from - m_OutOffset : from + m_OutOffset;
			m_IsOut = !m_IsOut;
			yield return UtilBattle.ChangeValue(0f, 1f, time, t => transform.localPosition = Vector3.Lerp(from, to, t));
		}

		public void HideHexagon() { m_Hexagon.SetActive(false); }
		public void ShowHexagon() { m_Hexagon.SetActive(true); }
	}

	public class EndActive : MonoBehaviour
	{
		public void OnEnd() { gameObject.SetActive(false); }
	}

	public class UIBase : MonoBehaviour
	{
		public void RevertToBasedScaleRatio() { transform.localScale = Vector3.one * BattleUIManager.BaseScaleRatio; }
	}

	public bool isStartMode;
	public HpScoreIcon[] hpScoreIconEnemy_Obj;
	public EndActive hpScoreIconEndActive;
	public EndActive hpScoreIconEnemyEndActive;
	public UIBase objBattleUIBase;
	public GameObject objOldHexagon;

	[SerializeField]
	private RectTransform m_Player, m_Enemy, m_PlayerUI, m_EnemyUI;
	[SerializeField]
	private Vector2 m_PlayerIn, m_PlayerOut, m_EnemyIn, m_EnemyOut, m_PlayerUIIn, m_PlayerUIOut, m_EnemyUIIn, m_EnemyUIOut;
	[SerializeField]
	private CanvasGroup m_EnemyGroup;
	[SerializeField]
	private Text m_HealPointText, m_CostText, m_BossNameText, m_WaveText;
	private int m_MaxWave;

	public void Init(uint recoveryPoint, uint maxRecoveryPoint)
	{
		SetHealPoint(recoveryPoint, maxRecoveryPoint);
		InitMove();
	}

	public void SetHealPoint(uint recoveryPoint, uint maxRecoveryPoint)
	{
		// Shown as current over max, for example 30/50.
		m_HealPointText.text = string.Format("{0}/{1}", recoveryPoint, maxRecoveryPoint);
	}

	public void SetCost(int cost)
	{
		m_CostText.text = cost.ToString();
	}

	public void SetEenemyArmyInfo(string bossName, int waveNo, int maxWave)
	{
		m_BossNameText.text = bossName;
		// The max is kept for later SetNowWaveNo calls, so wave 2 of 3 reads 2/3; before any call
		// here the max is 0.
		m_MaxWave = maxWave;
		SetNowWaveNo(waveNo);
	}

	public void SetNowWaveNo(int waveNo)
	{
		m_WaveText.text = string.Format("{0}/{1}", waveNo, m_MaxWave);
	}

	// 登場前の位置 (both sides off screen, the enemy transparent)
	public void InitMove()
	{
		// Only the player and enemy groups move here; the two UI panels stay where they are.
		m_Player.anchoredPosition = m_PlayerOut;
		SetEnemyInitPos();
		m_EnemyGroup.alpha = 0f;
	}

	public void SetEnemyInitPos() { m_Enemy.anchoredPosition = m_EnemyOut; }

	public void SetMainPosition()
	{
		m_Player.anchoredPosition = m_PlayerIn;
		m_Enemy.anchoredPosition = m_EnemyIn;
		m_PlayerUI.anchoredPosition = m_PlayerUIIn;
		m_EnemyUI.anchoredPosition = m_EnemyUIIn;
		m_EnemyGroup.alpha = 1f;
	}

	public void SlideInPlayer(Action callback, bool isSkip) { Move(m_Player, m_PlayerIn, callback, isSkip); }
	public void SlideInEnemy(Action callback, bool isSkip) { Move(m_Enemy, m_EnemyIn, callback, isSkip); }
	public void SlideInOriginEnemy(Action callback, bool isSkip) { SlideInEnemy(callback, isSkip); }
	public void MoveInPlayerUI(Action callback, bool isSkip) { Move(m_PlayerUI, m_PlayerUIIn, callback, isSkip); }
	public void MoveOutPlayerUI(Action callback = null, bool isSkip = false) { Move(m_PlayerUI, m_PlayerUIOut, callback, isSkip); }
	public void MoveInEnemyUI(Action callback, bool isSkip) { Move(m_EnemyUI, m_EnemyUIIn, callback, isSkip); }
	public void MoveOutEnemyUI(Action callback = null, bool isSkip = false) { Move(m_EnemyUI, m_EnemyUIOut, callback, isSkip); }

	public void FadeInEnemy(Action callback, bool isSkip, float delay = 0f)
	{
		// Starts from the current alpha, so a half-faded enemy fades on from there.
		Tween(m_EnemyGroup.alpha, 1f, a => m_EnemyGroup.alpha = a, callback, isSkip, delay);
	}

	public void FadeOutEnemy(Action callback, bool isSkip)
	{
		Tween(m_EnemyGroup.alpha, 0f, a => m_EnemyGroup.alpha = a, callback, isSkip, 0f);
	}

	private void Move(RectTransform target, Vector2 to, Action callback, bool isSkip)
	{
		// The start point is read at call time, so the slide begins wherever the panel is now.
		Vector2 from = target.anchoredPosition;
		Tween(0f, 1f, t => target.anchoredPosition = Vector2.Lerp(from, to, t), callback, isSkip, 0f);
	}

	// スキップ中は即座に終点へ (a skip sets the end value at once)
	private void Tween(float from, float to, Action<float> update, Action callback, bool isSkip, float delay)
	{
		if (isSkip)
		{
			update(to);
			// On skip, the callback runs before Tween returns, inside the caller's frame.
			if (callback != null) callback();
			return;
		}
		StartCoroutine(TweenRoutine(from, to, update, callback, delay));
	}

	private IEnumerator TweenRoutine(float from, float to, Action<float> update, Action callback, float delay)
	{
		if (delay > 0f)
		{
			// The delay applies only on the coroutine path; a skip ignores it.
			yield return UtilBattle.CreateWaitForSeconds(delay);
		}
		yield return UtilBattle.ChangeValue(from, to, MOVE_TIME, update, callback);
	}
}
