/*
 * Static helpers for the battle scene, grouped into four kinds of job: UI alpha and parenting
 * tweaks, time-scaled waits, asset and voice loading, and interpolation over time. Every loader
 * has the same shape: it starts a SpriteLoader coroutine on the given BattleManager, and the
 * completion lambda writes the asset into the caller's array at listIndex, appends the resource
 * key to resourceKeyList and then fires the optional callback. Timing depends on the shared
 * BattleManager.masterTimeScale and masterDeltaTime, so waits and tweens follow the battle's own
 * speed. The easing functions are pure and return a value for a given time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

//==============================================
/**
*@file      Battle_Util.cs
*@brief     BattleManager Utility
*/
//==============================================


//==============================================
/**
*@brief バトル用ユーティリティクラス
*/
//==============================================
public partial class UtilBattle
{
    public UtilBattle()
    {
    }

	/// <summary>
	/// Imageのアルファ値を変更する
	/// </summary>
	public static void ChangeAlpha(Image img, float alpha) {
		// Color is a struct, so the alpha is changed on a copy that must be written back; setting
		// img.color.a directly would not compile.
		Color _col = img.color;
		_col.a = alpha;
		img.color = _col;
	}
	public static void ChangeAlpha(Text text, float alpha) {
		Color _col = text.color;
		_col.a = alpha;
		text.color = _col;
	}


	//----------------------------------------------------
	/**
    *@brief 絶対座標オブジェクトを親オブジェクトの子に設定する
    *@param target: 設定対象オブジェクト
	*@param parentTrans: 親オブジェクトのTransform
    */ 
	public static void AttachObject( GameObject target, Transform parentTrans ){
		// SetParent keeps the world position, so the local position and scale are reset afterwards
		// to put the object at the parent's origin at unit scale; rotation is left as it was.
		Transform t = target.transform;
		t.SetParent( parentTrans );	
		t.localPosition = new Vector3(0f, 0f, 0f);
		t.localScale    = new Vector3(1f, 1f, 1f);
	}
	public static void AttachStoryCharaObject( GameObject target, Transform parentTrans ) {
		Transform t = target.transform;
		t.SetParent( parentTrans );	
		t.localPosition = new Vector3(0f, 0f, 0f);
		// Same as AttachObject except the scale comes from BattleConfig instead of one.
		t.localScale    = BattleConfig.s_READONLY_BATTLE_CHARA_SCALE;
	}
	/**
    *@brief 指定した単位をウェイトするCoroutineを返却する
    *@param seconds 秒数
    */
	public static WaitForSeconds CreateWaitForSeconds( float seconds ) {
		// Divides by the battle time scale, so 1 second at scale 2 waits 0.5 real seconds; a scale
		// of zero falls back to the unscaled time instead of dividing by zero.
		if(BattleManager.masterTimeScale != 0) {
			return new WaitForSeconds( seconds / BattleManager.masterTimeScale );
		}
		else {
			return new WaitForSeconds( seconds );
		}
	}

