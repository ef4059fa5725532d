/*
 * Shows the result of evolving a card into a skin card. A static setter stores the card data
 * before this menu is opened. Init then starts a coroutine that builds the before and after card
 * views, the character stand image and the evolution voice name. It then fades in and triggers the
 * evolve animation. Once the animation's first layer has played through, a touch guard object is
 * activated, and OnTouch fades out, stops sound effects and loads the card status menu.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

#endregion




public partial class SkinShipEvolutionResult : BaseMenu
{
	/// <summary>
	/// Static, so SetSkinShipEvolutionResultData must run before Init; if it is still null,
	/// InitCoroutine exits at once and nothing is built or shown.
	/// </summary>
	static CardData4 m_UserCardParamData;

	[SerializeField]
	Animator m_EvolveAnimator = null;

	//解放したカードの表示
	[SerializeField]
	GameObject m_TouchGuard = null;
	[SerializeField]
	Transform m_BeforeCardInfoRoot = null;
	[SerializeField]
	Transform m_AfterCardInfoRoot = null;
	[SerializeField]
	CardInfo m_CardInfoPrefabObj = null;
	[SerializeField]
	Transform m_CharaRoot = null;

	private Sprite m_CharaStandResource = null;
	static readonly Vector3 STAND_CHARA_TARGET_SCALE = new Vector3(1.45f, 1.45f, 1f);

	//進化ボイス用
	string m_VoiceFileName;
	const string EVOLUTION_VOICE_FORMAT = "ElnotecMV_{0}";

	const string STAND_CHARA_CREATE_ROOT_NAME = "mainChara";
	const float FADE_OUT_TIME = 1f;

	static Action finishCallback;


	static public void SetSkinShipEvolutionResultData(CardData4 cardParam)
	{
		m_UserCardParamData = cardParam;
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		// The animator stays disabled until the fade-in callback starts AnimPlay, so the evolve
		// animation cannot begin before the screen is visible.
		m_EvolveAnimator.enabled = false;

		StartCoroutine(this.InitCoroutine());
	}

	IEnumerator InitCoroutine()
	{
		if (m_UserCardParamData == null)
		{
			yield break;
		}

		//SE開始
		yield return null;
		SoundManager.StopBGM(false);
		SoundManager.UninstallStoryVoice();

		SoundManager.InstallStoryVoice(string.Format(EVOLUTION_VOICE_FORMAT, "card"), null);

		// The before view is looked up by the base card id; when no master record exists, card
		// number 0 is passed to InitSetCoroutine.
		var m_CommonCharaRecord = MasterTable<CardMaster>.Lookup(m_UserCardParamData.GetBaseCardId().ToString());

		uint m_CommCardId = 0;

		if (m_CommonCharaRecord != null)
		{
			m_CommCardId = m_CommonCharaRecord.CardNo;
		}

		CardInfo m_cardInfo = GameObject.Instantiate(m_CardInfoPrefabObj);
		yield return m_cardInfo.InitSetCoroutine(m_CommCardId, 0);

		// カード情報セット
		m_cardInfo.transform.SetParent(m_BeforeCardInfoRoot, true);

		//解放したスキンカードの情報を入れたインスタンスの作成
		CardInfo m_EvolutionCardInfo = GameObject.Instantiate(m_CardInfoPrefabObj);
		yield return m_EvolutionCardInfo.InitSetCoroutine(m_UserCardParamData.CardId, 5);

		// カード情報セット
		m_EvolutionCardInfo.transform.SetParent(m_AfterCardInfoRoot, false);

		//進化後のボイス情報を入力
		var m_AfterCharaRecord = MasterTable<CardMaster>.Lookup(m_UserCardParamData.CardId.ToString());

		// The voice name is left unset when either the after record or its message is missing, and
		// SoundPlay then plays only the start sound effect.
		var mBoiceData = m_AfterCharaRecord != null ? UserSession.GetCharaMessage(m_AfterCharaRecord.CharaId, 3) : null;

		if (mBoiceData != null)
		{
			m_VoiceFileName = mBoiceData.GetVoiceFileName2();
		}

		//進化前と後のカードのデータより、立ち絵を作る
		if (m_AfterCharaRecord != null)
		{
			yield return SetStandChara(m_AfterCharaRecord.GetCharaId(), m_CharaRoot);
		}

		m_EvolveAnimator.enabled = false;

		// The jingle and the animation start only in the completion callback, after the one-second
		// white fade-in.
		ScreenManager.FadeIn(1f, Color.white, ()=> {
			SoundManager.PlayJingle(2);
			StartCoroutine(this.AnimPlay());
		});
	}

	IEnumerator AnimPlay()
	{
		Debug.Log("AnimPlay");

		m_EvolveAnimator.enabled = true;
		m_EvolveAnimator.SetTrigger("Evolve");

		//進化の音を流す
		StartCoroutine(this.SoundPlay());

		// Polls each frame until the normalized time of layer 0's current state reaches 1, meaning
		// that state has played through once.
		while (AnimCheckEnd() == false)
		{
			yield return null;
		}

		m_TouchGuard.SetActive(true);
	}

	//キャラの立ち絵を生成
	static public IEnumerator SetStandChara(uint charaId, Transform root)
	{
		// If root has no child named mainChara, the coroutine ends without doing anything.
		var m_DefaultStandParts = TransformUtility.FindChildComponent<Transform>(STAND_CHARA_CREATE_ROOT_NAME, root);

		//立ち絵の表示
		if (m_DefaultStandParts)
		{
			var iconComponent = m_DefaultStandParts.GetComponent<CircleIcon>();

			if (iconComponent)
			{
				yield return iconComponent.ApplyStand(charaId);
			}

			m_DefaultStandParts.transform.localScale = STAND_CHARA_TARGET_SCALE;

			var standImages = m_DefaultStandParts.GetComponent<StandImageParam>();

			// Each image slides in from local x of -1 over 0.5 seconds and fades up from zero
			// alpha over 1.5 seconds, ignoring the time scale.
			for (int i = 0; i < standImages.Images.Count; ++i)
			{
				iTween.MoveFrom(standImages.Images[i], iTween.Hash(
						"x", -1,
						"time", 0.5f,
						"islocal", true,
						"easetype", iTween.EaseType.easeOutQuart
					));
				iTween.FadeFrom(standImages.Images[i], iTween.Hash("a", 0f, "time", 1.5f, "ignoretimescale", true));
			}

			yield return null;
		}
	}


	IEnumerator SoundPlay()
	{
		if (string.IsNullOrEmpty(m_VoiceFileName) == false)
		{
			// The voice waits one frame, while the start sound effect below plays whether or not a
			// voice exists.
			yield return null;

			//進化ボイスを再生
			SoundManager.PlayVoice(SoundManager.Category.STORY_VOICE, m_VoiceFileName);
		}

		//進化アニメーションの開始SE
		SoundManager.SePlayScenario(SoundManager.SeKey.FEAT_EVOLUTION_START);
	}

	bool AnimCheckEnd()
	{
		if (m_EvolveAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
		{
			return true;
		}

		return false;
	}

	//どこかタッチしたときに、元のシーンに戻る
	public void OnTouch()
	{
		//非常に気持ち悪いが、、、
		//すべてのSEを停止
		SoundManager.StopAllSE(false, 3.0f);

		//フェードアウトしたら閉じる
		ScreenManager.FadeOut(FADE_OUT_TIME, Color.white, ()=>
		{
			// The scene loads only after the fade-out finishes, while the touch guard below is
			// switched off at once.
			UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus);
		});


		//二重押し防止
		m_TouchGuard.SetActive(false);
	}
}
