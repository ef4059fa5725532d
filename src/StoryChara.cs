/*
 * Loads a story character prefab, places it on screen and animates how it appears, leaves, moves
 * and talks. Create fetches the prefab through SpriteLoader, instantiates it under a parent and
 * calls Init with the asset key, which OnDestroy later releases. Show and Hide record the request
 * in m_eState and either call the scenario's callback at once or park it in m_showCallback.
 * DispMove then runs a fade, slide, move or instant change, and each path ends in EndCoroutine,
 * which fires the parked callback. OnTouchTextEnd and OnTouchMenu cut any running effect short and
 * jump straight to its final state.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityUI;

public class StoryChara : MonoBehaviour
{
	[SerializeField]
	private UtilObjectMove m_Move;

	/// <summary>
	/// Init and SetForm index into this array, so it needs at least one entry. Entry 0 is the form
	/// that Init selects.
	/// </summary>
	[SerializeField]
	private CharaFace[] m_FormList;

	/// <summary>
	/// キャラクタの高さの種類
	/// </summary>
	private enum HeightLevel{
		Level1=0,	// 御姫様(63F)
		Level2,		// 王様(56F)
		Level3,		// 勇者(53F)
		Level4,		// サブ３
		Level5,		// サブ２
		Level6,		// サブ１
		Level7,		// 幼なじみ(44F)
		Level8,		// モブ(CFまで)
	}

	[SerializeField]
	private HeightLevel m_HeightType = HeightLevel.Level1;

	/// <summary>
	/// Base Y for each HeightLevel, indexed by the enum's int value, with one entry per level. For
	/// example, Level3 is index 2, which gives -20. GetLocalPosition ignores this table while
	/// m_isBig is set and uses BIG_POS_Y instead.
	/// </summary>
	private readonly float[] HEIGHT_SIZE = new float[]{60.0f, 20.0f, -20.0f, -60.0f, -100.0f, -130.0f, -170.0f, -210.0f};

	[SerializeField]
	private uint m_Chara_ID=0;

	[SerializeField]
	private UnityUI.AlphaSplitAtlas m_FaceAtlas;

	/// <summary>
	/// 状態
	/// </summary>
	private enum CharaState{
		None,
		Init,
		Idle,
		Show,
		Hide,
		Speak,
	}
	/// <summary>
	/// Show and Hide set this state. EndCoroutine reads it to decide whether to hide the form, and
	/// OnTouchTextEnd reads it to pick the final pose to snap to. Both of them reset it to None.
	/// </summary>
	private CharaState m_eState = CharaState.None;

	private int m_faceType = 0;
	private string m_mst_name = null;
	private bool m_isBig	=	false;
	private bool m_isSpeek	=	false;

	/// <summary>
	/// キャラ位置
	/// </summary>
	private float m_charaPos = 5.0f;

	/// <summary>
	/// SPEACH_SIZE equals DEF_SIZE (0.6), so the scale change in StartLipSync leaves a normal
	/// character at the size it already has. BIG_SIZE (1.15) is used only while m_isBig is set.
	/// </summary>
	private static readonly float DEF_SIZE = 0.6f;
	private static readonly float SPEACH_SIZE = 0.6f;
	private static readonly float BIG_SIZE = 1.15f;
	// 大きくなるキャラのポジション(仮)
	private static readonly float BIG_POS_Y = -332.0f;
	// キャラサイズ
	private static readonly float CHARA_SIZEY = 1700.0f;
	private static readonly float CHARA_SIZEX = 1200.0f;

	// 表情アニメコールバック用
	private System.Action m_showCallback = null;

	// 表情アニメしているフォーム
	private CharaFace m_FormNow = null;

	// 描画用画像
	private GameObject m_RenderObj = null;

	/// <summary>
	/// The object passed to the DispFade callback. It is destroyed together with m_RenderObj when
	/// the fade ends, or in OnTouchTextEnd if the fade is cut short.
	/// </summary>
	private GameObject m_RenderInsObj = null;

	// リアルタイム描画用オフセット
	private static readonly Vector2 RENDER_ANCHOR_POS = new Vector2(0.0f, 160.0f);

	/// <summary>
	/// Key handed to Init by Create. OnDestroy passes it back to SpriteLoader.ReleaseAsset.
	/// </summary>
	private ulong m_uKey = 0;

	void OnDestroy()
	{
		SpriteLoader.ReleaseAsset(m_uKey);
	}

	/// <summary>
	/// 生成
	/// </summary>
	/// <param name="_data">Data.</param>
	/// <param name="_parent">Parent.</param>
	/// <param name="_callback">Callback.</param>
	public static void Create(ScenarioCommand _data, Transform _parent, Action<StoryChara> _callback)
	{
		// キャラの名前
		var name = ParamReader.DNEIPADMFPB<string>(_data.Arguments, "name", string.Empty);

		// キャラの識別ID (imageAppealPk)
		uint chara_id = ParamReader.DNEIPADMFPB<uint>(_data.Arguments, "storage", 0u);

		// Reads the "name" and "storage" arguments of the scenario command and forwards them to
		// the overload that does the loading.
		Create(name,chara_id,_parent,_callback);
	}

	/// <summary>
	/// The load runs as a coroutine on the ResourceManager singleton, so _callback fires later and
	/// not before this method returns. If the load yields null, _callback receives null. Otherwise
	/// the prefab is instantiated, parented to _parent, and Init is called with the load key before
	/// _callback receives the component.
	/// </summary>
	public static void Create(string name, uint charaId, Transform _parent, Action<StoryChara> _callback)
	{
		// キャラビルダーからキャラオブジェクトを構築
		SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(SpriteLoader.BIFJFNLHLFK(charaId,
			(ulong key, UnityEngine.Object obj)=>
		{
			// 失敗
			if(obj == null)
			{
				// 失敗を通知する
				_callback(null);
				return;
			}

			// 画像ファイルが読み込みされた
			var instObj = GameObject.Instantiate(obj) as GameObject;
			// 親を設定
			instObj.transform.SetParent(_parent.transform);

			//　生成に成功した
			var charaObj = instObj.GetComponent<StoryChara>();
			// キャラの名前を設定しておく
			charaObj.Init(name, key);

			// 完了通知
			_callback(charaObj);
		}));
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="_name">Name.</param>
	public void Init(string _name, ulong ukey)
	{
		// Resets the transform and the big flag. It then gives every form face 1 and deactivates
		// it, so the character stays invisible until Show or SetForm activates one form.
		m_eState = CharaState.Init;

		m_uKey = ukey;

		m_mst_name = _name;

		// 初期状態では何も表示していない状態から始まる
		this.transform.localScale = Vector3.one;
		this.transform.localPosition = Vector3.zero;

		m_isBig = false;

		// 基本フォーム初期化
		m_FormNow = m_FormList[0];

		// フォームの立ち絵を設定
		for(int i = 0;i < m_FormList.Length;i++)
		{
			m_FormList[i].SetFace(m_FaceAtlas, m_Chara_ID, 1);
			m_FormList[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// キャラ表示
	/// </summary>
	/// <param name="_param">Parameter.</param>
	/// <param name="_callback">Callback.</param>
	public void Show( Dictionary<string, object> _param, Action _callback = null)
	{
		// キャラの表情位置
		m_Move.enabled = true;
		// Position 5 is the screen centre in GetLocalPosition. Face and form both fall back to 1,
		// which SetForm turns into index 0.
		m_charaPos = ParamReader.DNEIPADMFPB<float>(_param, "pos", 5.0f);

		// 登場方法
		var effect = ParamReader.DNEIPADMFPB<string>(_param, "effect", string.Empty);

		// 演出時間 (秒)
		var effect_time = ParamReader.DNEIPADMFPB<float>(_param, "effect_time", 0.0f);

		// ビッグキャラフラグ
		m_isBig = ParamReader.DNEIPADMFPB<bool>(_param, "up", false);

		// 表情
		m_faceType = ParamReader.DNEIPADMFPB<int>(_param, "face", 1);

		// 処理完了後の制御を待つかどうか
		bool wait = ParamReader.DNEIPADMFPB<bool>(_param, "wait", false);

		// 表示フォーム
		int formType = ParamReader.DNEIPADMFPB<int>(_param, "form", 1);

		// リアルタイム画像表示するかしないか
		bool render = ParamReader.DNEIPADMFPB<bool>(_param, "render", true);

		// 状態
		m_eState = CharaState.Show;

		// If wait is false and a callback exists, the callback runs now. In every other case the
		// callback, even a null one, is stored and replaces any callback already pending.
		// EndCoroutine fires it once the effect finishes.
		if(wait == false && _callback != null)
		{
			// シナリオ制御にすぐに戻る
			_callback();
		}
		else
		{
			// キャラの表示が終わってから戻る
			m_showCallback = _callback;
		}

		// 表示フォーム
		SetForm(formType, true);

		// 表示表情
		SetFace(m_faceType);

		// 移動
		DispMove(effect, effect_time, true, render);
		
		m_isSpeek = false;
	}


	/// <summary>
	/// Sets form, face and position directly. It does not change m_eState or scale and plays no
	/// effect, and m_FormList has no check for an empty array.
	/// </summary>
	public void Show(int _faceType, Vector3 _pos, int _formType = 1, bool _isADVDisp = false)
	{
		SetForm(_formType, _isADVDisp);
		// 表示表情
		SetFace(_faceType);
		transform.localPosition = _pos;
	}
	
	/// <summary>
	/// Hide the specified _param and _callback.
	/// </summary>
	/// <param name="_param">Parameter.</param>
	/// <param name="_callback">Callback.</param>
	public void Hide(Dictionary<string, object> _param = null, Action _callback= null)
	{
		// With no _param, Hide uses an empty effect, so DispMove takes the default branch and the
		// character disappears at once.
		string effect = string.Empty;
		float effect_time = 0.0f;
		// Defaultは処理完了後の制御を待たない
		bool wait = false;
		// リアルタイム画像表示するかしないか
		bool render = false;

		// キャラの状態
		m_eState = CharaState.Hide;


		if(_param != null)
		{
			// 登場方法
			effect = ParamReader.DNEIPADMFPB<string>(_param, "effect", string.Empty);

			// 登場方法の演出時間 (秒)
			effect_time = ParamReader.DNEIPADMFPB<float>(_param, "effect_time", 0.0f);

			// 処理完了後の制御を待つかどうか
			wait = ParamReader.DNEIPADMFPB<bool>(_param, "wait", false);

			// リアルタイム画像表示するかしないか
			render = ParamReader.DNEIPADMFPB<bool>(_param, "render", true);
		}

		if(wait == false  && _callback != null)
		{
			// シナリオ制御にすぐに戻る
			_callback();
		}
		else
		{
			// キャラの表示が終わってから戻る
			m_showCallback = _callback;
		}

		// 移動
		DispMove(effect, effect_time, false, render);
	}

	/// <summary>
	/// 指定位置に移動
	/// </summary>
	/// <param name="_effect">Effect.</param>
	/// <param name="_effect_time">Effect time.</param>
	/// <param name="_isShow">If set to <c>true</c> is show.</param>
	private void DispMove(string _effect, float _effect_time, bool _isShow, bool _renderShow = false)
	{
		// サイズ指定
		SetSize(m_isBig);

		// 位置指定
		var pos = GetLocalPosition(m_charaPos);

		// 表示するかどうか
		m_FormNow.gameObject.SetActive(true);

		// シーン演出倍速用
		_effect_time *= StoryScenario.PlaySpeed;


		// 倍速は必ず描画スキップは必要ない
		if(StoryScenario.IsSpeedUp && "fade" == _effect)
		{
			// In speed-up mode a fade becomes an empty effect, so the character is shown or hidden
			// through the default branch.
			_effect = string.Empty;
		}

		// 演出完了後の処理
		System.Action _showCallback = () =>
		{
			// Every effect path ends here. EndCoroutine waits a frame, applies the Hide state and
			// releases the parked callback.
			StartCoroutine(EndCoroutine());
		};

		// Any effect name other than those listed falls to the default branch.
		switch(_effect)
		{
			case	"fade":	// フェードイン・アウト
			{
				// The character is placed at its final spot first. The fade then only changes
				// alpha, never position.
				SetPos(m_charaPos);

				if(_renderShow == true)
				{
					// With render on, DispFade gets a texture and a size. Without it, DispFade
					// gets no texture and a zero size, so the RawImage it builds shows nothing.
					RenderTextureCreate.CreateRenderTexture(gameObject,(RenderTexture tex, GameObject instObj, Vector2 size)=>
						{
							StartCoroutine(DispFade(tex, instObj, size,_effect_time, _isShow, _renderShow));
						}, 
						null);
				}
				else
				{
					RenderTextureCreate.SetObjInCanvas(gameObject,(GameObject obj)=>
						{
							StartCoroutine(DispFade(null, obj,Vector2.zero, _effect_time, _isShow, _renderShow));
						});
				}
				
				break;
			}

			case	"slideL":	// 左からスライド
			{
				// Starts or ends CHARA_SIZEX to the left of minus half of ScreenSize.IDCGMJFAKBJ,
				// at the target height. Show slides from this point to pos, and Hide slides from
				// pos to this point.
				var from = new Vector3(-(ScreenSize.IDCGMJFAKBJ  / 2 + CHARA_SIZEX), pos.y,1.0f);

				if(_isShow == true)
				{
					m_Move.MoveObj(from, pos, _effect_time, () =>
						{
							_showCallback();
						});
				}
				else
				{
					m_Move.MoveObj(pos, from, _effect_time, () =>
						{
							_showCallback();
						});
				}
			}
				break;

			case	"slideR":	// 右からスライド
			{
				var from = new Vector3((ScreenSize.IDCGMJFAKBJ  / 2 + CHARA_SIZEX), pos.y,1.0f);
				if(_isShow == true)
				{
					m_Move.MoveObj(from, pos, _effect_time, () =>
						{
							_showCallback();
						});
				}
				else
				{
					m_Move.MoveObj(pos, from, _effect_time, () =>
						{
							_showCallback();
						});
				}
			}
				break;

			case	"slideU":	

			{
				var from = new Vector3(pos.x, ScreenSize.NLKKJNJAKAC + CHARA_SIZEY,1.0f);
				if(_isShow == true)
				{
					m_Move.MoveObj(from, pos, _effect_time, () =>
						{
							_showCallback();
						});
				}
				else
				{
					m_Move.MoveObj(pos, from, _effect_time, () =>
						{
							_showCallback();
						});
				}
				break;
			}

			case	"slideD":	
			{
				var from = new Vector3(pos.x, -ScreenSize.NLKKJNJAKAC / 2 - CHARA_SIZEY, 1.0f);
				if(_isShow == true)
				{
					m_Move.MoveObj(from, pos, _effect_time, () =>
						{
							_showCallback();
						});
				}
				else
				{
					m_Move.MoveObj(pos, from, _effect_time, () =>
						{
							_showCallback();
						});
				}
			}
				break;

			case	"move":		// 移動
			{
				// Moves from wherever the character currently is, so a Hide with "move" goes to
				// the slot for m_charaPos and does not hide the form.
				m_Move.MoveObj(this.transform.localPosition, pos, _effect_time, () =>
					{
						_showCallback();
					});
			}
				break;

			// Snaps the character to its slot and turns the form on for Show or off for Hide, with
			// no animation.
			default:
			{
				// 即座に表示
				SetPos(m_charaPos);
				m_FormNow.gameObject.SetActive(_isShow);
				_showCallback();
				break;
			}
		}
	}

	/// <summary>
	/// フェード表示
	/// </summary>
	/// <returns>The fade.</returns>
	/// <param name="_effect_time">Effect time.</param>
	private IEnumerator DispFade(RenderTexture _tex, GameObject _instObj,Vector2 _size,float _effect_time, bool _isShow, bool _renderShow)
	{
		// Builds a RawImage sibling next to the character and fades it. When fading in, the real
		// form stays off until the fade callback turns it on and destroys both temporary objects.
		m_RenderInsObj = _instObj;

		m_RenderObj = new GameObject("RenderRawImage");
		NumberFormatter.OFEPOMHCIBH(this.transform.parent, m_RenderObj.transform);
		UtilObjectMove move = m_RenderObj.AddComponent<UtilObjectMove>();
		move.SetAlpha(0);
		UnityEngine.UI.RawImage rawImg = m_RenderObj.AddComponent<UnityEngine.UI.RawImage>();
		var rawRect = rawImg.rectTransform;
		if(_renderShow)
		{
			rawImg.texture = _tex;
			rawRect.sizeDelta = _size;
			rawRect.anchoredPosition = RENDER_ANCHOR_POS;
		}
		else
		{
			rawRect.sizeDelta = Vector2.zero;
		}
		
		move.SetAlpha(_isShow ? 0 : 1);

		// フェードイン
		if(_isShow == true)
		{
			m_FormNow.gameObject.SetActive(false);

			move.FadeIn(_effect_time,
				() =>
				{
					m_FormNow.gameObject.SetActive(true);

					StartCoroutine(EndCoroutine());
					GameObject.Destroy(m_RenderObj);
					GameObject.Destroy(m_RenderInsObj);
				});
		}
		// フェードアウト
		else
		{
			move.FadeOut(_effect_time,
				() =>
				{
					StartCoroutine(EndCoroutine());
					GameObject.Destroy(m_RenderObj);
					GameObject.Destroy(m_RenderInsObj);
				});

			// When fading out, the real form stays visible for one more frame after the fade
			// starts. After that, only the RawImage remains, fading away.
			yield return null;

			m_FormNow.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Ends the coroutine.
	/// </summary>
	/// <returns>The coroutine.</returns>
	private IEnumerator EndCoroutine()
	{
		// The first yield lets the caller's frame finish before the state is read.
		yield return null;

		switch(m_eState)
		{
			case CharaState.Hide:
			{
				m_FormNow.gameObject.SetActive(false);
				break;
			}
		}

		// キャラの表示が終わってから戻る
		if(m_showCallback != null)
		{
			// The second yield gives OnTouchTextEnd or OnTouchMenu a frame to clear
			// m_showCallback. This is why the callback is checked again before it is invoked.
			yield return null;

			// コールバック
			if(m_showCallback != null)
			{
				m_showCallback();
			}
			m_showCallback = null;
		}

		// Clears the state so that a later OnTouchTextEnd does not repeat the Show or Hide snap.
		m_eState = CharaState.None;
	}

	private void SetPos(float _pos)
	{
		this.transform.localPosition = GetLocalPosition(_pos);
	}
	private void SetSize(bool _big = false)
	{
		var scale = _big ? BIG_SIZE : DEF_SIZE;
		this.transform.localScale = new Vector3(scale,scale);
	}
	
	/// <summary>
	/// キャラ位置の変換
	/// </summary>
	/// <returns>The local position.</returns>
	/// <param name="_pos">Position.</param>
	private Vector3 GetLocalPosition(float _pos)
	{
		// Slots run from 0 to 10 with 5 at the centre. For example, a slot of 7 gives x = 2 *
		// (ScreenSize.IDCGMJFAKBJ / 10), and a slot of 0 gives minus half of it. Y comes from the
		// height table, or is -332 for a big character.
		var height = m_isBig ? BIG_POS_Y : HEIGHT_SIZE[(int)m_HeightType];
		var posX = (_pos - 5.0f) * (ScreenSize.IDCGMJFAKBJ / 10);
		return new Vector3(posX,height);
	}

	/// <summary>
	/// _type counts from 1, with 0 treated like 1. Numbers past the array length wrap around, and
	/// the quotient is passed on to the form. For example, with 2 forms and _type 3, the
	/// decremented value 2 selects index 0, and CharaFace.SetForm receives 1. Only the selected
	/// form stays active.
	/// </summary>
	public void SetForm(int _type, bool _isADV = false)
	{	_type = _type == 0 ? _type : _type - 1;
		int index = _type;
		if (m_FormList.Length <= _type)
		{
			index = _type % m_FormList.Length;
		}
		m_FormNow = m_FormList[index];
		// フォーム反映
		for(int i = 0;i < m_FormList.Length;i++)
		{
			m_FormList[i].gameObject.SetActive(i == index);
		}
		m_FormNow.SetForm(_type / m_FormList.Length, _isADV, m_isBig);

	}

	/// <summary>
	/// 指定顔アニメに変更する
	/// </summary>
	/// <param name="_type">Type.</param>
	public void SetFace(int _type)
	{
		m_FormNow.SetFace(m_FaceAtlas, m_Chara_ID, _type);
	}

	/// <summary>
	/// まぶたがあるキャラの新しい表情を構築
	/// </summary>
	public void SetFaceEyeWink()
	{
		bool is_DefaultFace = true;

		// ウインク対象フォームを洗い出しテクスチャのみ変更する
		for(int i = 0;i < m_FormList.Length;i++)
		{
			// SetForm subtracts 1, so the loop passes i+1 to select form i. If no form reports a
			// wink face, the character returns to form 1.
			if(m_FormList[i].IsEyeWinkFace())
			{	// ウインク対象であるということは・・・デフォルト表情でないということ
				is_DefaultFace = false;
				// 表情設定
				SetForm(i+1, true);
				m_FormList[i].SetFaceEyeWink(m_FaceAtlas, m_Chara_ID);
			}
		}
		//デフォルト表情の場合 フォームを初期状態に戻す
		if(is_DefaultFace)
		{
			// 表情設定
			SetForm(1, true);
		}
	}

	/// <summary>
	/// リップシンク開始
	/// </summary>
	public bool StartLipSync()
	{	// ビッグキャラ以外
		// Returns true only on the first call after StopSpeak, and only for a character that is
		// not big. Later calls do nothing until StopSpeak clears m_isSpeek.
		if(m_isBig == false  && m_isSpeek == false)
		{
			m_isSpeek = true;
			m_Move.ScaleObj(0.05f,new Vector3(SPEACH_SIZE, SPEACH_SIZE, 1.0f),null);
			return true;
		}
		return false;
	}

	/// <summary>
	/// リップシンク
	/// </summary>
	public void LipSynq()
	{
		m_FormNow.StartLipSync();
	}

	/// <summary>
	/// リップシンク終了
	/// </summary>
	public void StopLipSync()
	{
		m_FormNow.StopLipSync();
	}

	/// <summary>
	/// 待機状態へ移行
	/// </summary>
	public void StopSpeak()
	{
		// A big character keeps its BIG_SIZE scale. The speaking flag is cleared in both cases.
		if(m_isBig == false)
		{
			m_Move.ScaleObj(0.01f,new Vector3(DEF_SIZE,DEF_SIZE, 1.0f),null);
		}
		m_isSpeek = false;
	}
	public void StartEyeWink()
	{
		m_FormNow.StartWink();
	}
	public void StopEyeWink()
	{
		m_FormNow.StopWink();
	}

	public void Shake(float _x, float _y, float _time)
	{
		// When the shake ends, the character is put back on its computed slot position, not on
		// wherever it was before the shake started.
		m_Move.ShakeObj(_x, _y, _time, () =>
			{
				//元の位置に戻す
				SetPos(m_charaPos);
			});
	}

	/// <summary>
	/// 感情表出
	/// </summary>
	public void EmotionShow(GameObject _obj, string _disp, float _dispPos)
	{

	}


	/// <summary>
	/// 感情表出クローズ
	/// </summary>
	public void EmotionHide()
	{

	}

	/// <summary>
	/// キャラの名前を取得
	/// </summary>
	/// <returns></returns>
	public string Chara_Name()
	{
		return m_mst_name;
	}

	////////////////////
	// 描画レイヤー変更用 //
	////////////////////
	public int GetDepth()
	{
		// Sibling index among the children of the parent, which sets the draw order of Unity UI
		// elements under that parent.
		return transform.GetSiblingIndex();
	}
	public void SetDepth(int _order)
	{
		transform.SetSiblingIndex(_order);
	}
	
	public Rect GetFormSize()
	{
		var rect = m_FormNow.gameObject.transform as RectTransform;
		return rect.rect;
	}
	
	public RectTransform GetFormRectTrans()
	{
		return m_FormNow.gameObject.transform as RectTransform;
	}

	/// <summary>
	/// フォーカスを失った
	/// </summary>
	public void OnTouchTextEnd()
	{
		// The callback is cleared first so that a running EndCoroutine cannot fire it. The Show
		// state then snaps to full alpha, the final slot and the final scale, the Hide state just
		// turns the form off, and any fade objects are destroyed.
		m_showCallback = null;
		// 処理中のアニメーションを終了させる
		m_Move.StopMove();

		switch(m_eState)
		{
			case CharaState.Show:
			{
				m_Move.SetAlpha(1);
				SetPos(m_charaPos);
				SetSize(m_isBig);
				m_FormNow.gameObject.SetActive(true);
				break;
			}
			
			case CharaState.Hide:
			{
				m_FormNow.gameObject.SetActive(false);
				break;
			}
			
			case CharaState.Speak:
			{
				break;
			}
		}
		if(m_RenderObj != null)
		{
			GameObject.Destroy(m_RenderObj);
		}
		if(m_RenderInsObj != null)
		{
			GameObject.Destroy(m_RenderInsObj);
		}
		m_eState = CharaState.None;
	}

	/// <summary>
	/// SDKメニュー操作
	/// </summary>
	public void OnTouchMenu()
	{
		// Unlike OnTouchTextEnd, this fires a pending scenario callback before everything is
		// reset, so the scenario is not left waiting.
		if(m_showCallback != null)
		{
			m_showCallback();
			m_showCallback = null;
		}
		OnTouchTextEnd();
	}

}