	/// <summary>
	/// キャラサムネ画像ロード
	/// </summary>
	public static void LoadCharaThum( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaThumList, List< ulong > resourceKeyList, System.Action endcallback ) {
		// The lambda ignores objtype; keys are appended in the order the callbacks fire, so
		// resourceKeyList is not indexed like charaThumList.
		corutineObj.StartCoroutine( SpriteLoader.LoadSpriteSlot12( id, (_resourceKey,objtype,asset) => {
			charaThumList[ listIndex ] = asset;
			resourceKeyList.Add( _resourceKey );
			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}

	/// <summary>
	/// Same flow as LoadCharaThum, but it goes through LoadSpriteSlot27.
	/// </summary>
	public static void LoadCharaCard( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaCardList, List< ulong > resourceKeyList, System.Action endcallback ) {
		corutineObj.StartCoroutine( SpriteLoader.LoadSpriteSlot27( id, (_resourceKey,objtype,asset) => {
			charaCardList[ listIndex ] = asset;
			resourceKeyList.Add( _resourceKey );
			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}
	/// <summary>
	/// Same flow again through LoadSpriteSlot22; its target array parameter is also named
	/// charaCardList.
	/// </summary>
	public static void LoadCardStand( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaCardList, List< ulong > resourceKeyList, System.Action endcallback ) {

		corutineObj.StartCoroutine( SpriteLoader.LoadSpriteSlot22( id, (_resourceKey,objtype,asset) => {
			charaCardList[ listIndex ] = asset;
			resourceKeyList.Add( _resourceKey );
			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}
	
	/// <summary>
	/// 攻撃エフェクトロード
	/// </summary>
	public static void LoadAttackEffect( BattleManager corutineObj, BattleConfig.UnitKind unitType, uint attackType, bool criticalType, int listIndex, GameObject[] atkEffList, List< ulong > resourceKeyList, System.Action endcallback ) {

		// load
		string _fileName = string.Empty;
		// The numeric id is built as the digit 1, the two-digit attack type, the unit kind's enum
		// value, then 0 or 1 for critical: attackType 3, kind value 2 and critical give "10321",
		// parsed to 10321.
		int _index = ( int )unitType;
		string _criStr = string.Empty;
		if( !criticalType ){
			_fileName = string.Format("{0}{1}{2}{3}", 1, attackType.ToString("00"), _index, 0 );
		}
		else {
			_fileName = string.Format("{0}{1}{2}{3}", 1, attackType.ToString("00"), _index, 1 );
			_criStr = "_cri";
		}

		uint _id = uint.Parse( _fileName );
		string basePath = string.Empty;
		// The unit kind picks the path format; attackType and the "_cri" suffix fill it. An
		// unknown kind logs an error, leaves basePath empty and still starts the load.
		switch( unitType ){
		case BattleConfig.UnitKind.Player:
			basePath = string.Format( BattleConfig.s_READONLY_ATK_EFFECT_NAME, attackType.ToString( "00" ) , _criStr );
			break;
		case BattleConfig.UnitKind.Enemy:
			basePath = string.Format( BattleConfig.s_READONLY_ATK_EFFECT_ENEMY_NAME, attackType.ToString( "00" ) , _criStr );
			break;
		case BattleConfig.UnitKind.PvPEnemy:
			basePath = string.Format( BattleConfig.s_READONLY_ATK_EFFECT_PVPENEMY_NAME, attackType.ToString( "00" ) , _criStr );
			break;
		default:
			Debug.LogError( "No Unit Type");
			break;
		}
		corutineObj.StartCoroutine( SpriteLoader.LoadObjectSlot17( _id, basePath, (_resourceKey, obj) => {
			// The loaded object is cast with as, so a non-GameObject result stores null in the
			// slot.
			atkEffList[ listIndex ] = obj as GameObject;
			resourceKeyList.Add( _resourceKey );

			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}
	/// <summary>
	/// Same shape as LoadAttackEffect's load step, but the id is passed straight to
	/// LoadObjectSlot18 with no path.
	/// </summary>
	public static void LoadCardSkillEffect( BattleManager corutineObj, uint id, int listIndex, GameObject[] effectList, List< ulong > resourceKeyList, System.Action endcallback ) {
		
		// load
		corutineObj.StartCoroutine( SpriteLoader.LoadObjectSlot18( id, (_resourceKey, obj) => {
			effectList[ listIndex ] = obj as GameObject;
			resourceKeyList.Add( _resourceKey );
			
			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}

	/// <summary>
	/// PvPエネミーのスキルリソース
	/// </summary>
	public static void LoadPvPEnemyCardSkillEffect( BattleManager corutineObj, uint id, int listIndex, GameObject[] effectList, List< ulong > resourceKeyList, System.Action endcallback ) {
		
		// load
		corutineObj.StartCoroutine( SpriteLoader.LoadObjectSlot19( id, (_resourceKey, obj) => {
			// Same as LoadCardSkillEffect, but it loads through LoadObjectSlot19.
			effectList[ listIndex ] = obj as GameObject;
			resourceKeyList.Add( _resourceKey );
			
			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}
	
	
	/// <summary>
	/// エネミー攻撃エフェクトロード
	/// </summary>
	public static void LoadEnemyAttackEffect( BattleManager corutineObj, uint attackType, int criticalType, int listIndex, GameObject[] atkEffList, List< ulong > resourceKeyList, System.Action endcallback ) {
	}
	/// <summary>
	/// Enemy sprites load through LoadSpriteSlot14; LoadRaidBossChara uses that same loader.
	/// </summary>
	public static void LoadEnemyChara( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaList, List< ulong > resourceKeyList, System.Action endcallback ) {
		
		corutineObj.StartCoroutine( SpriteLoader.LoadSpriteSlot14( id, (_resourceKey,objtype,asset) => {
			charaList[ listIndex ] = asset;
			resourceKeyList.Add( _resourceKey );
			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}
	
	/// <summary>
	/// キャラサムネ画像ロード
	/// </summary>
	public static void LoadEnemyCharaThum( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaThumList, List< ulong > resourceKeyList, System.Action endcallback ) {
		// Enemy thumbnails load through LoadSpriteSlot13, which LoadRaidBossThum also uses.
		corutineObj.StartCoroutine( SpriteLoader.LoadSpriteSlot13( id, (_resourceKey,objtype,asset) => {
			charaThumList[ listIndex ] = asset;
			resourceKeyList.Add( _resourceKey );
			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}

	public static void LoadRaidBossChara( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaList, List< ulong > resourceKeyList, System.Action endcallback )
	{
		corutineObj.StartCoroutine( SpriteLoader.LoadSpriteSlot14( id, (_resourceKey,objtype,asset) => {
			charaList[ listIndex ] = asset;
			resourceKeyList.Add( _resourceKey );
			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}
	public static void LoadRaidBossThum( BattleManager corutineObj, uint id, int listIndex, Sprite[] charaThumList, List< ulong > resourceKeyList, System.Action endcallback )
	{
		corutineObj.StartCoroutine( SpriteLoader.LoadSpriteSlot13( id, (_resourceKey,objtype,asset) => {
			charaThumList[ listIndex ] = asset;
			resourceKeyList.Add( _resourceKey );
			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}

	/// <summary>
	/// 背景画像ロード
	/// </summary>
	public static void LoadBG( BattleManager corutineObj, uint id, int listIndex, Sprite[] bgList, List< ulong > resourceKeyList, System.Action endcallback ) {
		// Background sprites fill bgList at listIndex through LoadSpriteSlot32.
		corutineObj.StartCoroutine( SpriteLoader.LoadSpriteSlot32( id, (_resourceKey,objtype,asset) => {
			bgList[ listIndex ] = asset;
			resourceKeyList.Add( _resourceKey );
			if( endcallback != null ) {
				endcallback();
			}
		} ) );
	}

	/// <summary>
	/// ボイス再生
	/// </summary>
	public static void PlayVoice( BattleConfig.VoiceCue voiceType, uint charaID, System.Action endCallback = null) {
		// Both numbers are zero-padded to four digits: charaID 12 with a cue value of 3 gives
		// "V0012_VA_0003".
		string _path = string.Format( "V{0}_VA_{1}", charaID.ToString("0000"), ( ( int )voiceType).ToString("0000") );
		// The wrapper lambda lets a null endCallback be passed without SoundManager having to
		// check it.
		SoundManager.PlayBattleVoice( _path, ()=>{
			if( endCallback != null ) {
				endCallback();
			}
		});
	}

	/// <summary>
	/// 指定した秒数で値が変わるCoroutineを返却する
	/// </summary>
	/// <param name="startValue">開始値</param>
	/// <param name="endValue">終了値</param>
	/// <param name="endTime">終了時間</param>
	/// <param name="updateCallback">更新トリガー</param>
	/// <param name="endCallback">最大時間到達時</param>
	/// <returns>Coroutine</returns>
	public static IEnumerator ChangeValue(float startValue, float endValue, float endTime, System.Action<float> updateCallback, System.Action endCallback = null)
	{
		// Each frame adds masterDeltaTime, so the tween follows the battle's time scale rather
		// than Time.deltaTime.
		float _totalTime = 0;

		// For 0 to 10 over 1 second at 0.25 per frame, updates report 2.5, 5, 7.5 and 10, then the
		// loop exits. With endTime at or below zero the loop never runs, no update fires and only
		// endCallback runs.
		while (_totalTime < endTime) {
			_totalTime += BattleManager.masterDeltaTime;
			
			//指定した時間に、指定した値に向かって移行割合を算出し、
			//その割合に合わせて値を変える。
			float _transitionRate = _totalTime / endTime;
			//移行割合を0～1に収める
			_transitionRate = Mathf.Min(_transitionRate, 1.0f);

			//移行割合に合わせて値を移行（滑らかに移行しない）
			float _changedValue = Mathf.Lerp(startValue, endValue, _transitionRate);

			//更新処理があれば更新トリガーを呼び出す
			if (updateCallback != null) {
				updateCallback (_changedValue);
			}

			// The yield after the final update means endCallback fires one frame after the end
			// value is reported.
			yield return null;
		}

		//終了処理
		if (endCallback != null) {
			endCallback ();
		}
	}

	/// <summary>
	/// A frame-by-frame variant: the caller owns the elapsed time and calls this each frame, so
	/// there is no coroutine and no accumulation here.
	/// </summary>
	public static void ChangeValue(float time, float startValue, float endValue, float endTime, System.Action<float> updateCallback, System.Action endCallback = null)
	{
		float _totalTime = time;

		//指定した時間に、指定した値に向かって移行割合を算出し、
		//その割合に合わせて値を変える。
		float _transitionRate = _totalTime / endTime;
		//移行割合を0～1に収める
		_transitionRate = Mathf.Min(_transitionRate, 1.0f);
		
		//移行割合に合わせて値を移行（滑らかに移行しない）
		float _changedValue = Mathf.Lerp(startValue, endValue, _transitionRate);
		
		//更新処理があれば更新トリガーを呼び出す
		if (updateCallback != null) {
			updateCallback (_changedValue);
		}
		
		//終了処理
		if (_totalTime >= endTime) {
			if (endCallback != null) {
				endCallback ();
			}
		}
	}

	/// <summary>
	/// 指定した秒数で値が変わるCoroutineを返却する
	/// </summary>
	/// <param name="startValue">開始値</param>
	/// <param name="endValue">終了値</param>
	/// <param name="endTime">終了時間</param>
	/// <param name="updateCallback">更新トリガー</param>
	/// <param name="endCallback">最大時間到達時</param>
	/// <returns>Coroutine</returns>
	public static IEnumerator ChangeValue(Vector3 startValue, Vector3 endValue, float endTime, System.Action<Vector3> updateCallback, System.Action endCallback = null)
	{
		// Unlike the float coroutine, this one calls endCallback inside the loop on the last pass,
		// in the same frame as the final update.
		float _totalTime = 0;
		
		while (_totalTime < endTime) {
			_totalTime += BattleManager.masterDeltaTime;

			float _transitionRate = _totalTime / endTime;
			_transitionRate = Mathf.Min(_transitionRate, 1.0f);

			//指定した時間に、指定した値に向かって移行割合を算出し、
			//その割合に合わせて値を変える。
			Vector3 _changedValue = Vector3.Lerp(startValue, endValue, _transitionRate);

			//更新処理があれば更新トリガーを呼び出す
			if (updateCallback != null) {
				updateCallback (_changedValue);
			}

			//終了処理
			if (_totalTime >= endTime) {
				if (endCallback != null) {
					endCallback ();
				}
			}
			
			yield return null;
		}
	}
	/// <summary>
	/// The Vector3 twin of the caller-driven float overload; it has the same rule that endCallback
	/// repeats for every call at or after endTime.
	/// </summary>
	public static void ChangeValue(float time, Vector3 startValue, Vector3 endValue, float endTime, System.Action<Vector3> updateCallback, System.Action endCallback = null)
	{
		float _totalTime = time;
		
		float _transitionRate = _totalTime / endTime;
		_transitionRate = Mathf.Min(_transitionRate, 1.0f);
		
		//指定した時間に、指定した値に向かって移行割合を算出し、
		//その割合に合わせて値を変える。
		Vector3 _changedValue = Vector3.Lerp(startValue, endValue, _transitionRate);

		if (updateCallback != null) {
			updateCallback (_changedValue);
		}
		
		//終了処理
		if (_totalTime >= endTime) {
			if (endCallback != null) {
				endCallback ();
			}
		}
	}


	/// <summary>
	/// 減速アニメーション
	/// </summary>
	public static float Ease_Cubic_Out(float time, float startVal, float endVal, float maxTime)
	{
		// Time is normalised to 0..1 and then shifted to -1..0, so the cubic goes from 0 at time 0
		// to 1 at maxTime. The result is endVal times that factor plus startVal, so endVal acts as
		// the amount added to startVal.
		time /= maxTime;
		--time;
		float _value = (time * time * time + 1);
		return endVal * _value + startVal;
	}

	/// <summary>
	/// 減速アニメーション
	/// </summary>
	public static Vector3 Ease_Quintic_Out(float time, Vector3 startVal, Vector3 endVal, float maxTime)
	{
		// At half time the factor is 1 - 0.5^5 = 0.96875. Vector3.Lerp clamps the factor, so times
		// past maxTime stay at endVal.
		time /= maxTime;
		--time;
		float _value = (time * time * time * time * time + 1);
		return Vector3.Lerp(startVal, endVal, _value);
	}
	public static float Ease_Quintic_Out(float time, float startVal, float endVal, float maxTime)
	{
		// Uses the same quintic factor as the Vector3 version, but like Ease_Cubic_Out it adds
		// endVal times the factor to startVal with no clamp.
		time /= maxTime;
		--time;
		float _value = (time * time * time * time * time + 1);
		return endVal * _value + startVal;
	}
	//減速、加速アニメーション
	public static Vector3 Ease_Quintic_InOut(float time, Vector3 startVal, Vector3 endVal, float maxTime)
	{
		// Time is measured in half-durations: with maxTime 2, time 0.5 gives 0.5^5 / 2 = 0.015625,
		// and time 1.5 takes the second branch, giving ((-0.5)^5 + 2) / 2 = 0.984375.
		time /= maxTime / 2;
		float _value = 0;
		if(time < 1) {
			_value = (time * time * time * time * time);
		}
		else {
			time -= 2;
			_value = (time * time * time * time * time + 2);
		}
		return Vector3.Lerp(startVal, endVal, _value / 2);
	}
	/// <summary>
	/// 減速アニメーション
	/// </summary>
	public static Vector3 Ease_Expo_Out(float time, Vector3 startVal, Vector3 endVal, float maxTime)
	{
		// At time = maxTime the factor is 1 - 2^-10 = 0.9990234375, so the result stops just short
		// of endVal rather than reaching it exactly.
		float _value = (-Mathf.Pow(2, -10 * time / maxTime) + 1);
		return Vector3.Lerp(startVal, endVal, _value);
	}
}

//======================================================
//End of file
//======================================================
