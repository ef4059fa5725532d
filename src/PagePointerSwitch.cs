/*
 * Shows one indicator image per page of a PagingGrid, with the ON sprite on the current page and
 * OFF on the rest. Start subscribes to the grid's page-changed event and builds the indicators
 * once, and each page change then moves the ON sprite from the previous index to the current one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// リスト表示のページ送りにして画像制御する
/// </summary>
[RequireComponent(typeof(GridLayoutGroup))]
public class PagePointerSwitch : MonoBehaviour
{
	#region SerializeField

	[Header("--PagingGridコンポーネント")]
	public PagingGrid m_PagingGrid;

	[Header("--ONの時のSprite")]
	public Sprite m_ONSprite;
	[Header("--OFFの時のSprite")]
	public Sprite m_OFFSprite;
	#endregion

	#region Private Parameters

	/// <summary>
	/// 直前のIndex
	/// </summary>
	private int	m_PrevIndex;
	/// <summary>
	/// 初期化済みか
	/// </summary>
	private bool m_Init;

	/// <summary>
	/// 各画像
	/// </summary>
	private Image[] m_Pointers;

	#endregion

	#region Public Property

	public PagingGrid pagingGrid
	{
		get{ return m_PagingGrid; }
	}
	#endregion

	#region MonoBehaviour function

	void Start()
	{
		//CurrentPageイベントの登録
		pagingGrid.OnPageChanged += OnUpdatePage;

		// Init may already have been called from outside, and the flag keeps the indicators from
		// being built twice.
		if (!m_Init)
		{
			Init ();
		}
	}

	void OnDestroy()
	{
		pagingGrid.OnPageChanged -= OnUpdatePage;
	}

	#endregion

	#region Event function

	/// <summary>
	/// CurrentPageが変更されていたら座標を更新し、インデックスを入れ替える処理
	/// </summary>
	private void OnUpdatePage()
	{
		// There is nothing to switch when the grid has no pages and there are no child images.
		if (m_Pointers.Length == 0)
		{
			return;
		}

		//前のページのポインタを非選択に
		m_Pointers [m_PrevIndex].sprite = m_OFFSprite;
		//現在のページのポインタを選択
		m_Pointers [pagingGrid.CurrentPage].sprite = m_ONSprite;

		//index更新
		m_PrevIndex = pagingGrid.CurrentPage;
	}
	#endregion

	#region public function

	/// <summary>
	/// シーン開始時の初期化
	/// </summary>
	public void Init()
	{
		m_PrevIndex = pagingGrid.CurrentPage;
		// A CurrentPage of -1 is treated as page 0, so the first page change turns index 0 OFF.
		if(m_PrevIndex == -1){
			m_PrevIndex = 0;
		}
		//アイテムの数
		int itemNum = pagingGrid.PageCount;
		//シーンにあらかじめ作っておくポインタオブジェクトの数
		//Prefabでは余剰オブジェクトは置いてはいけない
		Image[] pointers = GetComponentsInChildren<Image>(true);

		//最大数をポインターの数とするか指定数よりも多い場合は最大数になります
		m_Pointers = new Image[Mathf.Max(pointers.Length,itemNum)];

		for (int i = 0; i < m_Pointers.Length; i++)
		{
			Image p = null;
			// Existing children are reused first: with 3 child images and 5 pages, indices 3 and 4
			// get new Images under this transform.
			if (i >= pointers.Length)
			{
				p = new GameObject().AddComponent<Image>();
				p.transform.SetParent(transform,false);
				p.transform.localScale = Vector3.one;
			}else{
				p = pointers[i];
			}
			p.sprite = i == pagingGrid.CurrentPage ? m_ONSprite : m_OFFSprite;
			// Child images beyond PageCount stay hidden: 5 children and 3 pages leave indices 3
			// and 4 inactive.
			p.gameObject.SetActive(i < itemNum);

			m_Pointers[i] = p;
		}

		m_Init = true;

	}

	#endregion

}
