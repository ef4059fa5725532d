/*
 * Shows a series of images fetched from a URL list as pages of a popup, one page at a time, turned
 * by horizontal flicks. Init stores the URLs and starts GetEventIllust, which loads every sprite
 * in order, shows page 0 and only then opens the popup. When opening finishes, OpenEnd converts
 * the optional flick area to screen coordinates and enables input. Update then passes each
 * accepted flick to ShiftPage, which moves the PagingGrid and calls SetPageImage to fill the grid
 * slot and show or hide the arrows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

//================================================================================
// イベントポップアップ[ルール]

public class PopupEventRule : PopupBase
{
	#region // SerializeField

	/// <summary> イメージ本体 </summary>
	[SerializeField]
	private Image m_Image = null;

	/// <summary> フリック有効範囲 </summary>
	[SerializeField]
	private RectTransform m_FlickPossibleRangeTrans = null;

	/// <summary> 左矢印 </summary>
	[SerializeField]
	private GameObject m_LeftArrow = null;

	/// <summary> 右矢印 </summary>
	[SerializeField]
	private GameObject m_RightArrow = null;

	#endregion

	#region // 初期化

	/// <summary> 開き終わってフリックを受け付けるかのフラグ </summary>
	private bool					m_IsOutsideFreeArea = false;

	/// <summary> フリック有効範囲左下 </summary>
	private Vector3					m_FreeAreaStartPos	= Vector3.zero;

	/// <summary> フリック有効範囲右上 </summary>
	private Vector3					m_FreeAreaEndPos	= Vector3.zero;

	/// <summary> ページング </summary>
	[SerializeField]
	private PagingGrid				m_PagingGrid		= null;

	#endregion

	#region //入力用

	private List<string>			m_URLList;             //管理用URLリスト

	private List<Sprite>			m_SpriteList;          //管理用画像リスト
	private List<ulong>				m_CacheCodeList;       //管理用キャッシュコードリスト

	private int						m_CurrentPageNum;      //現在のページ番号

	private ItemPool<Image>			m_LoadingImageObjects; //ページ毎の画像オブジェクトへの参照

	#endregion

	#region // ChangeFreeArea

	//--------------------
	// ポップアップが開き終わった時
	//--------------------
	public override void OpenEnd()
	{
		base.OpenEnd();

		//フリック可能なポップアップに対して
		//可能な範囲を指定する
		if( m_FlickPossibleRangeTrans != null )
		{
			//フリック有効範囲左下
			Vector3 areaStartPos = new Vector3( m_FlickPossibleRangeTrans.localPosition.x - m_FlickPossibleRangeTrans.sizeDelta.x / 2, m_FlickPossibleRangeTrans.localPosition.y - m_FlickPossibleRangeTrans.sizeDelta.y / 2, 0 );

			//フリック有効範囲右上
			Vector3 areaEndPos   = new Vector3( m_FlickPossibleRangeTrans.localPosition.x + m_FlickPossibleRangeTrans.sizeDelta.x / 2, m_FlickPossibleRangeTrans.localPosition.y + m_FlickPossibleRangeTrans.sizeDelta.y / 2, 0 );
			
			// The corners are turned into screen pixels through the main camera for
			// CheckFlickRange; for example, localPosition (0,0) with sizeDelta (400,300) gives
			// local corners (-200,-150) and (200,150) before conversion.
			m_FreeAreaStartPos = SingletonMonoBehaviour< CommonObjectSingleton >.Instance.m_MainCamera.WorldToScreenPoint( m_FlickPossibleRangeTrans.TransformPoint( areaStartPos ) );
			m_FreeAreaEndPos   = SingletonMonoBehaviour< CommonObjectSingleton >.Instance.m_MainCamera.WorldToScreenPoint( m_FlickPossibleRangeTrans.TransformPoint( areaEndPos ) );
		}

		// Set only here, so no flick is accepted until the popup has fully opened.
		m_IsOutsideFreeArea = true;
	}

	#endregion

	#region // Init

	public void Init( List< string > _url )
	{
		// A null list closes the popup at once without loading anything.
		if( _url == null ){ Close(); return; }

		m_URLList = _url;

		StartCoroutine( GetEventIllust() );
	}

	#endregion

	//--------------------
	// フリック処理
	//--------------------
	#region // Flick

	private void Update()
	{
		//フリックを受け付けない時は弾く
		if( IsFlickReceivable() == false )
		{
			return;
		}

		// A left flick advances to the next page and a right flick goes back.
		switch( InputManager.GetFlickDir( 0 ) )
		{
			case SwipeInput.Direction.Left:
				ShiftPage( 1 );
				break;
			case SwipeInput.Direction.Right:
				ShiftPage( -1 );
				break;
		}
	}

	#endregion

	//--------------------
	// フリック可能な時
	//--------------------
	#region// IsFlickReceivable

	/// <summary> フリックを受け付けるかどうか </summary>
	private bool IsFlickReceivable()
	{
		bool isFlickReceivable = true;

		//入力ができているか確認する
		if( SingletonMonoBehaviour< InputManager >.IsInitialized == false )
		{
			return false;
		}

		//フリック有効範囲がある場合
		if( m_FlickPossibleRangeTrans != null )
		{
			// The last term compares the flag with true. Flicks need no other popup stacked above
			// this one and no flick or finger already in progress on the screen.
			return InputManager.CheckFlickRange( 0, m_FreeAreaStartPos, m_FreeAreaEndPos ) == true
				&& ScreenManager.isFlicked == false 
				&& ScreenManager.isFinger == false
				&& PopupManager.OpenPopupCount <= 1
				&& m_IsOutsideFreeArea == isFlickReceivable;
		}
		else
		{
			return InputManager.IsFlick( 0 ) == true
				&& ScreenManager.isFlicked == false 
				&& ScreenManager.isFinger == false
				&& PopupManager.OpenPopupCount <= 1
				&& m_IsOutsideFreeArea == isFlickReceivable;
		}
	}
#endregion

	//--------------------
	// ページ送り
	//--------------------
	#region // ShiftPage

	/// <summary> ページを送る </summary>
	public void ShiftPage( int _dir )
	{
		// With 3 URLs, page 0 with -1 gives -1 and is rejected, and page 2 with +1 gives 3 and is
		// rejected.
		int nextPageNum = m_CurrentPageNum + _dir;

		//範囲外のページには送らない
		if( nextPageNum < 0 || nextPageNum >= m_URLList.Count )
		{
			return;
		}

		//ページング中か
		if( m_PagingGrid.isMoving == true )
		{
			// The index is left unchanged while the grid animates, so a flick during the animation
			// cannot skip a page.
			return;
		}

		//SEの再生
		SoundManager.PlaySE( 4u, false );

		//現在のページ番号の更新
		m_CurrentPageNum = nextPageNum;

		// The grid shifts first because SetPageImage writes into the slot at the new
		// currentGridNum.
		m_PagingGrid.ShiftPage( _dir );
		SetPageImage();
	}

	#endregion

	#region // SetPageImage

	/// <summary> 現在のページの画像を設定する </summary>
	private void SetPageImage()
	{
		//現在のページのイベントイラスト画像を設定する
		m_LoadingImageObjects[ m_PagingGrid.currentGridNum ].sprite		= m_SpriteList[ m_CurrentPageNum ];
		m_LoadingImageObjects[ m_PagingGrid.currentGridNum ].enabled	= true;

		//左右矢印の表示判定
		m_LeftArrow.SetActive( m_CurrentPageNum > 0 );
		// With a single URL, both arrows are hidden.
		m_RightArrow.SetActive( m_CurrentPageNum < m_URLList.Count-1 );
	}

	#endregion

	//--------------------
	// 画像取得
	//--------------------
	#region // GetEventIllust

	private IEnumerator GetEventIllust()
	{
		m_SpriteList	= new List<Sprite>();		//取得したスプライトを格納する
		m_CacheCodeList = new List<ulong>();		//取得したキャッシュコードを格納する

		// Two pooled Image objects under the grid are reused as page slots and indexed by
		// currentGridNum.
		m_LoadingImageObjects = new ItemPool<Image>( m_Image, 2, m_PagingGrid.transform, false );

		//ページング要素指定
		m_PagingGrid.SetPage( 0 );
		
		//画像配列すべてにリクエストを飛ばす
		for( int i = 0; i < m_URLList.Count; i++ )
		{
			// Each load is awaited before the next starts, so sprites and cache codes are appended
			// in URL order.
			yield return StartCoroutine( SpriteLoader.GetUserImage( m_URLList[i], ( _cacheCode, _item, _sprite ) => { m_SpriteList.Add( _sprite ); m_CacheCodeList.Add( _cacheCode ); } ) );
		}

		//現在のイベントページを設定
		m_CurrentPageNum = 0;

		SetPageImage();
		
		// The popup opens only after every load has finished, with Close passed as its callback.
		Open( string.Empty, Close );
	}

	#endregion
}
