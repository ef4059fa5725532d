using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// ページャー、ページ遷移用オブジェクト一覧用ベース
/// </summary>
public class PagingListBase<ItemType> : MonoBehaviour where ItemType : MonoBehaviour
{
	/// <summary>
	/// 現在表示している項目一覧
	/// </summary>
	private List<ItemType> m_DisplayItemList = new List<ItemType>();

	/// <summary>
	/// 現在表示している項目一覧
	/// </summary>
	protected List<ItemType> GetItemList() {return m_DisplayItemList;}

	/// <summary>
	/// 項目プレハブ
	/// </summary>
	[SerializeField,Header("--項目プレハブ")]
	private ItemType				m_Prefab;

	/// <summary>
	/// 表示項目配置用グリッド
	/// </summary>
	[SerializeField,Header("--グリッド")]
	private RectTransform[]			m_Grids;

	/// <summary>
	/// 1ページの項目数
	/// </summary>
	[SerializeField,Header("--1ページの項目数")]
	private	int						m_PageItemNum;

	/// <summary>
	/// 現在のページ数
	/// </summary>
	[SerializeField,Header("--現在のページ数")]
	private	Text					m_PageNow;

	/// <summary>
	/// 最大ページ数
	/// </summary>
	[SerializeField,Header("--最大ページ数")]
	private	Text					m_PageMax;

	/// <summary>
	/// リストに遷移演出を入れる為の物
	/// </summary>
	[SerializeField,Header("--ページ操作用")]
	private PagingGrid				m_PagingGrid;

	/// <summary>
	/// 左矢印
	/// </summary>
	[SerializeField,Header("--左矢印")]
	private	GameObject				m_LeftArrow;

	/// <summary>
	/// 右矢印
	/// </summary>
	[SerializeField,Header("--右矢印")]
	private	GameObject				m_RightArrow;

	/// <summary>
	/// リスト項目数
	/// </summary>
	protected int GetItemCount() {return m_DisplayItemList.Count;}

	/// <summary>
	/// 指定した番号の項目を取得
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	protected ItemType GetItemAt(int index) {return m_DisplayItemList[index];}

	/// <summary>
	/// 現在のページ
	/// </summary>
	private int m_Page;

	/// <summary>
	/// 最大ページ数
	/// </summary>
	private int m_MaxPage;

	/// <summary>
	/// リスト項目の総数
	/// </summary>
	private int m_MaxCount;

	/// <summary>
	/// 項目を初期化した時に呼ばれる
	/// </summary>
	/// <returns></returns>
	protected virtual IEnumerator OnItemInit(int index, ItemType item, System.Action OnFinish)
	{
		yield break;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="num">項目の総数.</param>
	/// <returns></returns>
	protected YieldInstruction Initialize(int num)
	{
		m_Page = 0;
		m_MaxCount = num;
		// Ceiling division, so 10 items at 4 per page gives 3 pages; with num = 0 this gives 1, so
		// the clamp below only catches negative counts.
		m_MaxPage = ((num - 1) / m_PageItemNum) + 1;

		if (m_MaxPage < 1)
		{
			m_MaxPage = 1;
		}

		// 不足分生成する.
		m_PagingGrid.SetPage(0);
		CreateItem();

		// 中身を初期化する
		return StartCoroutine(InitCor(0));
	}

	/// <summary>
	/// ページ送りする.
	/// </summary>
	/// <param name="shift">ページ数.</param>
	public virtual void ShitPage(int shift)
	{
		// 移動可能かどうか
		shift = (int)Mathf.Sign(shift);
		if (m_Page + shift >= m_MaxPage || m_Page + shift < 0)
		{
			return;
		}

		SoundManager.PlaySE(SoundNameSE.PAGE_PREVIOUS, false);

		// Mathf.Repeat wraps into 0..m_MaxPage-1, but the bounds check above has already rejected
		// any move past either end, so here it never actually wraps.
		m_Page = (int)Mathf.Repeat(m_Page + shift, (float)m_MaxPage);

		// コンテンツを初期化する前に遷移演出をかける.音とか.
		ScreenManager.NoTouchEvent = true;
		// Fills the grid not currently shown ((CurrentPage + 1) % 2), so the visible page stays intact
		// until the transition animation starts after loading.
		StartCoroutine(InitCor((m_PagingGrid.CurrentPage + 1) % 2, () => { ShiftPageInternal(shift); }));
	}

	/// <summary>
	/// グリッドのページ遷移演出を行う
	/// </summary>
	/// <param name="shift">ページ数.</param>
	protected virtual void ShiftPageInternal(int shift)
	{
		// Touch input is only re-enabled from the grid's completion callback.
		m_PagingGrid.ShiftPage(shift, () => { ScreenManager.NoTouchEvent = false; });
	}

	/// <summary>
	/// 初期化コルーチン.
	/// </summary>
	/// <param name="AnimType">使用するグリッド番号.</param>
	/// <param name="callback">コールバック処理.</param>
	/// <returns>The cor.</returns>
	private IEnumerator InitCor(int AnimType, System.Action callback = null)
	{
		var startIndex = this.m_Page * this.m_PageItemNum;
		// Items are laid out as two banks of m_PageItemNum, one per grid; with 6 per page, grid 1
		// uses list indices 6..11.
		var itemIndex = AnimType * this.m_PageItemNum;
		System.Action OnLoad = null;
		int loadCount = this.m_PageItemNum;
		// Each OnItemInit override must call OnLoad exactly once, or the WaitWhile below never
		// finishes and touch input stays blocked.
		OnLoad = () =>
		{
			loadCount--;
		};

		for (int i = 0; i < this.m_PageItemNum; i++)
		{
			// startIndex + i can run past m_MaxCount on the last page; overrides receive such
			// indices and must handle them, for example by hiding the item.
			StartCoroutine(OnItemInit(startIndex + i, m_DisplayItemList[itemIndex + i], OnLoad));
		}

		// ページ系設定
		if (this.m_MaxCount > 0)
		{
			this.m_PageNow.text = (this.m_Page + 1).ToString();
			this.m_PageMax.text = this.m_MaxPage.ToString();
		}
		else
		{
			this.m_PageNow.text = 0.ToString();
			this.m_PageMax.text = 0.ToString();
		}

		// ロードが終わるまで待つ
		yield return new WaitWhile(() => 0 < loadCount);

		// Arrows are updated only after loading, and both are hidden when there are no items.
		this.m_LeftArrow.SetActive(m_MaxCount > 0 && this.m_Page > 0);
		this.m_RightArrow.SetActive(m_MaxCount > 0 && this.m_Page < m_MaxPage - 1);
		
		if (callback != null)
		{
			callback();
		}
	}

	private void CreateItem()
	{
		if (m_DisplayItemList.Count > 0)
		{
			for (int i = 0; i < m_DisplayItemList.Count; i++)
				Destroy(m_DisplayItemList[i].gameObject);
			m_DisplayItemList.Clear();
		}

		// Two pages' worth of items: the first m_PageItemNum go into m_Grids[0], the rest into
		// m_Grids[1], so at least two grids are required.
		for (int i = 0; i < m_PageItemNum * 2; i++)
		{
			var item = Instantiate<ItemType>(m_Prefab);
			int Count = i / (m_PageItemNum);

			item.transform.SetParent(m_Grids[Count], false);
			item.transform.localScale = Vector3.one;
			item.gameObject.SetActive(false);
			m_DisplayItemList.Add(item);
		}
	}
}
