/*
 * Plays a two-character double-attack cut-in. Initialize reads the character list, hit callback,
 * targets and acting team from a Hashtable. It hides the characters and their effect objects, and
 * creates or re-hides two CutInChild instances: a gaze cut-in and an attack cut-in. The TimeLine
 * coroutine shows both characters in the first cut-in, aligned by SetCharaEyePosOffset, and moves
 * them into the second. It then fires each character's effect, sound and hit callback in turn, and
 * finally hides everything and calls End. Hide does the same teardown when the sequence is stopped
 * from outside.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleCutInDoubleAttack : BattleCutInBase
{
	/// <summary>
	/// Settings for one participant. Its index in charaDataList picks the CharaParents and
	/// CharaImgs entry it uses in both cut-ins, and index 0 and 1 get the first and second hit.
	/// </summary>
	public struct CharaCutInData
	{
		public StoryChara Chara;

		public int Expression;

		public int Pose;

		public int Slot;

		public uint SeId;

		public GameObject EffectObject;

		public Vector2 EyePosition;

		public uint VoiceId;

		public CharaCutInData(StoryChara chara, int expression, int pose, int slot, uint seId, GameObject effectObject, Vector2 eyePosition, uint voiceId)
		{
			Chara = chara;
			Expression = expression;
			Pose = pose;
			Slot = slot;
			SeId = seId;
			EffectObject = effectObject;
			EyePosition = eyePosition;
			VoiceId = voiceId;
		}
	}

	private const int CONST_FIRST_INDEX = 0;

	private const int CONST_SECOND_INDEX = 1;

	[Header("目線カットイン")]
	[SerializeField]
	private CutInChild m_CutInDoubleAttack01Pref;

	[Header("攻撃演出")]
	[SerializeField]
	private CutInChild m_CutInDoubleAttack02Pref;

	protected GameObject m_PlayAttackEff;

	private List<CharaCutInData> charaDataList;

	/// <summary>
	/// Invoked once per hit with the stored targets data and the character index, 0 or 1.
	/// </summary>
	private Action<BattleCutInManager.CutInTargetsData, int> m_HitCallback;

	private BattleCutInManager.CutInTargetsData m_TargetsData;

	private BattleConfig.TeamType m_ActorsTeamType;

	private CutInChild m_CutInDoubleAttack01;

	private CutInChild m_CutInDoubleAttack02;

	public override void FirstInitialize()
	{
		base.FirstInitialize();
	}

	public override void Initialize(Hashtable hash, Action endCallback = null)
	{
		base.Initialize(hash, endCallback);
		// The list is optional here, but TimeLine reads entries 0 and 1 directly, so it needs at
		// least two entries.
		if (hash.ContainsKey("charaDataList"))
		{
			charaDataList = (List<CharaCutInData>)hash["charaDataList"];
			for (int i = 0; i < charaDataList.Count; i++)
			{
				charaDataList[i].Chara.gameObject.SetActive(false);
				if ((UnityEngine.Object)charaDataList[i].EffectObject != (UnityEngine.Object)null)
				{
					// Each effect object is passed to OFEPOMHCIBH with this object, then
					// deactivated so it stays hidden until its hit in TimeLine.
					NumberFormatter.OFEPOMHCIBH(base.gameObject, charaDataList[i].EffectObject);
					charaDataList[i].EffectObject.SetActive(false);
				}
			}
		}
		m_HitCallback = (Action<BattleCutInManager.CutInTargetsData, int>)hash["HitCallback"];
		m_TargetsData = (BattleCutInManager.CutInTargetsData)hash["targetsData"];
		m_ActorsTeamType = (BattleConfig.TeamType)hash["actorsTeamType"];
		// Both cut-ins are created once and reused on later Initialize calls; either way they
		// start hidden.
		if ((UnityEngine.Object)m_CutInDoubleAttack01 == (UnityEngine.Object)null)
		{
			m_CutInDoubleAttack01 = CreateEffect(m_CutInDoubleAttack01Pref);
			m_CutInDoubleAttack01.hide();
		}
		else
		{
			m_CutInDoubleAttack01.hide();
		}
		if ((UnityEngine.Object)m_CutInDoubleAttack02 == (UnityEngine.Object)null)
		{
			m_CutInDoubleAttack02 = CreateEffect(m_CutInDoubleAttack02Pref);
			m_CutInDoubleAttack02.hide();
		}
		else
		{
			m_CutInDoubleAttack02.hide();
		}
	}

	/// <summary>
	/// Instantiates the prefab, passes it to OFEPOMHCIBH with this object, deactivates it, and
	/// disables each CharaImgs image. SetCharaEyePosOffset still reads those images' RectTransform
	/// scale.
	/// </summary>
	private CutInChild CreateEffect(CutInChild effPref)
	{
		CutInChild cutInChild = UnityEngine.Object.Instantiate(effPref);
		NumberFormatter.OFEPOMHCIBH(base.gameObject, cutInChild.gameObject);
		cutInChild.SetActive(false);
		for (int i = 0; i < cutInChild.CharaImgs.Length; i++)
		{
			cutInChild.CharaImgs[i].enabled = false;
		}
		return cutInChild;
	}

	public override void Hide()
	{
		// The null check lets Hide run before Initialize has supplied a list.
		if (charaDataList != null)
		{
			for (int i = 0; i < charaDataList.Count; i++)
			{
				if ((UnityEngine.Object)charaDataList[i].EffectObject != (UnityEngine.Object)null)
				{
					charaDataList[i].EffectObject.SetActive(false);
				}
				if ((UnityEngine.Object)charaDataList[i].Chara != (UnityEngine.Object)null)
				{
					NumberFormatter.OFEPOMHCIBH(base.gameObject, charaDataList[i].Chara.gameObject);
					charaDataList[i].Chara.Hide();
				}
			}
		}
		base.Hide();
	}

	protected override IEnumerator TimeLine()
	{
		m_CutInDoubleAttack01.hide();
		m_CutInDoubleAttack02.hide();
		// Yields at least one frame, then keeps waiting while either cut-in is null.
		do
		{
			yield return null;
		}
		while (m_CutInDoubleAttack01 == null || m_CutInDoubleAttack02 == null);
		// Each character is parented under CharaParents[i] at unit scale, so the list must not be
		// longer than the CharaParents array.
		for (int i = 0; i < charaDataList.Count; i++)
		{
			charaDataList[i].Chara.gameObject.SetActive(true);
			UtilBattle.AttachObject(charaDataList[i].Chara.gameObject, m_CutInDoubleAttack01.CharaParents[i]);
			charaDataList[i].Chara.transform.localScale = new Vector3(1f, 1f, 1f);
			charaDataList[i].Chara.Show(charaDataList[i].Pose, Vector3.zero, charaDataList[i].Expression, false);
		}
		// Must run after the loop above, because it overwrites the position and scale just set
		// there.
		SetCharaEyePosOffset();
		m_CutInDoubleAttack01.disp(isLock: false);
		SoundManager.PlaySE(96u, false);
		// The second voice starts from the first voice's completion delegate, so the two lines
		// play one after the other.
		UtilBattle.PlayVoice(BattleConfig.VoiceCue.DoubleAtk_First, charaDataList[0].VoiceId, delegate
		{
			UtilBattle.PlayVoice(BattleConfig.VoiceCue.DoubleAtk_Second, charaDataList[1].VoiceId);
		});
		yield return UtilBattle.CreateWaitForSeconds(1.53f);
		for (int j = 0; j < charaDataList.Count; j++)
		{
			UtilBattle.AttachObject(charaDataList[j].Chara.gameObject, m_CutInDoubleAttack02.CharaParents[j]);
			charaDataList[j].Chara.transform.localScale = new Vector3(1f, 1f, 1f);
			charaDataList[j].Chara.Show(charaDataList[j].Pose, Vector3.zero, charaDataList[j].Expression, false);
		}
		m_CutInDoubleAttack02.disp(isLock: false);
		// The player team uses the DoubleAttack_022 clip; any other team uses DoubleAttack_2.
		if (m_ActorsTeamType == BattleConfig.TeamType.Player)
		{
			m_CutInDoubleAttack02.PlayAnim("DoubleAttack_022", 0f);
		}
		else
		{
			m_CutInDoubleAttack02.PlayAnim("DoubleAttack_2", 0f);
		}
		yield return UtilBattle.CreateWaitForSeconds(0.66f);
		// When DPOJBPNBECG is set, the attack cut-in pauses and FIDOBAMOFHG becomes 0.3. The same
		// flag later ends the sequence early.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.DPOJBPNBECG)
		{
			m_CutInDoubleAttack02.Pause();
			FlickSettings.FIDOBAMOFHG = 0.3f;
		}
		yield return UtilBattle.CreateWaitForSeconds(0.07f);
		// A null EffectObject skips that character's 0.05 s wait, sound and hit callback. With
		// both present, hits land 0.78 s and 1.02 s after the attack cut-in appears.
		if (charaDataList[0].EffectObject != null)
		{
			charaDataList[0].EffectObject.SetActive(true);
			yield return UtilBattle.CreateWaitForSeconds(0.05f);
			SoundManager.PlaySE(charaDataList[0].SeId, false);
			m_HitCallback(m_TargetsData, 0);
		}
		yield return UtilBattle.CreateWaitForSeconds(0.19f);
		if (charaDataList[1].EffectObject != null)
		{
			charaDataList[1].EffectObject.SetActive(true);
			yield return UtilBattle.CreateWaitForSeconds(0.05f);
			SoundManager.PlaySE(charaDataList[1].SeId, false);
			m_HitCallback(m_TargetsData, 1);
		}
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.DPOJBPNBECG)
		{
			// This early exit calls m_endCallback directly, without hiding the cut-ins or
			// characters and without calling End.
			if (m_endCallback != null)
			{
				m_endCallback();
			}
			yield break;
		}
		// Teardown matches Hide, then End finishes the cut-in.
		yield return UtilBattle.CreateWaitForSeconds(0.55f);
		m_CutInDoubleAttack01.hide();
		m_CutInDoubleAttack02.hide();
		for (int k = 0; k < charaDataList.Count; k++)
		{
			if (charaDataList[k].EffectObject != null)
			{
				charaDataList[k].EffectObject.SetActive(false);
			}
			NumberFormatter.OFEPOMHCIBH(base.gameObject, charaDataList[k].Chara.gameObject);
			charaDataList[k].Chara.Hide();
		}
		End();
	}

	/// <summary>
	/// Offsets each character so its EyePosition maps through the form rect, then copies the
	/// matching image's scale onto it. Example: a form 400 wide and 600 high at anchored (0,0), eye
	/// at (150,400) and scale 1 give x = (200 − 150) × 1 = 50 and y = (400 − 0 − 300) × 1 = 100.
	/// </summary>
	public void SetCharaEyePosOffset()
	{
		for (int i = 0; i < charaDataList.Count; i++)
		{
			RectTransform formRectTrans = charaDataList[i].Chara.GetFormRectTrans();
			RectTransform imageRect = m_CutInDoubleAttack01.CharaImgs[i].GetComponent<RectTransform>();
			RectTransform charaRect = charaDataList[i].Chara.gameObject.GetComponent<RectTransform>();
			float x = (formRectTrans.rect.width / 2f - (charaDataList[i].EyePosition.x - formRectTrans.anchoredPosition3D.x)) * imageRect.localScale.x;
			float y = (charaDataList[i].EyePosition.y - formRectTrans.anchoredPosition3D.y - formRectTrans.rect.height / 2f) * imageRect.localScale.y;
			charaRect.anchoredPosition3D = new Vector3(x, y, 0f);
			charaRect.localScale = imageRect.localScale;
		}
	}
}
