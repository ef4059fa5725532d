/*
 * Shows one card. Init starts InitCoroutine, which looks up the card's master record, loads the
 * card picture and name sprite asynchronously, then builds the frame, stars, type, evolution,
 * crest and curve sprites from the frame atlas by formatting names from rarity and element. Rarity
 * 2 is the S card layout: it gets its own name image and type icon and has no frame or crest.
 * Every key SpriteLoader returns is collected so OnDestroy can release it. Tap and long-press
 * callbacks are stored separately, and every Init disables the button until SetClickCallback or
 * ButtonComponentSet(true) turns it back on.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// カード情報
/// </summary>
public class CardInfo : MonoBehaviour
{
	[SerializeField] private Image m_CardImg;			//! カード画像
	[SerializeField] private Image m_FrameImg;			//! フレーム
	[SerializeField] private Image m_TypeColorIcon;		//! タイプカラー
	[SerializeField] private Image m_EvolvedTypeColorIcon;//! 進化タイプカラー
	[SerializeField] private Image m_FamilyCrestIcon;	//! 家紋
	[SerializeField] private Image m_CardNameImg;		//! カード名
	[SerializeField] private Image m_SCardNameImg;		//! Sカード名
	[SerializeField] private Image m_CardCurve;			//! 湾曲演出
	[SerializeField] private Image[] m_RareIcons;		//! レアアイコン
	[SerializeField] private UnityUIAtlas m_CardFrameAtlas; //! カードフレーム
	[SerializeField] private GameObject m_DecorationObj; //! アルバム浮かし
	[SerializeField] private UtilObjectMove m_UtilObjeveMove;	//! 移動
	[SerializeField] private Image m_AlbumLabel;		//! アルバム
	[SerializeField] private Image m_BlackOutImage;		//! 黒背景

	private Sprite m_CardResource = null;				//! カード画像
	private Sprite m_CardNameResource = null;			//! カード名
	private Sprite m_FamilyCrestResource = null;		//! 家紋
	/// <summary>
	/// Keys from every load callback, whether or not a sprite came back; ResourceRelease passes
	/// each one to SpriteLoader.ReleaseAsset.
	/// </summary>
	private List<ulong> m_CardInfoResourceKey = new List<ulong>();		//! カードリソースの使用しているキー一覧

	private Action<CardInfo> m_OnClickCallback;		//! タップのコールバック
	private Action<uint,uint> m_OnLongClickCallback;//! 長押しのコールバック
	/// <summary>
	/// Written by both CardDetailSetCallback and InitCoroutine, so whichever ran last decides the
	/// id that OnLongClick reports.
	/// </summary>
	private uint m_CardId;	//!カードIDを入れる
	private uint m_CardUserId;	//! カードユーザーIDを入れる

	private const string CARD_FRAME_BASE_NAME = "cdf_frame_{0}";				//! カード簡易フレーム名規則
	private const string CARD_CURVE_FRAME_BASE_NAME = "cdf_curve_{0}";			//! カード湾曲フレーム名規則
	private const string CARD_CREST_ICON_BASE_NAME = "cdf_icon_corest_{0}_{1}";	//! 家紋名規則。色と家紋タイプはこのイメージに合わせる
	private const string CARD_STAR_ICON_BASE_NAME = "cdf_icon_star_{0}";		//! レアアイコン名規則
	private const string CARD_TYPE_ICON_BASE_NAME = "cdf_icon_type_{0}";		//! タイプ名規則
	private const string CARD_TYPE_S_ICON_BASE_NAME = "cdf_icon_type_s_{0}";	//! Sカードのタイプ名規則
	private const string CARD_EVOLUTION_TYPE_ICON_BASE_NAME = "cdf_icon_type_{0}_evolution"; //! 進化タイプ名規則

	/// <summary>
	/// Rarity is padded to two digits and chara id to five, e.g. rarity 3 and chara 42 give
	/// ca_name_0300042.
	/// </summary>
	private const string CARD_NAME_RESOURCE_NAME = "ca_name_{0:D2}{1:D5}";	//! カード名リソース取得名規則

	/// <summary>
	/// Rarity 4 and above take the gold star sprite, lower rarities the silver one.
	/// </summary>
	private const string RARE_COLOR_GOLD = "gold";				//! アイコン取得時のレア表記（金）。プロジェクトによって変わる
	private const string RARE_COLOR_SILVER = "silver";			//! アイコン取得時のレア表記（銀）。プロジェクトによって変わる
	private const string CARD_CREST_RARE_NAME = "r";			//! 家紋のレアリティベース名
	/// <summary>
	/// Pads the crest union id to three digits, e.g. 7 becomes 007.
	/// </summary>
	private const string THREE_DIGIT_FORMAT = "000";			//! カードIDの[000000]の部分

	/// <summary>
	/// 読み込み完了しているか。
	/// ゲッターあとつけです。
	/// </summary>
	public bool isInitialized { get; private set; }

	/// <summary>
	/// カードIDを返す
	/// </summary>
	public uint cardId {
		get {
			return m_CardId;
		}
	}
	/// <summary>
	/// カード移動取得
	/// </summary>
	public UtilObjectMove GetUtilObjectMove {
		get {
			return m_UtilObjeveMove;
		}
	}
	/// <summary>
	/// カード切り替え中に再度切り替えNGになるようにボタンコンポーネント取得用
	/// </summary>
	private Button m_Button;
	public Button ButtonComponent {
		get {
			// GetComponent runs on first access only; later calls reuse the cached result.
			if (m_Button == null)
				m_Button = GetComponent<Button>();
			return m_Button;
		}
	}
	/// <summary>
	/// 長押し処理取得用
	/// </summary>
	private UtilLongPress m_UtilLongPress;
	public UtilLongPress UtilLongPressComponent {
		get {
			if (m_UtilLongPress == null)
				m_UtilLongPress = GetComponent<UtilLongPress>();
			return m_UtilLongPress;
		}
	}

	/// <summary>
	/// アルバムカードか
	/// </summary>
	public bool isAlbum {
		get {
			// Reflects the label's enabled flag, which SetAlbumFlag sets.
			return m_AlbumLabel.enabled;
		}
	}

	/// <summary>
	/// カードで使っている画像を削除
	/// </summary>
	private void ResourceRelease()
	{
		for(int i = 0; i < m_CardInfoResourceKey.Count; i++) {
			SpriteLoader.ReleaseAsset(m_CardInfoResourceKey[i]);
		}
	}

	/// <summary>
	/// Releases the collected sprite keys when the card object goes away.
	/// </summary>
	void OnDestroy() {
		ResourceRelease();
	}

	public void SetDecoration(bool isSet)
	{
		m_DecorationObj.SetActive(isSet);
	}

	/// <summary>
	/// カードの情報を保存しておく。
	/// </summary>
	/// <param name="mstCardId"></param>
	/// <param name="cardUserId"></param>
	/// <param name="onLongClickCallback"></param>
	public void CardDetailSetCallback(uint mstCardId, uint cardUserId, Action<uint,uint> onLongClickCallback)
	{
		// カードの情報を保存
		m_CardId = mstCardId;
		m_CardUserId = cardUserId;
		m_OnLongClickCallback = onLongClickCallback;
	}

	/// <summary>
	/// タップ時の処理を記憶させる
	/// </summary>
	/// <param name="callback">クリック情報</param>
	public void SetClickCallback(Action<CardInfo> callback) {
		// ボタンタップ可能にする
		ButtonComponentSet(true);
		// The button is turned on here because InitCoroutine switches it off at the start of every
		// load.
		m_OnClickCallback = callback;
	}

	/// <summary>
	/// タップ時の処理を呼び出す
	/// </summary>
	public void OnClick()
	{		
		if( m_OnClickCallback != null ) {
			// The callback gets this CardInfo itself rather than an id.
			m_OnClickCallback(this);
		}
	}

	/// <summary>
	/// ボタン非活性
	/// </summary>
	/// <param name="isEnable">true:活性 false:非活性</param>
	public void ButtonComponentSet(bool isEnable){
		// ボタンタップを一時的にNGにする
		ButtonComponent.enabled = isEnable;
	}

	/// <summary>
	/// 長押し処理
	/// </summary>
	public void OnLongClick()
	{		
		if( m_OnLongClickCallback != null ) {
			// Sends the master id and the user card id last stored on this card.
			m_OnLongClickCallback( m_CardId, m_CardUserId );
		}
	}

	/// <summary>
	/// 長押し判定非活性
	/// </summary>
	/// <param name="isEnable">true:活性　false:非活性</param>
	public void LongCallbackComponentSet(bool isEnable){
		UtilLongPressComponent.enabled = isEnable;
	}

	/// <summary>
	/// アルバムフラグを設定
	/// </summary>
	/// <param name="enable">フラグ値(true:表示 false:非表示)</param>
	public void SetAlbumFlag(bool enable)
	{
		m_AlbumLabel.enabled = enable;
	}

	// 外部からはこちらを使ってください
	/// <summary>
	/// 指定されたIDを表示します
	/// </summary>
	/// <param name="mstID">表示するカードのID</param>
	public YieldInstruction Init(UInt32 mstID, int evoState)
	{
		// Returns the started coroutine so a caller can yield on it and wait until all sprites are
		// set.
		return StartCoroutine(InitCoroutine(mstID, evoState));
	}

	public IEnumerator InitSetCoroutine(uint mstId, int evoState)
	{
		// IEnumerator form of Init for callers that chain it inside their own coroutine.
		yield return StartCoroutine(InitCoroutine(mstId, evoState));
	}


	/// <summary>
	/// カード画像を設定する
	/// </summary>
	/// <param name="_mstID">カードのmstID</param>
	private IEnumerator SetCardResource(UInt32 _mstID)
	{
		yield return StartCoroutine(SpriteLoader.LoadCardSprite(_mstID,
			(_key, _handleType, _sprite) => {
				if (_sprite != null) {
					ImageHelper.SetAtlasSprite(m_CardImg, _sprite, false);
				}
				// The key is stored even when no sprite arrives, so it is still released on
				// destroy.
				m_CardInfoResourceKey.Add(_key);
			}
		));
	}

	/// <summary>
	/// カード名画像を設定する
	/// </summary>
	/// <param name="_mstID">カードのmstID</param>
	/// <param name="_rare">レア度</param>
	private IEnumerator SetCardNameResource(UInt32 _mstID, int _rare)
	{
		CardMaster mstCard = MasterTable<CardMaster>.Lookup(_mstID.ToString());
		if (mstCard != null) {
			// The rarity argument comes from InitCoroutine, which maps rarity 4 to 5. For example,
			// rarity 4 and chara 42 give ca_name_0500042.
			string resourceName = string.Format(CARD_NAME_RESOURCE_NAME, _rare, mstCard.CharaId);
			yield return StartCoroutine(SpriteLoader.LoadCardNameSprite(resourceName,
				(_key, _handleType, _sprite) => {
					if (_sprite != null) {
						ImageHelper.SetAtlasSprite(m_CardNameImg, _sprite, false);
					}
					m_CardInfoResourceKey.Add(_key);
				}
			));
		}
	}

	/// <summary>
	/// Sカード名画像を設定する
	/// </summary>
	/// <param name="_mstID">カードのmstID</param>
	private IEnumerator SetSCardNameResource(UInt32 _mstID)
	{
		yield return StartCoroutine(SpriteLoader.LoadSCardNameSprite(_mstID,
			(_key, _handleType, _sprite) => {
				if (_sprite != null) {
					ImageHelper.SetAtlasSprite(m_SCardNameImg, _sprite, false);
				}
				m_CardInfoResourceKey.Add(_key);
			}
		));
	}


	/// <summary>
	/// カードを設定する
	/// </summary>
	/// <param name="mstID">マスタID</param>
	/// <param name="evoState">進化状態</param>
	/// <returns></returns>
	private IEnumerator InitCoroutine(uint mstID, int evoState)
	{
		m_CardId = mstID;
		// Taps stay off while sprites load; this coroutine never turns them back on.
		ButtonComponentSet (false);

		// カードのマスタ情報を取得
		CardMaster mstCard = MasterTable<CardMaster>.Lookup(mstID.ToString());

		// カード画像を設定
        yield return StartCoroutine(SetCardResource(mstID));

		// シリアライズくん経由だとnullが帰ってくるので、エラー回避
		if (mstCard != null) {
			// レアアイコンを設定
			string labelKey = string.Empty;
			// Rarity 4 and above use gold stars, lower rarities silver.
			if (mstCard.Rarity >= 4) {
				labelKey = RARE_COLOR_GOLD;
			} else {
				labelKey = RARE_COLOR_SILVER;
			}
			for (int i = 0; i < m_RareIcons.Length; ++i) {
				ImageHelper.SetAtlasSprite(m_RareIcons [i], m_CardFrameAtlas.GetSprite(string.Format(CARD_STAR_ICON_BASE_NAME, labelKey)), false);
				// One star per rarity step: rarity 3 activates icons 0 to 2 and hides every later
				// one, so the array length caps how many can show.
				m_RareIcons [i].gameObject.SetActive (mstCard.Rarity - 1 >= i);
			}

			// 属性アイコンを設定（Sカードは専用アイコン）
			if (mstCard.Rarity == 2) {
				// Rarity 2 takes the S variant of the type icon; both branches build the name from
				// the element's color name.
				ImageHelper.SetAtlasSprite(m_TypeColorIcon, m_CardFrameAtlas.GetSprite(string.Format(CARD_TYPE_S_ICON_BASE_NAME, TextKeys2.GetColorName(mstCard.ElementId))), true);
			} else {
				ImageHelper.SetAtlasSprite(m_TypeColorIcon, m_CardFrameAtlas.GetSprite(string.Format(CARD_TYPE_ICON_BASE_NAME, TextKeys2.GetColorName(mstCard.ElementId))), true);
			}

			// 進化状態の場合、進化タイプを表示
			m_EvolvedTypeColorIcon.gameObject.SetActive (evoState == 2);
			// Only evolution state 2 shows the evolved type icon. The object is toggled on every
			// init, so a reused card hides it again.
			if (evoState == 2) {
				ImageHelper.SetAtlasSprite(m_EvolvedTypeColorIcon, m_CardFrameAtlas, string.Format (CARD_EVOLUTION_TYPE_ICON_BASE_NAME, TextKeys2.GetColorName (mstCard.ElementId)), false);
			}

			// S cards (rarity 2) have no frame, so the frame sprite is only looked up for other
			// rarities.
			m_FrameImg.gameObject.SetActive (mstCard.Rarity != 2);

			if (mstCard.Rarity != 2) {
				ImageHelper.SetAtlasSprite(m_FrameImg, m_CardFrameAtlas.GetSprite(string.Format (CARD_FRAME_BASE_NAME, TextKeys2.GetRarityCode (mstCard.Rarity))), false);
			}

			// カード名を設定
			m_SCardNameImg.gameObject.SetActive (mstCard.Rarity == 2);
			// Exactly one of the two name images is active, chosen by whether the card is an S
			// card.
			m_CardNameImg.gameObject.SetActive (mstCard.Rarity != 2);   //!< カード名
			if (mstCard.Rarity == 2) {
				yield return StartCoroutine (SetSCardNameResource (mstID));
			} else {
				// Rarity 4 borrows the rarity 5 name art; the other rarities pass through
				// unchanged.
				yield return StartCoroutine (SetCardNameResource (mstID, mstCard.Rarity == 4 ? 5 : mstCard.Rarity));
			}

			// 家紋
			SetCrest (mstCard);
			// Crest and curve only touch atlas sprites, so they run without waiting after the name
			// sprite has loaded.
			SetCurve(mstCard);
		}

		// Master id 0 is the blank card and gets no decoration. This runs even when no master
		// record was found.
		m_DecorationObj.SetActive(mstID != 0); //ブランクカードは飾らない

		// Set only after every awaited load finishes, including when the master lookup failed and
		// only the card picture was tried.
		isInitialized = true;
	}

	/// <summary>
	/// 家紋の設定
	/// </summary>
	/// <param name="_mstCard">カードのマスタ情報</param>
	private void SetCrest( CardMaster _mstCard )
	{
		// S cards hide the crest, and the lookups below are skipped for them.
		m_FamilyCrestIcon.gameObject.SetActive(_mstCard.Rarity != 2);  //!< 家紋

		// 表示するカードタイプか
		if (_mstCard.Rarity != 2) {
			// The chara record leads to a union id, and that union record's Id picks the crest
			// sprite. If either lookup fails, the icon keeps whatever sprite it had before.
			CharaMaster mstCrest = MasterTable<CharaMaster>.Lookup (_mstCard.CharaId.ToString()); //!< 家紋マスタ

			// カードに家紋が存在するか
			if (mstCrest != null) {
				UnionData mstCrestDetail = MasterTable<UnionData>.Lookup (mstCrest.UnionId.ToString ()); //!< 統制マスタ

				// 統制マスタがあるか
				if (mstCrestDetail != null) {
					// Rarity 4 uses the fixed r code instead of its rarity code, e.g. union id 7
					// gives cdf_icon_corest_r_007.
					if (_mstCard.Rarity == 4) {
						ImageHelper.SetAtlasSprite(m_FamilyCrestIcon, m_CardFrameAtlas.GetSprite (
							string.Format(CARD_CREST_ICON_BASE_NAME, CARD_CREST_RARE_NAME, mstCrestDetail.Id.ToString(THREE_DIGIT_FORMAT))), false);
					} else {
						ImageHelper.SetAtlasSprite(m_FamilyCrestIcon, m_CardFrameAtlas.GetSprite (
							string.Format (CARD_CREST_ICON_BASE_NAME, TextKeys2.GetRarityCode (_mstCard.Rarity), mstCrestDetail.Id.ToString (THREE_DIGIT_FORMAT))), false);
					}
				}
			}
		}
	}

	/// <summary>
	/// 湾曲の設定
	/// </summary>
	/// <param name="_mstCard">カードのマスタ情報</param>
	private void SetCurve( CardMaster _mstCard)
	{
		// The curve overlay appears only for rarity 4 and 5, and its sprite name uses the rarity
		// code.
		m_CardCurve.gameObject.SetActive (_mstCard.Rarity == 4 || _mstCard.Rarity == 5);
		if (_mstCard.Rarity == 4 || _mstCard.Rarity == 5) {
			ImageHelper.SetAtlasSprite(m_CardCurve, m_CardFrameAtlas.GetSprite (
				string.Format(CARD_CURVE_FRAME_BASE_NAME, TextKeys2.GetRarityCode (_mstCard.Rarity))), false);
		}
	}

	/// <summary>
	/// 黒背景の色と表示を設定する
	/// </summary>
	/// <param name="color">色</param>
	/// <param name="isOn">表示するか</param>
	public void SetBlackout(Color color, bool isOn = true)
	{
		// The color is applied even when isOn is false, so it is already in place when the
		// background is shown later.
		m_BlackOutImage.color = color;
		m_BlackOutImage.gameObject.SetActive (isOn);
	}
}
