using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// @タワーディフェンス2砦のオトモダチ
///
/// ポップアップ画面で使うクラス.
///
/// </summary>
public abstract class PopupBase : MonoBehaviour
{
	/// <summary>
	/// フェードイン、アウトにかかる時間.
	/// </summary>
	private const float TransitionDuration = 0.3f;

	[SerializeField]
	[Header("--親オブジェ")]
	private RectTransform m_Root;

	[SerializeField]
	[Header("--キャンバスグループ")]
	private CanvasGroup m_CanvasGroup;

	[Header("--ボタン入力管理")]
	[SerializeField]
	private MenuButtonGroup m_ButtonGroup;

	[Header("--ヘッダーのテキスト")]
	[SerializeField]
	private Text m_Title;

	[Header("--タップガード")]
	[SerializeField]
	private GameObject m_TapGuard;

	/// <summary>
	/// 閉じている最中か.
	/// </summary>
	protected bool IsClosing;

	/// <summary>
	/// 画面のタッチロックを行わないか.
	/// </summary>
	protected bool SkipScreenLock;

	#region public property
	/// <summary>
	/// タップガード取得.
	/// </summary>
	protected GameObject TapGuard { get { return m_TapGuard; } }

	/// <summary>
	/// ボタンの管理.
	/// </summary>
	protected MenuButtonGroup ButtonGroup { get { return m_ButtonGroup; } }

	/// <summary>
	/// アクティブ設定取得.
	/// </summary>
	public bool IsVisible { get; protected set; }

	/// <summary>
	/// 開閉アニメーション中かを取得する.
	/// </summary>
	protected bool IsInteractable { get; private set; }

	/// <summary>
	/// 大きさ.
	/// </summary>
	public Vector2 WindowSize
	{
		get { return m_Root.sizeDelta; }
		protected set { m_Root.sizeDelta = value; }
	}

	/// <summary>
	/// ポップアップ画面が隠れた
	/// </summary>
	public event Action<PopupBase> Hidden;
	/// <summary>
	/// ポップアップ画面を閉じた
	/// </summary>
	public Action<PopupBase> Closed;
	/// <summary>
	/// 閉じる処理が終わった
	/// </summary>
	public event Action<PopupBase> onEndCloseEvent;
	#endregion

	#region protected method
	/// <summary>
	/// Clicks the dialog.
	/// </summary>
	/// <param name="index">Index.</param>
	private void OnClickDialog(int index)
	{
		// With SkipScreenLock only the animation state gates input; otherwise the global touch
		// lock must also be off.
		if (this.SkipScreenLock)
		{
			if (this.IsInteractable == false)
			{
				OnButtonPressed(index);
			}
		}
		else if (this.IsInteractable == false && ScreenManager.isTouchLocked == false)
		{
			OnButtonPressed(index);
		}
	}

	/// <summary>
	/// オブジェクトが破棄された時.
	/// </summary>
	protected virtual void OnDestroy()
	{
		// OnDestroy raises Closed for every destroyed popup, including ones closed through Close,
		// so Closed comes once per destroy.
		var e = Closed ?? (_ => { });
		e(this);
	}

	/// <summary>
	/// 開いたときのアクション.
	/// </summary>
	/// <returns>The open action.</returns>
	protected virtual IEnumerator OpenRoutine2()
	{
		Show();
		if (this.SkipScreenLock == false)
		{
			ScreenManager.isTouchLocked = true;
		}
		this.IsInteractable = true;
		// IsInteractable is true while the scale tween runs, and OnClickDialog ignores clicks in
		// that state, so buttons stay dead until the window is fully open.
		yield return StartCoroutine(
			 TweenRunner.SafeTween(TransitionDuration,
				TweenRunner.EasingType.OutQuad,
				t => m_Root.localScale = new Vector3(1, t, m_Root.localScale.z),
				null
			)
		);
		if (this.SkipScreenLock == false)
		{
			ScreenManager.isTouchLocked = false;
		}
		this.IsInteractable = false;
		this.OpenEnd();
	}
	/// <summary>
	/// 閉じるときのアクション.
	/// </summary>
	/// <param name="isDestroy">Is destroy.</param>
	/// <returns>The window action.</returns>
	protected virtual IEnumerator CloseRoutine2(bool isDestroy = true)
	{
		this.IsClosing = true;
		if (this.SkipScreenLock == false)
		{
			ScreenManager.isTouchLocked = true;
		}
		this.IsInteractable = true;
		yield return StartCoroutine(
			TweenRunner.SafeTween(TransitionDuration,
				TweenRunner.EasingType.InQuad,
				t => m_Root.localScale = new Vector3(1, 1 - t, m_Root.localScale.z),
				null
			)
		);
		if (this.SkipScreenLock == false)
		{
			ScreenManager.isTouchLocked = false;
		}
		this.Hide();
		InputManager.BackKeyEventLock(false);
		// Hidden fires before the destroy-or-keep branch, so it is raised for every close, and
		// subscribers still see a live object.
		var hidden = this.Hidden ?? (_ => { });
		hidden(this);
		this.IsInteractable = false;
		this.IsClosing = false;
		onEndCloseEvent?.Invoke(this);
		if (isDestroy)
		{
			Destroy(this.gameObject);
		}
		else
		{
			if (this.m_TapGuard != null)
			{
				this.m_TapGuard.SetActive(false);
			}
			// The kept instance is left at zero height, so a later OpenRoutine2 starts from a
			// collapsed window and grows back to full height.
			m_Root.localScale = new Vector3(1, 0, 1);
			var closed = this.Closed ?? (_ => { });
			closed(this);
		}
	}

