/*
 * Snaps a horizontal ScrollRect to whole pages, where each page is one cell of the GridLayoutGroup
 * on the scroll content and the page offset is the cell width plus horizontal spacing. When a drag
 * ends, a coroutine waits for the scroll to slow down, picks the nearest page from the content's x
 * position and tweens the content there. SetPage and the Jump methods place the content instantly,
 * while MovePage and the ScrollTo methods tween it. Each of them stores the new index in
 * currentPage and raises PageChanged, and a new tween always stops the running one through
 * moveCoroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// スナップスクロール実装
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class PagingScroll : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    // アタッチした ScrollRect
    public ScrollRect ScrollView { get; private set; }
    public ScrollRect GetScrollView() {
        return ScrollView;
    }

    // アタッチした Content に設定されている GridLayoutGroup
    public GridLayoutGroup GridLayout { get; private set; }
    public GridLayoutGroup GetGridLayout() {
        return GridLayout;
    }

    /// <summary>
    /// Horizontal distance between neighbouring pages, set once in Awake; page n sits at content x
    /// = -n * CellStride.
    /// </summary>
    public float CellStride{
        get{
            return cellWidth;
        }
        private set{
            cellWidth = value;
        }}

    // セルの横幅
    private float cellWidth;

    public float GetCellStride() {
        return cellWidth;
    }

    public int CurrentPage{
        get{
            return currentPage;
        }
        private set{
            currentPage = value;
        }}

    // 現在のページ
    private int currentPage;

    public int GetCurrentPage() {
        return currentPage;
    }

    /// <summary>
    /// Compared with how far the content moved in one frame, in anchored-position units, not a
    /// per-second speed.
    /// </summary>
    [Header("--センタリングを開始するスクロール速度")]
    [SerializeField] private float startCenteringSpeed = 8f;

    /// <summary>
    /// Duration passed to TweenRunner.Move for every page tween.
    /// </summary>
    [Header("--センタリングにかかる時間")]
    [SerializeField] private float centeringTime = 0.2f;

    // 移動処理
    private Coroutine moveCoroutine;

    // センタリング
    private Coroutine centeringCoroutine;

    // コンテントのトランスフォーム取得
    private RectTransform Content {
        get {
            return ScrollView.content;
        }
    }

    // コンテントの子要素数
    public int PageCount{
        get{
            return GridLayout.transform.childCount;
        }
    }

    // コンテントの子要素数
    public int GetChildCount(){
        return GetGridLayout().transform.childCount;
    }

    // ページが切り替わった時に呼ばれるイベント
    public event System.Action PageChanged;

    /// <summary>
    /// The page methods depend on ScrollView, GridLayout and CellStride being set here.
    /// </summary>
    private void Awake()
    {
        ScrollView = GetComponent<ScrollRect>();

        // コンテントの GridLayoutGroup から各要素のセルサイズ＋余白を取得しておく
        GridLayout = Content.GetComponent<GridLayoutGroup>();

        if (GridLayout != null)
        {
            // Example: cells 300 wide with 20 spacing give a stride of 320. Without a
            // GridLayoutGroup the stride stays 0 after the error is logged.
            CellStride = GridLayout.cellSize.x + GridLayout.spacing.x;
        }
        else
        {
            Debug.LogError("not found GridLayoutGroup");
        }

        // Places the content at page 0 without a tween and raises PageChanged for the starting
        // state.
        SetPage(0);
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset, replacing the
    /// serialized inspector values with these.
    /// </summary>
    private void Reset()
    {
        startCenteringSpeed = 0.8f;
        centeringTime = 0.2f;
    }

    // ドラック開始時
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Stops the settle pass started by the previous drag end so it does not pull the content
        // while the user drags.
        if (centeringCoroutine != null)
        {
            StopCoroutine(centeringCoroutine);
        }
    }

    // ドラック終了時
    public void OnEndDrag(PointerEventData eventData)
    {
        // Each drag end starts a new settle pass; BeginSettle and RestartSettle start the same
        // coroutine.
        centeringCoroutine = StartCoroutine(CenteringCoroutine());
    }

    // センタリング開始
    public void BeginSettle(PointerEventData eventData)
    {
        centeringCoroutine = StartCoroutine(CenteringCoroutine());
    }

    // センタリング開始
    public void RestartSettle(PointerEventData eventData)
    {
        centeringCoroutine = StartCoroutine(CenteringCoroutine());
    }

    // ページ移動
    public YieldInstruction MovePage(int page)
    {
        // Limits the index to 0..PageCount-1, so -1 becomes 0 and 9 with five pages becomes 4.
        page = Mathf.Clamp(page, 0, PageCount - 1);
        var coroutine = ChangePageCoroutine(page);

        // The tween has already started inside ChangePageCoroutine, so currentPage and PageChanged
        // report the target page while the content is still moving.
        currentPage = page;

        if (PageChanged != null)
        {
            PageChanged();
        }

        // Callers can yield the returned Coroutine to wait until the tween ends.
        return coroutine;
    }

    // ページ移動
    public void SetPage(int page)
    {
        page = Mathf.Clamp(page, 0, PageCount - 1);

        // Only x changes; y is kept.
        Content.anchoredPosition = CalcMovePosition(page);
        currentPage = page;

        if (PageChanged != null)
        {
            PageChanged();
        }
    }

    // ページ移動
    public void JumpToPage(int page)
    {
        page = Mathf.Clamp(page, 0, PageCount);

        Content.anchoredPosition = CalcMovePosition(page);
        currentPage = page;

        if (PageChanged != null)
        {
            PageChanged();
        }
    }

    // ページ移動
    public void JumpToPageOneBased(int page)
    {
        // One-based input: 1 maps to index 0, 0 or less also gives index 0, and with five pages 7
        // is clamped to 5 and becomes index 4.
        page = Mathf.Clamp(page, 1, GetChildCount()) - 1;

        Content.anchoredPosition = CalcMovePosition(page);
        currentPage = page;

        if (PageChanged != null)
        {
            PageChanged();
        }
    }

    // ページ移動(コルーチン版)
    public YieldInstruction ScrollToPageOut(int page)
    {
        page = Mathf.Clamp(page, 0, GetChildCount() - 1);
        var coroutine = ChangePageCoroutine(page);

        currentPage = page;

        if (PageChanged != null)
        {
            PageChanged();
        }

        return coroutine;
    }

    // ページ移動(コルーチン版)
    public YieldInstruction ScrollToPageIn(int page)
    {
        // Same one-based mapping as JumpToPageOneBased, but the tween uses the InQuad easing type
        // instead of OutQuad.
        page = Mathf.Clamp(page, 1, GetChildCount()) - 1;
        var coroutine = ChangePageCoroutineEaseIn(page);

        currentPage = page;

        if (PageChanged != null)
        {
            PageChanged();
        }

        return coroutine;
    }

    // ページ移動(コルーチン版)
    public YieldInstruction ScrollToPageClamped(int page)
    {
        page = Mathf.Clamp(page, 0, PageCount);
        var coroutine = ChangePageCoroutine(page);

        currentPage = page;

        if (PageChanged != null)
        {
            PageChanged();
        }

        return coroutine;
    }

    // 横スクロール中のみセンタリング
    private IEnumerator CenteringCoroutine()
    {
        var prevPos = Vector2.zero;

        // スクロール速度が落ちるまで続ける
        while (true)
        {
            // Sampled each frame so the comparison after the yield measures one frame of movement.
            prevPos = Content.anchoredPosition;

            yield return null;

            // 横移動速度が一定の速度を下回ったらセンタリング開始
            if (Vector2.Distance(prevPos, Content.anchoredPosition) < startCenteringSpeed)
            {
                // Stopping the ScrollRect's inertia keeps it from pushing the content while the
                // snap tween runs.
                ScrollView.StopMovement();

                // 現在左から何ページ目かを計算
                var selectPage = (int)((Content.anchoredPosition.x - cellWidth / 2f) / cellWidth);

                // Nearest page from x: with a stride of 100, x = -230 gives (-230 - 50) / 100 =
                // -2.8, truncated to -2, so page 2; x = -250 gives -3, so page 3. The sign is
                // flipped because later pages sit at negative x, and the yield waits for the tween
                // to end.
                yield return MovePage(-selectPage);
                break;
            }
        }

        // One more frame passes, then StopMovement clears any velocity the ScrollRect built up
        // during the tween.
        yield return null;

        ScrollView.StopMovement();
    }

    // ページ移動コルーチン
    private Coroutine ChangePageCoroutine(int page){
        // 移動中なら強制終了
        if (moveCoroutine != null)
        {
            // Two running tweens would both write anchoredPosition each frame and fight each
            // other.
            StopCoroutine(moveCoroutine);
        }

        var startPos = Content.anchoredPosition;
        // 目的地の位置を求める
        var endPos = CalcMovePosition(page);

        // startPos and endPos are captured now, so the tween runs from where the content is at
        // this call; Vector2.Lerp clamps the callback value to 0..1.
        moveCoroutine = StartCoroutine(TweenRunner.Move(centeringTime, TweenRunner.EasingType.OutQuad, (float time) =>
        {
            // 線形補完
            Content.anchoredPosition = Vector2.Lerp(startPos, endPos, time);
        }, null));

        return moveCoroutine;
    }

    // ページ移動コルーチン(加速)
    private Coroutine ChangePageCoroutineEaseIn(int page){
        // 移動中なら強制終了
        if (moveCoroutine != null)
        {
            StopCoroutine(moveCoroutine);
        }

        var startPos = Content.anchoredPosition;
        // 目的地の位置を求める
        var endPos = CalcMovePosition(page);

        moveCoroutine = StartCoroutine(TweenRunner.Move(centeringTime, TweenRunner.EasingType.InQuad, (float time) =>
        {
            // 線形補完
            Content.anchoredPosition = Vector2.Lerp(startPos, endPos, time);
        }, null));

        return moveCoroutine;
    }

    // 移動位置を計算
    private Vector2 CalcMovePosition(int page){
        // Negative because the content moves left to bring later pages into view: page 3 with a
        // stride of 100 gives x = -300.
        float toX = -page * CellStride;

        return new Vector2(toX, Content.anchoredPosition.y);
    }
}
