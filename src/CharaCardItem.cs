using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// A selling-screen card slot that forwards the player's pick to its owner.
/// </summary>
public class CharaCardItem : MonoBehaviour
{
	/// <summary>
	/// カード画像
	/// </summary>
	[Header("--カード画像")]
	[SerializeField] private Image m_CardImage;

	/// <summary>
	/// 空カードスプライト
	/// </summary>
	[Header("--空カードスプライト")]
	[SerializeField] private Sprite m_EmptySprite;

	/// <summary>
	/// フレーム
	/// </summary>
	[Header("--フレーム")]
	[SerializeField] private Image m_FrameImage;

	/// <summary>
	/// アルバムラベル
	/// </summary>
	[Header("--アルバムラベル")]
	[SerializeField] private Image m_AlbumLabel;

	/// <summary>
	/// ボタン
	/// </summary>
	[Header("--ボタン")]
	[SerializeField] private Button m_Button;

	/// <summary>
	/// 選択した時呼ばれる処理
	/// </summary>
	private Action<CharaCardItem> m_OnSelect = null;

	/// <summary>
	/// カードのＩＤ
	/// </summary>
	public uint mstCardID { get; private set; }

	/// <summary>
	/// アルバムか
	/// </summary>
	public bool isAlbum{ get { return m_AlbumLabel.enabled; } }

	/// <summary>
	/// 初期化が終わっか
	/// </summary>
	public bool isInitEnd{ get; private set; }

	/// <summary>
	/// 表示中か
	/// </summary>
	public bool isShowing{ get{ return m_CardImage.gameObject.activeInHierarchy;} }

	/// <summary>
	/// 開始時
	/// </summary>
	private void Start()
	{
		// Registered once in Start; Init only swaps the callback, so calling Init again adds no
		// extra listener.
		m_Button.onClick.AddListener( OnSelect );
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init( uint _mstCardID
	,Sprite _cardSprite
	,Sprite _frameSprite
	,Action<CharaCardItem> _onSelect )
	{
		mstCardID    = _mstCardID;
		m_OnSelect   = _onSelect;

		// 画像
		if( mstCardID == 0 || _cardSprite == null )
		{
			// ID 0 means an empty slot; a real ID with no sprite also shows the placeholder.
			m_CardImage.sprite = m_EmptySprite;
		}
		else
		{
			m_CardImage.sprite = _cardSprite;
		}

		// フレーム
		m_FrameImage.sprite = _frameSprite ?? m_FrameImage.sprite;

		// その他、表示非表示
		SetAlbumEnable( false );
		m_FrameImage.enabled = mstCardID != 0;
		// Disabling the Button component rather than setting interactable keeps an empty slot (ID
		// 0) from raising onClick, so m_OnSelect is never called for it.
		m_Button.enabled     = mstCardID != 0;

	}

	/// <summary>
	/// アルバムか
	/// </summary>
	public void SetAlbumEnable( bool enable )
	{
		m_AlbumLabel.enabled = enable;
	}

	/// <summary>
	/// 表示可能か
	/// </summary>
	public void SetDispEnable( bool enable )
	{
		// isShowing reads this same GameObject's activeInHierarchy, so it also goes false when a
		// parent is hidden.
		m_CardImage.gameObject.SetActive( enable );
	}

	/// <summary>
	/// 選択した時呼ばれる処理
	/// </summary>
	private void OnSelect()
	{
		if( m_OnSelect != null )
		{
			m_OnSelect( this );
		}		
	}
}
