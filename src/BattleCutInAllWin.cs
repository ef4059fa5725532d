/*
 * Plays the win cut-in for a battle. FirstInitialize creates the cut-in child once, and Display
 * needs it, so FirstInitialize must run first. Initialize reads the character model, costume, face
 * and optional ID from a Hashtable and moves the model under the character parent. The TimeLine
 * coroutine plays voice and sound and waits for result data. It then fades the white-out in, swaps
 * to the result background, fades out and calls the end callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BattleCutInAllWin : BattleCutInBase
{
	[SerializeField] protected UnityEngine.GameObject m_CutInWinPref;

	[SerializeField] UnityEngine.CanvasGroup m_BGGroup;				//BGグループ
	[SerializeField] UnityEngine.CanvasGroup m_WhileOitGroup;		//黒抜けグループ
	[SerializeField] UnityEngine.Transform	m_CharaParent;			//キャラ親

	CutInChild	m_CutInChild;	//カットイン勝利
	StoryChara	m_Chara;		//キャラ演出で使うキャラモデル
	int			m_Form;			//キャラの衣装
	int			m_Face;			//キャラの表情
	uint		m_CharaID;		//キャラID

	// インスタンス化
	public override void FirstInitialize()
	{
		base.FirstInitialize();

		m_CutInChild = Instantiate(m_CutInWinPref).GetComponent<CutInChild>();
		UtilBattle.AttachObject(m_CutInChild.gameObject, transform);
		m_CutInChild.transform.localPosition = new Vector3( 302.5f, 0.0f, 0.0f);
	}

	// 演出用初期化
	public override void Initialize(System.Collections.Hashtable hash, System.Action endCallback = null)
	{
		// キャラ演出用にするパラメータの取得
		m_Chara		= (StoryChara)hash["chara"];
		// These keys are unboxed without a check, so they must hold ints; only "charaID" is
		// optional and defaults to 0.
		m_Form		= (int)hash["chara_form"];
		m_Face		= (int)hash["chara_face"];
		m_CharaID	= 0;
		if(hash.ContainsKey("charaID"))
		{
			m_CharaID = (uint)hash["charaID"];
		}
		if(m_Chara != null)
		{
			// キャラ演出用のモデルを親に接続
			var pos = m_Chara.transform.localPosition;
			// The local position is saved before reparenting and restored after, so the model
			// keeps its offset under the new parent.
			UtilBattle.AttachStoryCharaObject(m_Chara.gameObject, m_CharaParent);
			m_Chara.transform.localPosition = pos;
		}
		base.Initialize(endCallback);
	}

	/// <summary>
	/// バトルカットイン下準備
	/// </summary>
	public override void Display()
	{
		// リザルト用演出の初期化
		m_BGGroup.gameObject.SetActive(false);
		m_CutInChild.hide();

		base.Display();
		
		if(m_Chara != null)
		{
			m_Chara.Show( m_Face, Vector3.zero, m_Form, false);
		}
	}

	/// <summary>
	/// バトルカットイン非表示
	/// </summary>
	public override void Hide()
	{
		base.Hide();
	}

	/// <summary>
	/// バトルカットインスキップ
	/// </summary>
	public override void Skip()
	{
		base.Skip();
		// After the base skip, this object and the result background are turned back on, so the
		// result background stays visible.
		gameObject.SetActive(true);
		m_BGGroup.gameObject.SetActive(true);
	}

	/// <summary>
	/// 演出
	/// </summary>
	protected override IEnumerator TimeLine()
	{
		FlickSettings.Rate = 1f;
		// ボイス再生
		UtilBattle.PlayVoice( BattleConfig.VoiceCue.Win, m_CharaID );
		// カットイン表示
		m_CutInChild.disp( false);
		// SE再生
		SoundManager.PlaySE( 22u);
		// The wait is 0.05 × 60 = 3 seconds.
		yield return UtilBattle.CreateWaitForSeconds(0.05f * 60);
		// With no result data yet, this yields frame by frame until the data exists.
		while(BattleManager.Instance.IsNullResultData())
		{
			yield return null;
		}
		// フェードイン
		yield return StartCoroutine(UtilBattle.ChangeValue(0.0f, 1.0f, 0.3f, ChangeWhileOutAlpha));
		//引き継ぎ
		m_BGGroup.gameObject.SetActive(true);
		// This swap happens at full white-out alpha, so it is hidden behind the fade.
		if(m_Chara != null)
		{
			m_Chara.gameObject.SetActive(false);
		}
		// フェードアウト
		yield return StartCoroutine(UtilBattle.ChangeValue(1.0f, 0.0f, 0.5f, ChangeWhileOutAlpha));
		// 終了
		if(m_endCallback != null) m_endCallback();
	}

	/// <summary>
	/// Used as the setter for each fade step.
	/// </summary>
	void ChangeWhileOutAlpha( float alpha)
	{
		m_WhileOitGroup.alpha = alpha;
	}

	/// <summary>
	/// リザルト背景表示
	/// </summary>
	public void ResultBGShow()
	{
		m_BGGroup.gameObject.SetActive( true);
		m_CutInChild.SetActive( false);
	}
}
