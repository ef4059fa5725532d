/*
 * Configures an attack cut-in from a Hashtable of optional entries, then plays and tears it down.
 * Initialize reads a sprite, a story character attached under the move object, a character ID, a
 * critical type, an effect object and a sound number, and picks a voice cue before passing the
 * table to the base class. Attack shows the effect, plays the sound and hides the effect after 0.3
 * seconds. Leave slides the move object while fading the character canvas group. Hide deactivates
 * the effect, hides the character and clears both references.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BattleCutInAttack : BattleCutInBase
{
	[SerializeField]
	protected Image m_CharaImage;

	[SerializeField]
	protected CanvasGroup m_CharaCanvasGroup;

	[SerializeField]
	protected GameObject m_MoveObj;

	protected StoryChara m_Chara;

	protected int m_Form;

	protected int m_Face;

	protected uint m_SoundNo;

	protected uint m_CriticalType;

	protected GameObject m_AttackEff;

	protected GameObject m_PlayAttackEff;

	protected uint m_CharaID;

	protected BattleConfig.VoiceCue m_VoiceType;

	public override void FirstInitialize()
	{
		base.FirstInitialize();
		m_PlayAttackEff = null;
	}

	public override void Initialize(Hashtable hash, Action endCallback = null)
	{
		// Character, form and face are reset on every call, but ID, critical type, effect and
		// sound number keep their earlier values when their keys are absent.
		m_Chara = null;
		m_Form = 0;
		m_Face = 0;
		if (hash.ContainsKey("chara_spr"))
		{
			ImageHelper.SetAtlasSprite(m_CharaImage, (Sprite)hash["chara_spr"], true);
			m_CharaImage.gameObject.SetActive(true);
		}
		else if (m_CharaImage != null)
		{
			m_CharaImage.gameObject.SetActive(false);
		}
		if (hash.ContainsKey("chara"))
		{
			m_Chara = (StoryChara)hash["chara"];
			// A "chara" entry also needs boxed ints under "chara_form" and "chara_face", or these
			// casts throw.
			m_Form = (int)hash["chara_form"];
			m_Face = (int)hash["chara_face"];
			UtilBattle.AttachStoryCharaObject(m_Chara.gameObject, m_MoveObj.transform);
		}
		if (hash.ContainsKey("charaID"))
		{
			m_CharaID = (uint)hash["charaID"];
		}
		if (hash.ContainsKey("criticalType"))
		{
			m_CriticalType = (uint)hash["criticalType"];
		}
		if (hash.ContainsKey("atkEff"))
		{
			m_AttackEff = (GameObject)hash["atkEff"];
			if (m_AttackEff != null)
			{
				NumberFormatter.OFEPOMHCIBH(base.gameObject, m_AttackEff);
				m_PlayAttackEff = m_AttackEff;
			}
		}
		if (hash.ContainsKey("atkSeNo"))
		{
			m_SoundNo = (uint)hash["atkSeNo"];
		}
		// With no character ID there is no voice. A critical type of 1 gives Critical. Otherwise
		// one of three attack cues is picked evenly, since the int Range(0, 3) never returns 3.
		m_VoiceType = BattleConfig.VoiceCue.None;
		if (m_CharaID != 0)
		{
			if (m_CriticalType == 1)
			{
				m_VoiceType = BattleConfig.VoiceCue.Critical;
			}
			else
			{
				BattleConfig.VoiceCue[] array = new BattleConfig.VoiceCue[3]
				{
					BattleConfig.VoiceCue.Atk_Weak,
					BattleConfig.VoiceCue.Atk_Middle,
					BattleConfig.VoiceCue.Atk_Strong
				};
				m_VoiceType = array[UnityEngine.Random.Range(0, 3)];
			}
		}
		base.Initialize(hash, endCallback);
	}

	public override void Initialize(Action endCallback = null)
	{
		base.Initialize(endCallback);
		// Restores full opacity, which Leave fades down to 0.
		m_CharaCanvasGroup.alpha = 1f;
	}

	public override void Display()
	{
		base.Display();
	}

	public override void Hide()
	{
		// Clearing the references after hiding makes a repeated Hide skip the effect and the
		// character.
		if (m_PlayAttackEff != null)
		{
			m_PlayAttackEff.SetActive(false);
			m_PlayAttackEff = null;
		}
		if (m_Chara != null)
		{
			m_Chara.Hide(null, null);
			m_Chara = null;
		}
		base.Hide();
	}

	protected IEnumerator Attack(uint soundNo)
	{
		if (m_PlayAttackEff != null)
		{
			m_PlayAttackEff.SetActive(true);
		}
		SoundManager.PlaySE(soundNo, false);
		yield return UtilBattle.CreateWaitForSeconds(0.3f);
		if (m_PlayAttackEff != null)
		{
			m_PlayAttackEff.SetActive(false);
		}
	}

	protected virtual IEnumerator Leave(Vector3 startPos, Vector3 endPos, float endTime)
	{
		StartCoroutine(Move(m_MoveObj, startPos, endPos, endTime));
		bool isFinished = false;
		// isFinished is set only in ChangeAlpha's completion callback, so Leave ends when the fade
		// ends; the Move coroutine is not awaited.
		StartCoroutine(ChangeAlpha(1f, 0f, endTime, (float alpha) =>
		{
			m_CharaCanvasGroup.alpha = alpha;
		}, delegate
		{
			isFinished = true;
		}));
		while (!isFinished)
		{
			yield return null;
		}
	}
}
