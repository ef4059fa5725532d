/*
 * Builds a scrolling list that pools a fixed number of copies of a template item and moves them as
 * the content scrolls, so only m_MaxDispCount objects exist for any data count. Init (or its
 * aliases Initialize and SetItem) resets state through ResetListStateB, sizes the content with
 * ResizeContentJ, clones the template and lays the copies out along one axis, then turns recycling
 * on. Each frame Update compares ScrollPosition with ContentOffset and moves an item from one end
 * of ItemRects to the other. It hands the item's new data index to the callback through
 * UpdateItemVisibilityQ. MoveItem and AddList later shift the scroll position or grow the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemListCreator : MonoBehaviour
{
    public enum ListDirection
    {
        Vertical,
        Horizontal,
    };
    /// <summary>
    /// Picks the axis for layout, sizing and scrolling; ResetListStateB also enables ScrollRect
    /// scrolling on this axis alone.
    /// </summary>
    public ListDirection m_Direction = ListDirection.Vertical;
    // スクロールのコンテンツ
    [SerializeField]
    protected RectTransform m_ContentRect;
    // スクロールRect
    [SerializeField]
    protected ScrollRect m_ScrollRect;
    // 先読みしておくピクセル数
    [SerializeField]
    protected float m_ThresHold = 0.0f;
    // 表示数
    [SerializeField]
    protected int m_MaxDispCount = 16;
    // アイテを生成する間隔
    [SerializeField]
    protected float m_Padding = 0.0f;
    // コンテンツ終端の空白
    [SerializeField]
    protected float m_Bottom = 0.0f;
    
    /// <summary>
    /// The item cloned by Init; ItemSize reads its size along the list axis.
    /// </summary>
    protected RectTransform ItemTemplate;
    /// <summary>
    /// Pooled copies in on-screen order: the first node shows data index FirstItemIndex and each
    /// later node shows the next index.
    /// </summary>
    protected LinkedList<RectTransform> ItemRects = new LinkedList<RectTransform>();
    /// <summary>
    /// Starts at -1; ItemSize may overwrite it from the template, and neither ResetListStateB nor
    /// Init sets it back.
    /// </summary>
    protected float CachedItemSize = -1f;

    /// <summary>
    /// Set from Init's isCopyVisible; when false, UpdateItemVisibilityQ leaves out-of-range items
    /// active and still passes their index to the callback.
    /// </summary>
    bool CopyItem_bEnabled = true;

    /// <summary>
    /// Scroll position of the last recycle, moved one step (ItemSize + m_Padding) per recycled
    /// item; Update compares it with ScrollPosition.
    /// </summary>
    protected float ContentOffset;
    protected int FirstItemIndex;

    private System.Action<int, GameObject> m_OnCreatedItems;
    /// <summary>
    /// False until Init has filled ItemRects; before that, Update would read First on an empty
    /// list.
    /// </summary>
    protected bool IsRecycling = false;
    protected int TotalItemCount;


    public void StopMovement()
    {
        m_ScrollRect.StopMovement();
    }

    /// <summary>
    /// Old children are destroyed and the scroll reset before the new template and callback are
    /// stored. Horizontal lists go to normalized 0 (left) and vertical lists to 1 (top), where item
    /// 0 sits.
    /// </summary>
    protected void ResetListStateB(int a_DataCount, RectTransform a_CopyItem, System.Action<int, GameObject> a_onCreated)
    {
        ContentOffset = 0;
        FirstItemIndex = 0;
        IsRecycling = false;

        ListClear();

        if (m_Direction == ListDirection.Horizontal)
            m_ScrollRect.horizontalNormalizedPosition = 0f;
        else
            m_ScrollRect.verticalNormalizedPosition = 1f;

        ItemRects.Clear();
        ItemRects = new LinkedList<RectTransform>();

        TotalItemCount = a_DataCount;
        ItemTemplate = a_CopyItem;

        m_OnCreatedItems = a_onCreated;
        m_ScrollRect.horizontal = (m_Direction == ListDirection.Horizontal);
        m_ScrollRect.vertical = (m_Direction == ListDirection.Vertical);
        m_ScrollRect.content = m_ContentRect;
    }


    public virtual void ListClear()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every child is reached.
        if (m_ScrollRect.content.childCount > 0)
        {
            for (var index = 0; index < m_ScrollRect.content.childCount; index++)
            {
                Destroy(m_ScrollRect.content.GetChild(index).gameObject);
            }
        }
    }

    public List<GameObject> GetContents()
    {
        var contents = new List<GameObject>();
        if (m_ScrollRect.content.childCount > 0)
        {
            for (var index = 0; index < m_ScrollRect.content.childCount; index++)
            {
                contents.Add(m_ScrollRect.content.GetChild(index).gameObject);
            }
        }

        return contents;
    }
    public UtilScrollRectEx GetScrollRectEx()
    {
        return m_ScrollRect.GetComponent<UtilScrollRectEx>();
    }

    public ScrollRect GetScrollRect() { return m_ScrollRect; }
    // The scroll rect and the list calls under the names the callers use.
    public ScrollRect GetListScrollRect() { return m_ScrollRect; }
    public ScrollRect GetCardScrollRect() { return m_ScrollRect; }
    public ScrollRect GetMainScrollRect() { return m_ScrollRect; }
    public ScrollRect GetTopScrollRect() { return m_ScrollRect; }
    public ScrollRect GetEventScrollRect() { return m_ScrollRect; }
    public ScrollRect GetShipScrollRect() { return m_ScrollRect; }
    public ScrollRect GetSkinScrollRect() { return m_ScrollRect; }
    public ScrollRect BGDOHJAELOC() { return m_ScrollRect; }
    public ScrollRect CNFJBAGPJMD() { return m_ScrollRect; }
    public void Initialize(int a_DataCount, RectTransform CopyItem_rect, System.Action<int, GameObject> a_OnCreated, System.Action OnInit = null, bool isCopyVisible = true) { Init(a_DataCount, CopyItem_rect, a_OnCreated, OnInit, isCopyVisible); }
    public void SetItem(int a_DataCount, RectTransform CopyItem_rect, System.Action<int, GameObject> a_OnCreated, System.Action OnInit = null, bool isCopyVisible = true) { Init(a_DataCount, CopyItem_rect, a_OnCreated, OnInit, isCopyVisible); }
    public void RemoveItem(int index) { MoveItem(index); }
    public void DeleteItem(int index) { MoveItem(index); }

    public virtual void MoveItem(int index)
    {
        // Scrolls forward by index steps from the current position, not to an absolute row: with
        // step 110, current vertical y 50 and index 3, the target is 380.
        var position = m_Direction == ListDirection.Horizontal ? -m_ContentRect.anchoredPosition.x + ((this.ItemSize + m_Padding) * index) : m_ContentRect.anchoredPosition.y + ((this.ItemSize + m_Padding) * index);
        // set Range
        var max = m_Direction == ListDirection.Horizontal ? m_ContentRect.rect.width - m_ScrollRect.GetComponent<RectTransform>().rect.width : m_ContentRect.rect.height - m_ScrollRect.GetComponent<RectTransform>().rect.height;
        // Clamped to the scrollable range, content length minus viewport length; 590 - 400 gives
        // 190, so the 380 above becomes 190. There is no lower clamp.
        if (max < position)
        {
            position = max;
        }

        m_ContentRect.anchoredPosition = m_Direction == ListDirection.Horizontal ? new Vector2(-position, m_ContentRect.anchoredPosition.y) : new Vector2(m_ContentRect.anchoredPosition.x, position);
    }

    public float ScrollPosition
    {
        get
        {
            // Decreases as the user scrolls toward later items on either axis, since vertical
            // content moves up (y grows) and horizontal content moves left (x shrinks).
            return m_Direction == ListDirection.Horizontal ? m_ContentRect.anchoredPosition.x : -m_ContentRect.anchoredPosition.y;
        }
    }

    public float ItemSize
    {
        get
        {
            if (ItemTemplate != null && NumberFormatter.IFNNKIHHOFB(CachedItemSize, -1f, 0.001f))
            {
                CachedItemSize = m_Direction == ListDirection.Horizontal ? ItemTemplate.sizeDelta.x : ItemTemplate.sizeDelta.y;
            }
            return CachedItemSize;
        }
    }

    protected virtual void ResizeContentJ()
    {
        var size = m_ContentRect.sizeDelta;
        // N items, N-1 gaps, a leading m_ThresHold and a trailing m_Bottom: size 100, padding 10,
        // 5 items, threshold 20 and bottom 30 give 550 + 20 + 30 - 10 = 590.
        if (m_Direction == ListDirection.Horizontal)
            size.x = (this.ItemSize + m_Padding) * TotalItemCount + m_ThresHold + m_Bottom - m_Padding;
        else
            size.y = (this.ItemSize + m_Padding) * TotalItemCount + m_ThresHold + m_Bottom - m_Padding;

        m_ContentRect.sizeDelta = size;
    }

    protected virtual void Update()
    {
        if (!IsRecycling) return;
        // Forward recycling waits until the view is more than two steps past ContentOffset: with
        // step 110, ScrollPosition -250 and ContentOffset 0, -250 < -220, so the first item moves
        // to index FirstItemIndex + m_MaxDispCount (16 when these start at 0 and 16).
        // ContentOffset becomes -110, and the loop stops at -140.
        while ((this.ScrollPosition - ContentOffset) < -(this.ItemSize + m_Padding) * 2)
        {
            ContentOffset -= (this.ItemSize + m_Padding);
            var first = ItemRects.First.Value;
            ItemRects.RemoveFirst();
            ItemRects.AddLast(first);
            var position = (this.ItemSize + m_Padding) * m_MaxDispCount + (this.ItemSize + m_Padding) * FirstItemIndex;
            first.anchoredPosition = m_Direction == ListDirection.Horizontal ? new Vector2(position + m_ThresHold, 0) : new Vector2(0, -position - m_ThresHold);
            UpdateItemVisibilityQ(FirstItemIndex + m_MaxDispCount, first.gameObject);
            FirstItemIndex += 1;
        }

        // Backward recycling fires as soon as the view passes ContentOffset: scrolling back to
        // -100 gives -100 - (-110) = 10 > 0, so the last item returns to index 0 and ContentOffset
        // to 0. Both loops repeat when a fast scroll crosses several steps in one frame.
        while ((this.ScrollPosition - ContentOffset) > 0)
        {
            ContentOffset += (this.ItemSize + m_Padding);
            var last = ItemRects.Last.Value;
            ItemRects.RemoveLast();
            ItemRects.AddFirst(last);
            FirstItemIndex -= 1;
            var position = (this.ItemSize + m_Padding) * FirstItemIndex;
            last.anchoredPosition = m_Direction == ListDirection.Horizontal ? new Vector2(position + m_ThresHold, 0) : new Vector2(0, -position - m_ThresHold);
            UpdateItemVisibilityQ(FirstItemIndex, last.gameObject);
        }
    }

    protected virtual void UpdateItemVisibilityQ(int index, GameObject go)
    {
        // Indices outside 0..TotalItemCount-1 occur at the ends of the pool, for example when
        // there are fewer data rows than m_MaxDispCount.
        if (index < 0 || index >= TotalItemCount)
        {
            if (CopyItem_bEnabled)
            {
                go.SetActive(false);
                return;
            }
        }

        go.SetActive(true);

        if (m_OnCreatedItems != null)
        {
            m_OnCreatedItems(index, go);
        }
    }

    public virtual void AddList(int nGap, bool isScrollTo = false)
    {
        // Only the list's own axis grows, by the added rows; the cross size is kept.
        m_ContentRect.sizeDelta += m_Direction == ListDirection.Horizontal ? new Vector2((this.ItemSize + m_Padding) * nGap, 0) : new Vector2(0, (this.ItemSize + m_Padding) * nGap);
        // Only the count and content size change; pooled items hidden for indices that are now in
        // range are not refreshed until Update recycles them.
        TotalItemCount += nGap;
        if (isScrollTo)
        {
            // Like MoveItem, scrolls forward by nGap steps from the current position, but without
            // clamping to the content end.
            var position = m_Direction == ListDirection.Horizontal ? -m_ContentRect.anchoredPosition.x + ((this.ItemSize + m_Padding) * nGap) : m_ContentRect.anchoredPosition.y + ((this.ItemSize + m_Padding) * nGap);
            m_ContentRect.anchoredPosition = m_Direction == ListDirection.Horizontal ? new Vector2(-position, m_ContentRect.anchoredPosition.y) : new Vector2(m_ContentRect.anchoredPosition.x, position);
        }
    }

    public virtual void Init(int a_DataCount, RectTransform CopyItem_rect, System.Action<int, GameObject> a_OnCreated, System.Action OnInit = null, bool isCopyVisible = true)
    {
        ResetListStateB(a_DataCount, CopyItem_rect, a_OnCreated);

        // Set before the items are created, because UpdateItemVisibilityQ reads it for each one.
        CopyItem_bEnabled = isCopyVisible;
        this.ResizeContentJ();
        for (var index = 0; index < m_MaxDispCount; index++)
        {
            var copy_item = Instantiate(ItemTemplate);
            CopyItem_rect.gameObject.SetActive(true);

            copy_item.SetParent(m_ContentRect.transform, false);
            copy_item.localScale = Vector3.one;

            if (index == 0)
            {
                // For item 0 both branches give m_ThresHold, since the padding term is multiplied
                // by zero.
                copy_item.anchoredPosition = m_Direction == ListDirection.Horizontal ? new Vector2(ItemSize * index + m_ThresHold, 0) : new Vector2(0, -ItemSize * index - m_ThresHold);
            }
            else
            {
                // Item i sits at (ItemSize + m_Padding) * i + m_ThresHold along the axis, downward
                // for vertical: size 100, padding 10 and threshold 20 put item 2 at y = -240.
                // Update uses the same formula when recycling.
                copy_item.anchoredPosition = m_Direction == ListDirection.Horizontal ? new Vector2((this.ItemSize + m_Padding) * index + m_ThresHold, 0) : new Vector2(0, (-this.ItemSize - m_Padding) * index - m_ThresHold);
            }

            ItemRects.AddLast(copy_item);
            // With 5 data rows and 16 pooled items, items 5 to 15 are hidden here when
            // isCopyVisible is true.
            UpdateItemVisibilityQ(index, copy_item.gameObject);
        }

        // The template is switched on while cloning and hidden afterwards, so only the copies
        // show.
        ItemTemplate.gameObject.SetActive(false);
        IsRecycling = true;

        if (null != OnInit)
            OnInit();
    }
}
