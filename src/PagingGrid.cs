/*
 * Pages a horizontal GridLayoutGroup one cell at a time by moving its RectTransform's
 * anchoredPosition. It can jump at once (SetPage) or tween there (MovePage), and Update can
 * advance one page every m_AutoScrollPace seconds. Endless wrapping comes from ShiftPage: when the
 * next page would fall off either end, ScrollShiftPage moves the child at that end to the other
 * end, offsets the content by one cell so nothing jumps, and records the rotation in
 * m_RelativeOriginIndex. FixBasePageIndex turns a logical page into a position through that
 * offset, so every positioning call depends on it. After the tween, ArrangementOrigin undoes the
 * rotation and snaps to the logical layout, and a running centering coroutine blocks further
 * shifts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// スクロールビュー用
[RequireComponent( typeof( GridLayoutGroup ) )]
public class PagingGrid : MonoBehaviour {
	// インスペクター表示用
	[Header( "--センタリングにかかる時間" )]
	public float m_CenteringTime;
	/// <summary>
	/// When true, Update calls ShiftPage(1) each time the countdown reaches zero.
	/// </summary>
	[Header( "--自動スクロールするか" )]
	public bool m_AutoScroll;
	/// <summary>
	/// Seconds between automatic shifts; SetPage, MovePage and ResetAutCount also reset the
	/// countdown to this value.
	/// </summary>
	[Header( "--自動スクロールペース" )]
	public float m_AutoScrollPace;


	// インスペクター非表示用

	// センタリング実行中に他のセンタリング処理が実行されないようにするため
	private Coroutine m_CenteringCoroutine;
	// オリジナルページ(表示ノード)の基準ページからのインデックス
	private int m_RelativeOriginIndex;
	// ページングする際に使用する
	private float m_Timer;

	// プロパティとかもろもろ

	/// <summary>GridLayoutGroupはキャッシュしておいたほうがいいしい</summary>
	public GridLayoutGroup LayoutGroup {
		get;
		private set;
	}
	/// <summary>グリッドセルのサイズ</summary>
	public float CellStep {
		get;
		private set;
	}
	// 現在のページ
	public int CurrentPage {
		get;
		private set;
	}
	/// <summary>RectTransform</summary>
	public RectTransform ContentRect {
		get;
		private set;
	}

	/// <summary>m_CenteringCoroutineがnullでない場合は処理中か</summary>
	public bool IsAnimating{
		get{
			return m_CenteringCoroutine != null;
		}
	}

	// 表示ページの数を取得
	public int PageCount {
		// Counts only children active in the hierarchy and is recomputed on every access; page
		// indices are clamped and wrapped against this count.
		get {
			int count = 0;
			for( int i = 0; i < this.LayoutGroup.transform.childCount; i++ ){
				if( this.LayoutGroup.transform.GetChild( i ).gameObject.activeInHierarchy ){
					count += 1;
				}
			}
			return count;
		}
	}

	/// <summary>
	/// Further names that forward to IsAnimating, CurrentPage, SetPage and OnPageChanged.
	/// </summary>
	public bool OEMNMKNPGFD { get { return IsAnimating; } }
	public bool isMoving { get { return IsAnimating; } }
	public bool OLHDNHAADNC() { return IsAnimating; }
	public int FOMJGPPLANL { get { return CurrentPage; } }
	public int currentGridNum { get { return CurrentPage; } }
	public int LIFBHJMFHJI() { return CurrentPage; }
	public void KGLIDKHIAJP( int _page ) { SetPage( _page ); }
	public event System.Action OnShown { add { OnPageChanged += value; } remove { OnPageChanged -= value; } }

	// ＝＝＝ delegate ＝＝＝

	// ページが切り替わったときに呼ばれるデリゲート
	public event System.Action OnPageChanged;
	// 水平位置が切り替わったときに呼ばれるデリゲート
	public event System.Action<float> OnScrollProgress;

	// mutator method -------------------------------

	void Awake () {
		// もろもろセットアップ
		this.LayoutGroup = this.GetComponent<GridLayoutGroup>();
		this.ContentRect = this.GetComponent<RectTransform>();
		// Horizontal distance between neighbouring cells, e.g. a cell width of 200 plus spacing of
		// 20 gives 220 per page.
		this.CellStep = this.LayoutGroup.cellSize.x + this.LayoutGroup.spacing.x;
		// ベースのページを表示
		this.SetPage( 0 );
		// タイマーリセット
		this.m_Timer = this.m_AutoScrollPace;
	}

	// 自動ページング処理
	void Update () {
		// 自動スクロールしない場合は抜ける
		if( m_AutoScroll == false ){ return; }
		// 経過時間を計測
		m_Timer -= Time.deltaTime;
		// 経過時間が0になったら１ページスクロールする
		if( m_Timer <= 0.0f ){
			// タイマーリセット
			m_Timer += m_AutoScrollPace;
			// １ページスクロール
			this.ShiftPage( 1 );
		}
	}

	/// <summary>
	/// Restarts the auto-scroll countdown without changing the page.
	/// </summary>
	public void ResetAutCount () {
		this.m_Timer = m_AutoScrollPace;
	}

	/// <summary>
	/// 任意のベース位置からの差分で正しい位置を返す
	/// tとnに差があった場合補正しため、ふり幅で割り正しいページがとれるようにする
	/// </summary>
	private Vector2 FixBasePageIndex( int _action_page ) {
		// 補正にMathf.Repeatを使ってる
		int correction_index = (int)Mathf.Repeat( _action_page - m_RelativeOriginIndex, this.PageCount );
		// Example with 4 pages and m_RelativeOriginIndex 1: page 0 gives Repeat(-1, 4) = 3, so x =
		// -3 * CellStep, the slot page 0 occupies after the first child was moved to the end.
		float x = -( correction_index * this.CellStep ); // 右方向への移動は負にする必要がある
		return new Vector2( x, this.ContentRect.anchoredPosition.y );
	}

	/// <summary>
	/// 指定のページに移動する
	/// </summary>
	public void SetPage( int _page ) {
		// 入力ページが無効だったら修正
		_page = Mathf.Clamp( _page, 0, this.PageCount - 1 );
		//  移動
		ContentRect.anchoredPosition = FixBasePageIndex( _page );
		// 現在のページ
		this.CurrentPage = _page;
		// ページングする際に使用する
		this.m_Timer = this.m_AutoScrollPace;
		// デリゲート発火
		if( OnPageChanged != null ) OnPageChanged();
	}

	/// <summary>
	/// 指定のページにセンタリングしながら移動する
	/// </summary>
	public YieldInstruction MovePage( int _page ) {
		// 入力ページが無効だったら修正
		_page = Mathf.Clamp( _page, 0, this.PageCount - 1 );
		// センタリング実行
		YieldInstruction result = this.CenteringPage( _page );
		// 現在のページ
		this.CurrentPage = _page;
		// ページングする際に使用する
		this.m_Timer = this.m_AutoScrollPace;
		// デリゲート発火
		if( OnPageChanged != null ) OnPageChanged();
		// CurrentPage and OnPageChanged are already updated when this returns, and the caller can
		// yield the result to wait for the tween to finish.
		return result;
	}

	// 指定ページへのセンタリング
	private YieldInstruction CenteringPage( int _page ) {
		// Stopping the previous tween keeps two coroutines from writing anchoredPosition at the
		// same time.
		if( m_CenteringCoroutine != null ) StopCoroutine ( m_CenteringCoroutine );
		Vector2 current_position = ContentRect.anchoredPosition;
		Vector2 target_position = FixBasePageIndex( _page );
		// The lerp starts from the position at call time, so a move that interrupts another one
		// continues from wherever the content currently is.
		m_CenteringCoroutine = StartCoroutine ( TweenRunner.EasingCoroutine( this.m_CenteringTime, TweenRunner.EasingType.OutQuad, (float value) =>
		{
			// 移動
			ContentRect.anchoredPosition = Vector2.Lerp( current_position, target_position, value );
			// Listeners receive the eased value also used as the lerp factor, not a pixel offset.
			if( OnScrollProgress != null ) OnScrollProgress( value );
		}, () => {
			// コルーチンの解除
			this.m_CenteringCoroutine = null;
		} ) );
		return m_CenteringCoroutine;
	}

	// オリジナルページを配置し直す
	private void ArrangementOrigin() {
		// センタリングの誤差があるので修正する
		Vector2 new_pos = this.ContentRect.anchoredPosition;
		// Undoes the rotation one child at a time: a positive offset moves the last child to the
		// front, a negative one moves the first child to the back, until the children are in
		// logical order again.
		while( m_RelativeOriginIndex != 0 ){
			// どっち方向の補正が必要か？
			int neg = (int)Mathf.Sign( m_RelativeOriginIndex );
			// 負の補正値の場合
			if( neg > 0 ){
				// 一番最後の要素から一番前の要素へ移動する
				this.ContentRect.GetChild ( this.PageCount - 1 ).SetAsFirstSibling();
				// 移動した方の幅を修正する
				new_pos.x -= CellStep;
			}else{ // 正の補正値の場合
				// 一番前の要素から一番最後の要素へ移動する
				this.ContentRect.GetChild ( 0 ).SetSiblingIndex( this.PageCount - 1 );
				// 移動した分の幅を修正する
				new_pos.x += CellStep;
			}
			// 移動した合計を計算
			m_RelativeOriginIndex -= neg;
		}
		// 強制的に再計算させる！
		UnityEngine.UI.LayoutRebuilder.MarkLayoutForRebuild( this.ContentRect );
		// 入れ替わった要素を元の配置に戻すか
		ContentRect.anchoredPosition = FixBasePageIndex( this.CurrentPage );
	}

	/// <summary>現在のページの表示上のインデックスを返す</summary>
	public int GetSiblingIndex() {
		// With 4 pages, CurrentPage 3 and an offset of 1 this returns 2, the index that page has
		// among the rotated children.
		return (int)Mathf.Repeat( this.CurrentPage - m_RelativeOriginIndex, this.PageCount );
	}

	/// <summary>
	/// スクロールしている方向に一つ多く表示して移動し、位置を修正する
	/// </summary>
	public void ShiftPage( int _shift ) {
		// 移動方向がない場合
		if( _shift == 0 ){ return; }
		// このページ移動で発火するコルーチンが生きてる可能性がある場合抜ける
		if( m_CenteringCoroutine != null ){ return; }
		// センタリングの実行
		StartCoroutine( this.ScrollShiftPage( _shift ) );
	}

	/// <summary>移動数分スクロール移動し、移動終わり時にグラフィックの位置調整する</summary>
	public void ShiftPage( int _shift, System.Action _action ) {
		// 移動がない場合
		if( _shift == 0 ){ return; }
		// m_CenteringCoroutineがnullでない場合は処理中
		if( this.IsAnimating ){ return; }
		// センタリングの実行
		StartCoroutine ( this.ScrollShiftPage( _shift, _action ) );
	}

	/// <summary>
	/// スクロールしている方向に一つ多く表示して移動する
	/// </summary>
	IEnumerator ScrollShiftPage( int _shift, System.Action _action = null ) {
		/*
		 * 仕組み
		 * ・一番前の要素を、一番最後の要素にもっていくと、ちょっと前に進むことになる
		 * 　この性質を利用して不自然なく見えるような移動をする
		 */
		int neg = (int)Mathf.Sign( _shift );	// (N)方向
		// ページ総数
		int page_count = this.PageCount;
		// 次に移動しようとしてるページ
		int next = this.GetSiblingIndex() + neg;
		// Example going forward from page 3 of 4 at offset 0: next is 4, so child 0 moves to the
		// end, pos.x grows by one CellStep so page 3 stays in view at index 2, and the offset
		// becomes 1.
		Vector2 pos = ContentRect.anchoredPosition;
		if( next < 0 ){
			// 一番最後の要素から一番前の要素へ移動する
			ContentRect.GetChild( page_count - 1 ).SetAsFirstSibling();
			// 移動した方の幅を修正する
			pos.x -= this.CellStep;
		}else if( next >= page_count ){
			// 一番前の要素から一番最後の要素へ移動する
			this.ContentRect.GetChild( 0 ).SetSiblingIndex( page_count - 1 );
			// 移動した分の幅を修正する
			pos.x += this.CellStep;
		}
		// 強制的に再計算させる！
		UnityEngine.UI.LayoutRebuilder.MarkLayoutForRebuild( this.ContentRect );
		// Applying the offset right after the sibling move keeps the visible page in place before
		// the tween begins.
		this.ContentRect.anchoredPosition = pos;
		// 本インデックスは0 ≦ n < childCountまでのインデックスである必要があった
		if( next < 0 || next >= page_count ){
			// 移動した合計を計算
			this.m_RelativeOriginIndex = (int)Mathf.Repeat( this.m_RelativeOriginIndex + neg, page_count );
		}
		// 次に移動するページ
		int next_page = (int)Mathf.Repeat( this.CurrentPage + neg, page_count );
		// MovePage starts the centering coroutine before this first yield, so IsAnimating already
		// blocks further shifts when ShiftPage returns; the yield then waits for the tween to end.
		yield return this.MovePage ( next_page );
		// オリジナルページの表示を調整
		this.ArrangementOrigin();
		// コールバックを実行
		if( _action != null ) _action();
	}

	// ＝＝＝ エディタ拡張用 ＝＝＝

	void Reset () {
		// Unity calls Reset when the component is added or reset in the editor, and these become
		// the starting values.
		m_CenteringTime = 0.2f;
		m_AutoScroll = false;
		m_AutoScrollPace = 4f;
	}
}
