/*
 * Plays one named cue from a cue sheet through the CriAtomSource on a GameObject that survives
 * scene loads, and reports the end of playback through a callback. Initialize stores the parent
 * Music, the cue name, the sheet and the volume. Play checks that the cue exists in the loaded
 * ACB; if it does not, Play calls the callback at once and destroys the object. Otherwise a
 * coroutine waits while the parent's LoadState is Set, then starts playback and sets assign.
 * Update, Stop and OnDestroy all go through CallbackSuccess, which clears the callback after
 * calling it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// CRI Audio用BGM再生クラス
/// </summary>
[RequireComponent(typeof(CriAtomSource))]
public class MusicPlayer : MonoBehaviour
{
	// -----------------------------------------------
	// public 変数
	// -----------------------------------------------
	public bool Loop
	{
		get
		{
			// Before Awake has found the source, Loop reads as false.
			if (null == source)
			{
				return false;
			}
			return source.loop;
		}
		set
		{
			source.loop = value;
		}
	}
	public string CueName
	{
		get
		{
			return _name;
		}
	}
	public CriAtomSource.Status Status
	{
		get
		{
			if (null == source)
			{
				return CriAtomSource.Status.Stop;
			}
			return source.status;
		}
	}

	
	// -----------------------------------------------
	// private 変数
	// -----------------------------------------------
	//音源
	Music _parent;
	//音源名
	string _name;
	//ソース
	CriAtomSource source;
	// 再生評価関数
	SoundManager.VoiceCallback OnComplete;
	/// <summary>
	/// Becomes true only after Play_DelayedFrame has called source.Play, so Update ignores a
	/// PlayEnd status left over from before the new cue starts.
	/// </summary>
	bool assign;
	/// <summary>
	/// Set only when focus loss paused the source, so regaining focus undoes only that pause and
	/// not one made through Pause().
	/// </summary>
	bool wasPaused;

	// -----------------------------------------------
	// Mono
	// -----------------------------------------------

	/// <summary>
	/// Awake処理
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);

		// 初期化
		_parent = null;
		_name = string.Empty;
		source = null;
		OnComplete = null;
		
		source = this.gameObject.GetComponent<CriAtomSource>();
	}

	/// <summary>
	/// OnDestroy処理
	/// </summary>
	void OnDestroy()
	{
		CallbackSuccess();
	}

	/// <summary>
	///  Update処理
	/// </summary>
	void Update()
	{
		// 再生終了時コールバック
		if (OnComplete != null &&
			source.status == CriAtomSource.Status.PlayEnd && 
			assign)
		{
			CallbackSuccess();
		}
	}

	void OnApplicationFocus(bool focus) {
		// On focus loss Pause(!focus) means Pause(true); a source that is already paused is left
		// alone and wasPaused stays unchanged.
		if(!focus && !source.IsPaused()) {
			wasPaused = true;
			source.Pause(!focus);
		} else if(focus && wasPaused) {
			source.Pause(!focus);
			wasPaused = false;
		}
	}

	// -----------------------------------------------
	// メソッド
	// -----------------------------------------------

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="name">Name.</param>
	/// <param name="cueSheet">Cue sheet.</param>
	/// <param name="volume">Volume.</param>
	public void Initialize(
		Music parent,
		string name,
		string cueSheet, 
		float volume = 1.0f)
	{
		// 代入
		_parent = parent;
		_name = name;

		source = this.GetComponent<CriAtomSource>();
		source.cueSheet = cueSheet;
		source.volume = volume;
	}
	
	/// <summary>
	/// 再生.
	/// </summary>
	/// <param name="loop">If set to <c>true</c> loop.</param>
	public void Play(
		bool loop)
	{
		Play(loop, null);
	}
	
	/// <summary>
	/// 再生.
	/// </summary>
	/// <param name="loop">If set to <c>true</c> loop.</param>
	public void Play(
		bool loop,
		SoundManager.VoiceCallback cb)
	{
		var acb = CriAtom.GetAcb(source.cueSheet);
		// The cue is missing from the sheet, or the sheet has no ACB.
		if (null == acb || false == acb.Exists(_name))
		{
			// 再生失敗扱い
			if (null != cb)
			{
				cb();
			}
			// 自殺
			Destroy(this.gameObject);
			return;
		}
		// Cleared before the new callback is stored, so Update cannot fire it until playback has
		// actually begun.
		assign = false;
		// コールバックの登録
		OnComplete = cb;
		StartCoroutine(Play_DelayedFrame(loop));
		// playフラグを立てておいて、毎フレームチェックして再生終了時にコールバックを呼ぶ
	}
	
	IEnumerator Play_DelayedFrame(bool loop)
	{
		// Checks once per frame until the parent's LoadState moves off Set.
		while (_parent.LoadState == Music.PlaybackState.Set)
		{
			yield return null;
		}
		source.loop = loop;
		source.Play(_name);
		assign = true;
	}

	/// <summary>
	/// 完了時コールバック
	/// </summary>
	private void CallbackSuccess()
	{
		// 完了時コールバック
		if (OnComplete != null)
		{
			OnComplete();
			OnComplete = null;
		}
	}

	public void Resume( ) {
		if( source.status == CriAtomSource.Status.Playing ) {
			source.Pause(false);
		}
	}
	
	public void Pause( ) {
		if( source.status == CriAtomSource.Status.Playing ) {
			source.Pause(true);
		}
	}
	
	public void Stop( ) {
		if( source.status == CriAtomSource.Status.Playing ) {
			source.Stop();
			// The callback fires only when Stop actually ends a playing source.
			CallbackSuccess();
		}
	}
	
	/// <summary>
	/// Keeps the callback already registered and leaves assign as it is. The new cue starts through
	/// the same wait on the parent's LoadState.
	/// </summary>
	public void Change( string name , bool loop = false ) {
		source.Stop();
		// 再生名を変更
		_name = name;
		StartCoroutine( Play_DelayedFrame( loop ));
	}

	public long Time( string name, bool isNow = false ) {
		var cueInfo = new CriAtomEx.CueInfo();
		if( null != source ) {
			var acb = CriAtom.GetAcb(source.cueSheet);
			// Returns the cue's length from the ACB, or 0 when there is no source, no ACB or no
			// cue by that name.
			if( null != acb && acb.GetCueInfo( name, out cueInfo ) ) {
				return cueInfo.length;
			}
		}
		return 0;
	}
	
	public long GetCueLength( string name, bool isNow = false ) {
		var cueInfo = new CriAtomEx.CueInfo();
		if( null != source ) {
			var acb = CriAtom.GetAcb(source.cueSheet);
			// Same lookup as Time: the cue length, or 0 when the source, the ACB or the cue is
			// missing.
			if( null != acb && acb.GetCueInfo( name, out cueInfo ) ) {
				return cueInfo.length;
			}
		}
		return 0;
	}

	/// <summary>
	/// ボリューム調整.
	/// </summary>
	/// <param name="volume">Volume.</param>
	public void SetVolume( float volume ) {
		source.volume = volume;
	}
	
	/// <summary>
	/// 再生優先度の調整
	/// </summary>
	public void SetPriority( int priority ) {
		// Priority is set on the underlying player, not on the source component.
		source.player.SetVoicePriority( priority);
	}
	
	/// <summary>
	/// 再生速度の調整.
	/// </summary>
	/// <param name="pitch">再生速度</param>
	public void Pitch( float pitch ) {
		source.pitch = pitch;
	}
}