	/// <summary>
	/// ボタンが押された時.
	/// </summary>
	/// <param name="index">Index.</param>
	protected virtual void OnButtonPressed(int index)
	{
	}

	/// <summary>
	/// 行送りする.
	/// </summary>
	/// <param name="objtext">Objtext.</param>
	protected void FitTextHeight(Text objtext)
	{
		// Example: window height 200 plus text height 50 gives 250; text preferring 300 adds 50 to
		// the window height, and a shorter text adds nothing because of the clamp at zero.
		Vector2 length = WindowSize + objtext.rectTransform.sizeDelta;
		float safeHeight = Mathf.Clamp(objtext.preferredHeight - length.y, 0, Single.MaxValue);
		WindowSize = new Vector2(WindowSize.x, WindowSize.y + safeHeight);
		// Text wider than window plus text width is left-aligned so wrapped lines read evenly.
		if (objtext.preferredWidth > length.x)
		{
			objtext.alignment = TextAnchor.MiddleLeft;
		}
		else
		{
			objtext.alignment = TextAnchor.MiddleCenter;
		}
	}
	#endregion

	#region public method(base override)
	/// <summary>
	/// 初期化処理.
	/// </summary>
	public virtual void Init()
	{
		this.SkipScreenLock = false;
		this.Hide();
		if (this.m_ButtonGroup != null)
		{
			// Init subscribes the click handler each time it runs, so calling it twice delivers
			// each click twice.
			this.m_ButtonGroup.onClickEvent += this.OnClickDialog;
		}
	}

	/// <summary>
	/// ポップアップ表示.
	/// </summary>
	public void Show()
	{
		m_CanvasGroup.alpha = 1;
		IsVisible = true;
	}

	/// <summary>
	/// ポップアップ隠す.
	/// </summary>
	public void Hide()
	{
		m_CanvasGroup.alpha = 0;
		IsVisible = false;
	}

	/// <summary>
	/// ウィンドウを開く.
	/// </summary>
	/// <param name="baseText">Base text.</param>
	/// <param name="backEvent">Back event.</param>
	public void Open(string baseText, Action backEvent)
	{
		// The back handler is pushed and the back key is locked until OpenEnd runs after the open
		// animation.
		InputManager.BackKeyEventPush(backEvent);
		InputManager.BackKeyEventLock(true);
		SoundManager.PlaySE(5u, false);
		if (m_Title != null)
		{
			m_Title.text = baseText;
		}
		StartCoroutine(this.OpenRoutine2());
	}

	/// <summary>
	/// Opens the end.
	/// </summary>
	public virtual void OpenEnd()
	{
		InputManager.BackKeyEventLock(false);
	}
	/// <summary>
	/// ウィンドウを閉じる.
	/// </summary>
	public void Close()
	{
		// A second close while one is running is ignored, so the back handler is popped only once
		// and the routine is not started twice.
		if (this.IsClosing == true)
		{
			return;
		}
		// The back key stays locked until CloseRoutine2 finishes hiding the window.
		InputManager.BackKeyEventLock(true);
		InputManager.BackKeyEventPop();
		SoundManager.PlaySE(6u, false);
		StartCoroutine(this.CloseRoutine2(true));
	}

	/// <summary>
	/// クローズするがインスタンスをデストロイしない.
	/// </summary>
	public void NotDestroyClose()
	{
		if (this.IsClosing == true)
		{
			return;
		}
		InputManager.BackKeyEventLock(true);
		InputManager.BackKeyEventPop();
		SoundManager.PlaySE(6u, false);
		StartCoroutine(this.CloseRoutine2(false));
	}

	/// <summary>
	/// dialogが閉じられるまで待機.
	/// </summary>
	/// <returns></returns>
	public virtual CustomYieldInstruction WaitClose()
	{
		// Waits on IsVisible, which Hide clears once the close animation ends, before Hidden is
		// raised.
		return new WaitWhile(() => IsVisible);
	}

	/// <summary>
	/// 親の参照.
	/// </summary>
	/// <returns></returns>
	protected RectTransform GetRoot()
	{
		return m_Root;
	}

	/// <summary>
	/// フェードイン、アウトにかかる時間を返す.
	/// </summary>
	/// <returns></returns>
	protected float GetTransitionDuration()
	{
		return TransitionDuration;
	}

	/// <summary>
	/// 大きさ設定する.
	/// </summary>
	/// <param name="size">Size.</param>
	public void SetWindowSize(Vector2 size)
	{
		WindowSize = size;
	}
	/// <summary>
	/// 強制クローズ処理.
	/// </summary>
	public void OnForcedClose()
	{
		if (this.IsClosing == true)
		{
			return;
		}
		InputManager.BackKeyEventLock(true);
		InputManager.BackKeyEventPop();
		// Handlers are cleared before closing, so a forced close raises neither Hidden nor the
		// Closed call from OnDestroy.
		this.Hidden = null;
		this.Closed = null;
		StartCoroutine(this.CloseRoutine2(true));
	}
	#endregion

}
