/*
 * Holds one skill effect's timeline in serialized arrays and hands them out together.
 * GetSkillSetting packs the four arrays into an sSkillSetting. HideCharaTime and m_EndTime are
 * read directly as fields.
 */
using System;
using UnityEngine;

/// <summary>
/// スキル演出のタイムライン設定: hit times, screen and icon shakes and sounds of one skill effect (seconds from its start).
/// </summary>
public class CutInSkillSetting : MonoBehaviour
{
	public enum SeType { OneShot, Loop, Stop }

	[Serializable]
	public struct sShakeSetting
	{
		public float startTime;
		public float endTime;
		public float m_Cycle;
		public float m_Magnitude;
	}

	[Serializable]
	public struct sSeSetting
	{
		public float startTime;
		public SeType seType;
		public uint seNo;
	}

	[Serializable]
	public struct sSkillSetting
	{
		public float[] damageHitTimes;
		public sShakeSetting[] screenShakes;
		public sShakeSetting[] iconShakes;
		public sSeSetting[] seList;
	}

	[SerializeField] private float[] m_DamageHitTimes = new float[0];
	[SerializeField] private sShakeSetting[] m_ScreenShakes = new sShakeSetting[0];
	[SerializeField] private sShakeSetting[] m_IconShakes = new sShakeSetting[0];
	[SerializeField] private sSeSetting[] m_SeList = new sSeSetting[0];
	// キャラを隠す時間
	public float HideCharaTime;
	// 演出終了時間
	public float m_EndTime;

	public sSkillSetting GetSkillSetting()
	{
		// Every field is assigned before the return, which a struct local needs before it can be
		// returned.
		sSkillSetting setting;
		setting.damageHitTimes = m_DamageHitTimes;
		setting.screenShakes = m_ScreenShakes;
		setting.iconShakes = m_IconShakes;
		setting.seList = m_SeList;
		// The struct holds the component's own arrays, so changing an element through it changes
		// this component's settings.
		return setting;
	}
}
