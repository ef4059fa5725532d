/*
 * Runs a battle cut-in in which an injured character asks to be healed. The player either
 * long-presses the character to heal or flicks sideways to refuse. Initialize reads its inputs
 * from a Hashtable, and Display resets the UI and looks up the character's request and thanks
 * messages. The TimeLine coroutine then drives the sequence in order: background fade, an optional
 * appearance cut-in, the intro animation, the wait for input, and then the heal API call or the
 * refusal path. The press handlers share flags with TimeLine, chiefly m_LongPressEnd, and both
 * branches finish through CharaHide and End.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public partial class BattleCutInHeal : BattleCutInBase
{
	[SerializeField] private CutInChild m_StartAnimCutInChild = null;
	[SerializeField] private UtilLongPress m_CharaLongButton;

	[Header("テキスト周り")]
	[SerializeField]
	private UtilButton m_TapButton = null;
	[SerializeField]
	private Text m_TextName = null;
	[SerializeField]
	private Text m_TextMessage = null;
	[SerializeField]
	private CanvasGroup m_TextAreaGroup = null;
	[SerializeField]
	private CanvasGroup m_TextMaskGroup = null;
	[SerializeField]
	private UtilObjectMove m_Arrow = null;

	[SerializeField][Header("操作示唆")]
	private GameObject m_HealHelpImg = null;

	[SerializeField][Header("エフェクトのプレハブ")]
	private GameObject m_HealTouchPosEffPref = null;
	[SerializeField]
	private GameObject m_HealTouchEffPref = null;
	[SerializeField]
	private GameObject m_HealEndEffPref = null;

	[Header("エフェクトを配置する親オブジェクト")]
	[SerializeField]
	private Transform m_Order10Trans = null;
	[SerializeField]
	private Transform m_Order110Trans = null;
	[SerializeField]
	private CanvasGroup m_CharaParentGroup = null;

	[SerializeField] protected GameObject m_CutInEnemyApperPref = null;

	[SerializeField]
	private CanvasGroup m_BackGroundGroup = null;

	[SerializeField] private RawImage m_CharaRawImg = null;

	/// <summary>
	/// Set only by LongPress and cleared in Display. TimeLine polls it to leave the input wait and
	/// start the heal branch.
	/// </summary>
	private bool m_LongPressEnd = false;

	/// <summary>
	/// Created once in FirstInitialize from the prefabs and reused across displays. They are
	/// switched with SetActive rather than recreated.
	/// </summary>
	protected GameObject m_HealTouchPosEff = null;
	protected GameObject m_HealTouchEff = null;
	protected GameObject m_HealEndEff = null;
	private CutInChild m_CutInChild;

	/// <summary>
	/// Looked up in Display by character ID and message type. Either can stay null, in which case
	/// the message text falls back to an empty string.
	/// </summary>
	private CharaMessage m_HealRequestMsg;
	private CharaMessage m_HealTHANKMsg;

	/// <summary>
	/// Stays 0 when the Initialize hash has no charaID entry. It is used for voice playback and
	/// message lookup.
	/// </summary>
	protected uint m_CharaID = 0;

	private bool m_TapEnd;
	/// <summary>
	/// Stays true until the voice started in Display calls back. PlayVoiceWait holds its own voice
	/// until then.
	/// </summary>
	private bool m_IsPlayVoice;
	private StoryChara m_Chara;
	private Hashtable m_RequestHash;
	/// <summary>
	/// Called with m_RequestHash and a completion callback. TimeLine waits for that callback before
	/// the tap button is enabled.
	/// </summary>
	private Action<Hashtable, Action> m_APIHeal;
	private Action m_RejectHealCallback;

	/// <summary>
	/// Face indices passed to StoryChara: the painful face is shown on display and the smile face
	/// after healing.
	/// </summary>
	private int SMILE_FACE_NO = 4;
	private int PAINFUL_FACE_NO = 5;

	public BattleCutInHeal() {
	}

	/// <summary>
	/// Must run before Display and Hide, which use the effect instances and m_CutInChild created
	/// here. The touch effect goes under m_Order10Trans and the other two effects under
	/// m_Order110Trans.
	/// </summary>
	public override void FirstInitialize() 
	{
		base.FirstInitialize();

		m_HealTouchPosEff = GameObject.Instantiate(m_HealTouchPosEffPref);
		UtilBattle.AttachObject(m_HealTouchPosEff, m_Order110Trans);

		m_HealTouchEff = GameObject.Instantiate(m_HealTouchEffPref);
		UtilBattle.AttachObject(m_HealTouchEff, m_Order10Trans);

		m_HealEndEff = GameObject.Instantiate(m_HealEndEffPref);
		UtilBattle.AttachObject(m_HealEndEff, m_Order110Trans);

		GameObject cutInEnemyApperObj = UnityEngine.Object.Instantiate(m_CutInEnemyApperPref);
		m_CutInChild = cutInEnemyApperObj.GetComponent<CutInChild>();
		UtilBattle.AttachObject(m_CutInChild.gameObject, this.transform);

		m_HealRequestMsg = null;
		m_HealTHANKMsg = null;
	}

	public override void Release()
	{
	}

	/// <summary>
	/// The "charaName" and "APIHeal" entries are read without a key check, and TimeLine invokes the
	/// heal delegate. The character is reparented, placed at x 667 and scaled to 0.75, and kept
	/// inactive until Display. m_RequestHash and m_RejectHealCallback keep their earlier values
	/// when their keys are absent.
	/// </summary>
	public override void Initialize(Hashtable hash, Action endCallback = null)
	{
		m_TextName.text = (string)hash["charaName"];
		m_Chara = null;
		if (hash.ContainsKey("chara"))
		{
			m_Chara = (StoryChara)hash["chara"];
			var charaRect = m_Chara.GetComponent<RectTransform>();
			UtilBattle.AttachStoryCharaObject(charaRect.gameObject, m_CharaParentGroup.transform);
			charaRect.anchoredPosition3D = new Vector3(667f, 0, 0);
			m_Chara.transform.localScale = new Vector3(0.75f, 0.75f, 1);
			m_Chara.gameObject.SetActive(false);
		}

		if (hash.ContainsKey("requestHash"))
		{
			m_RequestHash = (Hashtable)hash["requestHash"];
		}
		m_APIHeal = (Action<Hashtable, Action>)hash["APIHeal"];
		if (hash.ContainsKey("rejectHealCallback"))
		{
			m_RejectHealCallback = (Action)hash["rejectHealCallback"];
		}

		m_CharaID = 0;
		if(hash.ContainsKey("charaID"))
		{
			// The value must be boxed as a uint; a boxed int fails this unboxing cast with an
			// InvalidCastException.
			m_CharaID = (uint)hash["charaID"];
		}

		Initialize(endCallback);
	}

	public override void Initialize(Action endCallback = null)
	{
		base.Initialize(endCallback);
	}

	/// <summary>
	/// Hides everything and zeroes the alphas before base.Display, so a reused cut-in starts from
	/// the same state. It dereferences m_Chara, so Initialize must have received a chara entry.
	/// </summary>
	public override void Display()
	{
		HealingEffectActive(false);
		m_HealEndEff.SetActive(false);
		m_TapButton.interactable = false;
		m_CharaLongButton.interactabale = false;
		m_TapButton.gameObject.SetActive(false);
		SetActiveHealHelp(false);
		m_CharaRawImg.gameObject.SetActive(false);

		m_TextAreaGroup.alpha = 0f;
		m_TextMaskGroup.alpha = 0f;
		m_CharaParentGroup.alpha = 0f;
		m_CutInChild.hide();

		m_StartAnimCutInChild.AnimatorData.enabled = true;
		m_StartAnimCutInChild.StopAnim();

		List<CharaMessage> voiceList = MasterTable<CharaMessage>.GetList();
		List<CharaMessage> charaVoiceList = voiceList.FindAll(x => { return x.CharaId == m_CharaID; });
		if (charaVoiceList != null)
		{
			// Find returns null when no message has that type. In that case the text below falls
			// back to an empty string.
			m_HealRequestMsg = charaVoiceList.Find(x => { return x.MessageType == 13; });
			m_HealTHANKMsg = charaVoiceList.Find(x => { return x.MessageType == 14; });
		}

		if (m_HealRequestMsg != null)
		{
			ChangeMessage(m_HealRequestMsg.Message);
		}
		else
		{
			ChangeMessage(string.Empty);
		}

		// Set before the voice starts so that PlayVoiceWait cannot run ahead of this line; the
		// callback clears it.
		m_IsPlayVoice = true;
		UtilBattle.PlayVoice( BattleConfig.VoiceCue.Injured, m_CharaID, () => 
			{
				m_IsPlayVoice = false;
			});
		// Cleared here so that the state left by an earlier heal does not let TimeLine skip the
		// long-press wait.
		m_LongPressEnd = false;

		base.Display();
		m_Chara.gameObject.SetActive(true);
		m_Chara.transform.localScale = new Vector3(0.75f, 0.75f, 1);
		m_Chara.Show(PAINFUL_FACE_NO, new Vector3(667f, 101f, 0f));

	}

	public override void Hide()
	{
		m_CutInChild.hide();
		base.Hide();
	}

	protected override IEnumerator TimeLine()
	{
		
		// During the tutorial, a touch guard is shown unless the recovery check reports true.
		if (TutorialManager.IsNotEnded)
		{
			if (SingletonMonoBehaviour<TutorialManager>.Instance.IsBattleCheck(TutorialManager.BattleDescId.Recovery) == false)
			{
				SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard ();
			}
		}

		yield return StartCoroutine(UtilBattle.ChangeValue(818f, 1513f, 833f + 491f, (value) =>
			{
				m_BackGroundGroup.alpha = value;
			}));

		// The appearance cut-in plays only if it is not already at its end. CheckEnd is polled
		// once per frame until it finishes.
		if (!m_CutInChild.CheckEnd())
		{
			m_CutInChild.disp(true);
			SoundManager.PlaySE(980u);
			bool end = false;
			while(!end)
			{
				end = m_CutInChild.CheckEnd();
				yield return null;
			}
			m_CutInChild.hide();
			yield return null;
		}

		Coroutine voiceCorutine = null;
		// The intro animation and text run only when a character was supplied. Otherwise
		// voiceCorutine stays null and the later StopCoroutine is skipped.
		if( null != m_Chara )
		{
			DispTextArea();
			voiceCorutine = StartCoroutine(PlayVoiceWait(BattleConfig.VoiceCue.NormalAction4, m_CharaID));
			bool end2 = false;
			m_StartAnimCutInChild.PlayAnim("mv_", 1575f);
			while( !end2 )
			{
				end2 = m_StartAnimCutInChild.CheckEnd();
				yield return null;
			}
			m_StartAnimCutInChild.StopAnim();
			m_StartAnimCutInChild.AnimatorData.enabled = true;
			if( TutorialManager.IsNotEnded )
			{
				SingletonMonoBehaviour<TutorialManager>.Instance.EndBattleCheck(TutorialManager.BattleDescId.AreaReward);
			}
		}

		m_TapButton.interactable = false;
		m_TapEnd = true;
		// The long-press button is re-enabled and the help image shown every frame until a flick
		// is detectable. The wait below is only reached after that, so a long press completed
		// earlier is acted on there.
		while (!IsEnableFlick())
		{
			m_CharaLongButton.interactabale = true;
			SetActiveHealHelp(true);
			yield return null;
		}
		bool rejection = CheckFlick();

		// Waits for LongPress to set m_LongPressEnd. A sideways flick that comes first starts the
		// refuse path (RejectHealAction, which ends the cut-in) and leaves this timeline.
		while (!m_LongPressEnd)
		{
			if (IsEnableFlick())
			{
				rejection = CheckFlick();
				if (rejection)
				{
					StartCoroutine(RejectHealAction());
					yield break;
				}
			}
			yield return null;
		}
		bool serverFinish = false;
		// The request is fired without waiting. serverFinish flips in its callback and is awaited
		// after the thanks text opens, so the heal animation and the request overlap.
		m_APIHeal(m_RequestHash, () =>
		{
			serverFinish = true;
		});
		SetActiveHealHelp(true);
		m_CharaLongButton.interactabale = false;
		SoundManager.PlaySE(1010u, true);
		m_HealEndEff.SetActive(false);

		// 954 / 60 gives 15.9 seconds before the character switches to form 0 with the smile face.
		yield return new WaitForSeconds(954 / 60f * 1);

		m_Chara.SetForm(0, true);
		m_Chara.SetFace(SMILE_FACE_NO);

		// Stops any playing voice and the pending intro voice coroutine so the heal voice is not
		// overlapped.
		SoundManager.StopAllVoice();
		if (voiceCorutine != null)
		{
			StopCoroutine(voiceCorutine);
		}
		UtilBattle.PlayVoice(BattleConfig.VoiceCue.BadStatusHeal, m_CharaID);

		if (m_HealTHANKMsg != null)
		{
			ChangeMessage(m_HealTHANKMsg.GetMessage3());
		}
		else
		{
			ChangeMessage(string.Empty);
		}

		yield return StartCoroutine(OpenTextArea());
		// The tap button becomes interactable only after the server callback has arrived.
		while (!serverFinish)
		{
			yield return null;
		}
		m_TapButton.interactable = true;
		while (!m_TapEnd)
		{
			yield return null;
		}
		CloseText();

		yield return StartCoroutine(CharaHide());

		End();
	}

	/// <summary>
	/// Polls m_IsPlayVoice each frame and plays the given cue once it turns false, which happens
	/// after the voice from Display has called back.
	/// </summary>
	private IEnumerator PlayVoiceWait(BattleConfig.VoiceCue btlViceType, uint charaID)
	{
		bool wait = true;
		while (wait)
		{
			wait = m_IsPlayVoice;
			yield return null;
		}
		UtilBattle.PlayVoice(btlViceType, charaID);
	}

	/// <summary>
	/// On the refusal path the text area closes and the character leaves through CharaHide before
	/// the reject callback and End run.
	/// </summary>
	private IEnumerator RejectHealAction()
	{
		yield return StartCoroutine(CloseTextArea());
		yield return StartCoroutine(CharaHide());
		RejectHeal();
		End();
	}

	private void RejectHeal()
	{
		SoundManager.PlaySE(32u);
		// Invoked without a null check, so reaching this path requires that Initialize was given a
		// rejectHealCallback entry.
		m_RejectHealCallback();
		m_CharaLongButton.interactabale = false;
		CloseText();
	}

	/// <summary>
	/// Plays the "over_" animation and waits for its callback. It then shows a render-texture copy
	/// from the town back camera, sized to the RawImage, while the character group tweens to y
	/// -103.
	/// </summary>
	private IEnumerator CharaHide()
	{
		bool end = false;
		m_StartAnimCutInChild.PlayAnim("over_", 484f, () =>
			{
				end = true;
			});

		while (!end)
		{
			yield return null;
		}

		UtilBattle.PlayVoice(BattleConfig.VoiceCue.JoinTownBack, m_CharaID);
		m_BackGroundGroup.alpha = 0;

		bool wait = false;
		m_CharaRawImg.gameObject.SetActive(true);

		var rawImage = m_CharaRawImg;

		UtilRenderTextureCopyCamera camera = SingletonMonoBehaviour<BattleLobbyCameraManager>.Instance.TownBackRenderCamera.GetComponent<UtilRenderTextureCopyCamera>();
		GameObject renderTexObj = camera.CreateTexture((int)rawImage.GetComponent<RectTransform>().sizeDelta.x, (int)rawImage.rectTransform.sizeDelta.y);

		Vector3 preLocalPos = new Vector3(m_CharaParentGroup.transform.localPosition.x, -103, m_CharaParentGroup.transform.localPosition.z);

		// 772 frames at 60 fps, about 12.9 seconds. The render-texture copy is applied before the
		// move and destroyed on completion, and the coroutine waits on the wait flag.
		rawImage.texture = renderTexObj.GetComponent<Camera>().targetTexture;
		m_CharaParentGroup.transform.DOLocalMove(preLocalPos, 772 / 60f).OnComplete(() =>
			{
				wait = true;
				HideCharaRenderTex(renderTexObj);
				m_StartAnimCutInChild.AnimatorData.enabled = true;
			});
		while (!wait)
		{
			yield return null;
		}
	}

	private IEnumerator CharaBackHide()
	{
		bool end = false;
		// Same sequence as CharaHide except the animation argument, which is 1073 - 143 = 930
		// instead of 484.
		m_StartAnimCutInChild.PlayAnim("over_", 1073-143f, () =>
			{
				end = true;
			});

		while (!end)
		{
			yield return null;
		}

		UtilBattle.PlayVoice(BattleConfig.VoiceCue.JoinTownBack, m_CharaID);
		m_BackGroundGroup.alpha = 0;

		bool wait = false;
		m_CharaRawImg.gameObject.SetActive(true);

		var rawImage = m_CharaRawImg;

		UtilRenderTextureCopyCamera camera = SingletonMonoBehaviour<BattleLobbyCameraManager>.Instance.TownBackRenderCamera.GetComponent<UtilRenderTextureCopyCamera>();
		GameObject renderTexObj = camera.CreateTexture((int)rawImage.GetComponent<RectTransform>().sizeDelta.x, (int)rawImage.rectTransform.sizeDelta.y);

		Vector3 preLocalPos = new Vector3(m_CharaParentGroup.transform.localPosition.x, -103, m_CharaParentGroup.transform.localPosition.z);

		rawImage.texture = renderTexObj.GetComponent<Camera>().targetTexture;
		m_CharaParentGroup.transform.DOLocalMove(preLocalPos, 772 / 60f).OnComplete(() =>
			{
				wait = true;
				HideCharaRenderTex(renderTexObj);
				m_StartAnimCutInChild.AnimatorData.enabled = true;
			});
		while (!wait)
		{
			yield return null;
		}
	}

	private void HideCharaRenderTex(GameObject renderTexObj)
	{
		m_CharaRawImg.gameObject.SetActive(false);
		// The null check lets this run when no texture object exists; the raw image is hidden
		// either way.
		if (renderTexObj != null)
		{
			UnityEngine.Object.Destroy(renderTexObj);
		}
	}

	/// <summary>
	/// Finishes within the same frame, so yielding on it in TimeLine adds no wait.
	/// </summary>
	private IEnumerator OpenTextArea()
	{
		DispTextArea();
		yield break;
	}

	private void DispTextArea()
	{
		m_TapButton.gameObject.SetActive(true);
		// Bobs the arrow between y -320 and y -330 while keeping its current x.
		m_Arrow.UpDown(new Vector3(m_Arrow.transform.localPosition.x, -320f), new Vector3(m_Arrow.transform.localPosition.x, -330f), 0.7f);
	}

	private void CloseText()
	{
		m_TapButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Sets the flag TimeLine polls before closing the text, and disables the button so that
	/// further taps do nothing.
	/// </summary>
	public void OnTap()
	{
		m_TapEnd = true;
		m_TapButton.interactable = false;
	}

	/// <summary>
	/// The sound and effects start only while the touch effect is inactive, so repeated calls
	/// during a hold do not restart them. The position effect follows touch 0, converted to world
	/// space with z set to 0.
	/// </summary>
	public void StartLongPress()
	{
		if (m_HealTouchEff.activeSelf == false)
		{
			SoundManager.PlaySE(30u);
			HealingEffectActive(true);
		}

		Vector2 touchPos = InputManager.GetTouchPos(0);
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(touchPos);
		worldPos.z = 0;
		m_HealTouchPosEff.transform.position = worldPos;
	}

	/// <summary>
	/// Completes the long press. It stops the press sound group, hides the touch effects and
	/// releases the heal branch in TimeLine.
	/// </summary>
	public void LongPress()
	{
		SoundManager.StopSEGroup(30u);
		HealingEffectActive(false);
		m_LongPressEnd = true;
	}

	public void LongPressing()
	{
		if (m_LongPressEnd)
		{
			return;
		}
	}

	/// <summary>
	/// A release before completion undoes StartLongPress and restores the request message. After
	/// completion, the early return leaves the heal state untouched.
	/// </summary>
	public void EndPress()
	{
		if (m_LongPressEnd)
		{
			return;
		}

		SoundManager.StopSEGroup(30u);
		HealingEffectActive(false);
		if (m_HealRequestMsg != null)
		{
			ChangeMessage(m_HealRequestMsg.Message);
		}
	}

	private bool IsEnableFlick()
	{
		// A flick counts only when all of these hold: InputManager is initialized, a flick is
		// reported on touch 0, no popup can take the tap, and the threshold is positive.
		return (SingletonMonoBehaviour<InputManager>.IsInitialized && (InputManager.IsFlick(0) && !ScreenManager.IsPossiblePopupTap && FlickSettings.FlickThreshold > 0f));
	}

	private bool CheckFlick()
	{
		// Only a left or right flick counts as a refusal; every other direction returns false.
		switch (InputManager.GetFlickDir(0))
		{
			case SwipeInput.Direction.Left:
			case SwipeInput.Direction.Right:
				return true;
			default:
				break;
		}

		return false;
	}

	private void ChangeMessage(string message)
	{
		m_TextMessage.text = message;
	}

	private void HealingEffectActive(bool active)
	{
		m_HealTouchEff.SetActive(active);
		m_HealTouchPosEff.SetActive(active);
	}

	private void SetActiveHealHelp(bool active)
	{
		m_HealHelpImg.SetActive(active);
	}
}
