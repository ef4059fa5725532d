/*
 * Keeps one battle slot's fighter: Init stores HP, sprites and effects, and SetHP clamps HP and
 * refreshes the gauge. Damage and heal directing run as coroutines whose handle is kept so
 * StopDirecting can cancel them, and every animation offsets from the position captured in Init.
 * The base attack, skill and heal directing only call their end callback and are virtual for
 * subclasses to override.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// バトルの1スロットのキャラ (one fighter slot): HP, sprites and effects, and the directing the managers call.
/// </summary>
public class BattleChara : MonoBehaviour
{
	[SerializeField] protected Image m_CharaImg;
	[SerializeField] protected Image m_ElementIcon;
	[SerializeField] protected Slider m_HpGauge;
	[SerializeField] protected Text m_DamageText;
	[SerializeField] protected GameObject m_HealGlassEff;
	[SerializeField] protected UnityUIAtlas m_CommonUIAtlas;

	/// <summary>
	/// Holds the latest damage or heal coroutine; a new directing call overwrites the handle
	/// without stopping the one before.
	/// </summary>
	protected Coroutine m_DirectingCorou;
	protected bool m_IsActive;
	protected long m_Hp;
	protected long m_MaxHp;
	protected Sprite m_CharaSpr;
	protected Sprite m_CharaThumSpr;
	protected GameObject m_AtkEff;
	protected GameObject m_CrtAtkEff;
	protected Sprite m_CardStandSpr;
	protected CutInChild m_CardSkillEff;
	/// <summary>
	/// Captured in Init; the shake and wave-end step offset from it and return to it.
	/// </summary>
	protected Vector3 m_InitPos;

	/// <summary>スロットが空 (no fighter in this slot)</summary>
	public bool IsEmpty { get { return !m_IsActive; } }
	public long Hp { get { return m_Hp; } }

	public void Init(bool active, long hp, long maxHp, Sprite charaSpr, Sprite charaThumSpr, GameObject atkEff, GameObject crtAtkEff, Sprite cardStandSpr, GameObject cardSkillEff)
	{
		m_IsActive = active;
		m_MaxHp = maxHp;
		m_CharaSpr = charaSpr;
		m_CharaThumSpr = charaThumSpr;
		m_AtkEff = atkEff;
		m_CrtAtkEff = crtAtkEff;
		m_CardStandSpr = cardStandSpr;
		// Only the effect's CutInChild component is kept; a null effect leaves null.
		m_CardSkillEff = cardSkillEff != null ? cardSkillEff.GetComponent<CutInChild>() : null;
		m_InitPos = transform.localPosition;
		if (m_CharaImg != null)
		{
			// The thumbnail is preferred, falling back to the full sprite when none is given.
			m_CharaImg.sprite = charaThumSpr != null ? charaThumSpr : charaSpr;
		}
		// Runs after m_MaxHp is set, because SetHP clamps against it.
		SetHP(hp);
	}

	public void SetHP(long hp)
	{
		// Clamps into 0..max, e.g. hp 1200 with max 1000 stores 1000 and -50 stores 0.
		m_Hp = Math.Max(0L, Math.Min(hp, m_MaxHp));
		if (m_HpGauge != null)
		{
			// A zero max HP would give NaN from the division, so the gauge shows empty instead;
			// 250 of 1000 fills a quarter.
			m_HpGauge.value = m_MaxHp > 0 ? (float)m_Hp / m_MaxHp : 0f;
		}
	}

	public void SetHP(long hp, uint targetState)
	{
		// The target state is accepted but HP is set exactly as without it.
		SetHP(hp);
	}

	// 勝利時: any directing stops and the fighter goes back to its place
	public void Init_WinInfo()
	{
		StopDirecting();
		transform.localPosition = m_InitPos;
	}

	// ウェーブ終了: the fighter steps forward and back
	public virtual IEnumerator DirectingWaveEnd()
	{
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.3f, delegate(float t)
		{
			// Sine over 0..1 lifts the fighter to 20 units up at t = 0.5 and back to 0 at t = 1.
			transform.localPosition = m_InitPos + new Vector3(0f, Mathf.Sin(t * Mathf.PI) * 20f, 0f);
		}, null));
		// Snaps back so the last frame's value leaves no leftover offset.
		transform.localPosition = m_InitPos;
	}

	[SerializeField] protected CanvasGroup m_RootGroup;

	public Transform charaParent { get { return m_CharaImg.transform.parent; } }

	public Sprite GetCharacter()
	{
		return m_CardStandSpr;
	}

	public void SetCharaIconImgPosition(Vector3 position)
	{
		m_CharaImg.transform.localPosition = position;
	}

	public void ChangeRootAlpha(float alpha)
	{
		m_RootGroup.alpha = alpha;
	}

	public void SetIconScale(Vector3 scale)
	{
		m_CharaImg.transform.localScale = scale;
	}

	// スキルエフェクトをアイコンに付ける
	public void SetCardSkillEffect(GameObject skillEff)
	{
		UtilBattle.AttachObject(skillEff, m_CharaImg.transform);
	}

	public void SetElementIcon(int elementId)
	{
		if (m_ElementIcon != null)
		{
			ImageHelper.SetAtlasSprite(m_ElementIcon, m_CommonUIAtlas.GetSprite(string.Format("com_icon_attribute_{0}", TextKeys2.GetColorName(elementId))), false);
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void SetInitPos()
	{
		transform.localPosition = m_InitPos;
	}

	public GameObject GetAttackEffect()
	{
		return m_AtkEff;
	}

	public GameObject GetCrtAttackEffect()
	{
		return m_CrtAtkEff;
	}

	public virtual void DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback = null)
	{
		// The base slot plays no attack animation and ends immediately.
		if (endCallback != null)
		{
			endCallback();
		}
	}

	public virtual void DirectingSkill(List<BattleChara> targets, uint skillId, BattleConfig.BattleSkillType skillType, List<long>[] damageList, uint[] target_states, Action endCallback = null)
	{
		if (endCallback != null)
		{
			endCallback();
		}
	}

	/// <summary>ダメージ表示: shows the number and lowers the HP by it</summary>
	public virtual void DirectingDamage(long damage, uint target_state, bool iconShakeFlag, Action endCallback)
	{
		m_DirectingCorou = StartCoroutine(_DirectingDamage(damage, iconShakeFlag, endCallback));
	}

	private IEnumerator _DirectingDamage(long damage, bool iconShakeFlag, Action endCallback)
	{
		if (m_DamageText != null)
		{
			m_DamageText.text = damage.ToString();
			m_DamageText.gameObject.SetActive(true);
		}
		// HP drops before the shake, so the gauge changes as the number appears; damage beyond the
		// current HP clamps to 0.
		SetHP(m_Hp - damage);
		if (iconShakeFlag)
		{
			yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, delegate(float t)
			{
				// Three full side-to-side swings of up to 8 units within 0.2 seconds.
				transform.localPosition = m_InitPos + new Vector3(Mathf.Sin(t * Mathf.PI * 6f) * 8f, 0f, 0f);
			}, null));
			transform.localPosition = m_InitPos;
		}
		// The number stays visible 0.3 seconds after any shake before it hides.
		yield return UtilBattle.CreateWaitForSeconds(0.3f);
		if (m_DamageText != null)
		{
			m_DamageText.gameObject.SetActive(false);
		}
		if (endCallback != null)
		{
			endCallback();
		}
	}

	/// <summary>回復要求 (heal request; APIHeal sends it, rejectHealCallback on refusal)</summary>
	public void DirectingRequestHeal(Hashtable requestHash, Action<Hashtable, Action> APIHeal, Action rejectHealCallback, Action endCallback)
	{
		m_DirectingCorou = StartCoroutine(_DirectingRequestHeal(requestHash, APIHeal, rejectHealCallback, endCallback));
	}

	protected virtual IEnumerator _DirectingRequestHeal(Hashtable requestHash, Action<Hashtable, Action> APIHeal, Action rejectHealCallback, Action endCallback)
	{
		// The base neither sends the request through APIHeal nor calls rejectHealCallback; it only
		// ends.
		if (endCallback != null)
		{
			endCallback();
		}
		yield break;
	}

	public virtual void StopDirecting()
	{
		if (m_DirectingCorou != null)
		{
			StopCoroutine(m_DirectingCorou);
			// Clearing the handle makes a repeated call do nothing.
			m_DirectingCorou = null;
		}
	}
}
