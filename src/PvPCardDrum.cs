/*
 * Lays out a deck of cards around an ellipse, flanking the selected page's card, and rotates that
 * drum one step per flick or page button press. Init must run before CardInit, because CardInit
 * adds to the sort list that Init creates. CardSet places, tints, scales and depth-sorts the
 * cards, and AnimationShiftPage calls it every frame for ANIM_TIME seconds. Start turns the card
 * root's rectangle into a screen rectangle, and Update uses it to accept flicks and taps. A tap on
 * the card area fires the top-card callback and hides the drum.
 */
using UnityEngine;
using System.Collections;

public class PvPCardDrum : MonoBehaviour
{
	private const float RADIUSX = 195f;
	private const float RADIUSY = 65f;
	private const float ANIM_TIME = 0.2f;

#pragma warning disable 0649,0114,0108
	[SerializeField]
	private	RectTransform m_CardRoot;
	[SerializeField, Header("ページ切替ボタン")]
	private	MenuButtonGroup	m_Button;

	[Header("表示トップCanvas Transform")]
	[SerializeField]
	private	Transform		m_trnsTop;

	/// <summary>
	/// Each of these tables has one entry per slot, with slot 0 at the front. CardInit and CardSet
	/// index them by slot, so the deck must hold at most five cards.
	/// </summary>
	private readonly static float[]	CardScale	= new float[5]{ 0.42f, 0.28f, 0.26f, 0.26f, 0.28f };
	private readonly static float[] ALPHA       = new float[5]{ 0f, 0.6f, 0.7f, 0.7f, 0.6f };
	private readonly static float[] m_fMoveAngles = new float[5]{ 0f, 109f, 144f, 216f, 251f };
#pragma warning restore
	private float[]		m_fMoveRads;
	private CardInfo[]	m_CardList;
	private Transform[]	m_CardListTrns;
	private	System.Collections.Generic.List<Transform>	m_ZSortCardList;
		
	private int	m_iPage;
	private enum PageShift {
		eNone			= 0,
		eShiftL			= 1,
		eShiftR			=-1,
	}
	private enum SwipeSide {
		eLeft			= 0,
		eRight			= 1,
	}
	private	PageShift	m_eShift;
	private	GameObject	m_EfeCircle;
	private	Vector2		m_beforTouch;

	private	System.Action	m_OnClickTopCard;

	private	Rect		m_RectRootCard;

	private	bool		m_IsPageShift;

	private	Transform	m_Trns;
	private Transform	Trns {
		get { return m_Trns??(m_Trns = transform); }
	}

	private Color		m_ColorCacheCard	= Color.black;
	private Vector3		m_VecCache			= new Vector3();

	private void Start()
	{
		m_Button.onClickEvent += onClick;

		// Assumes the card root's rectangle corners are given in this object's local space. Both
		// corners go through the main camera, so the touch hit test works in screen pixels.
		Vector3	vWorld	= Trns.TransformPoint(m_CardRoot.rect.xMin, m_CardRoot.rect.yMin, 0f);
		Vector3	vWorld2	= Trns.TransformPoint(m_CardRoot.rect.xMax, m_CardRoot.rect.yMax, 0f);

		Vector2	vScreenLeftDown	= SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint(vWorld);
		Vector2	vScreenRightUp	= SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint(vWorld2);

		m_RectRootCard.Set(vScreenLeftDown.x, vScreenLeftDown.y, vScreenRightUp.x - vScreenLeftDown.x, vScreenRightUp.y - vScreenLeftDown.y);
	}

	public void Init(GameObject eff, System.Action onClickTopCard)
	{
		m_EfeCircle	= eff;
		NumberFormatter.SetParent(Trns, m_EfeCircle.transform);
		m_EfeCircle.SetActive(true);

		m_OnClickTopCard	= onClickTopCard;
		m_eShift	= PageShift.eNone;

		m_ZSortCardList	= new System.Collections.Generic.List<Transform>(); 

		m_IsPageShift	= false;
	}

	public void CardInit(CardInfo[] deckData, int id)
	{
		m_CardList	= deckData;
		m_iPage = id;
		if (m_CardListTrns == null) {
			// The array is allocated only on the first call, so a later deck must not be longer
			// than the first one.
			m_CardListTrns	= new Transform[m_CardList.Length];
		}

		for (int i = 0; i < m_CardList.Length; ++i) {
			Transform	trns	= deckData[i].transform;
			m_CardListTrns[i]	= trns;
			m_VecCache.Set(CardScale[i], CardScale[i], 1f);

			// The selected card moves under the top canvas and the rest stay under the card root.
			if (i == m_iPage) {
				m_CardList[i].transform.parent	= m_trnsTop;
			} else {
				m_CardList[i].transform.parent	= m_CardRoot;
			}
			m_CardListTrns[i].localScale	= m_VecCache;

			m_CardList[i].LongCallbackComponentSet(true);

			m_ZSortCardList.Add(m_CardListTrns[i]);
		}

		m_fMoveRads	= new float[m_CardList.Length];
		for (int i = 0; i < m_CardList.Length; ++i) {
			m_fMoveRads[i]	= (m_fMoveAngles[i] / 180f) * Mathf.PI;
		}

		CardSet();
	}

	private void LongCallbackReset()
	{
		for (int i = 0; i < m_CardList.Length; ++i) {
			m_CardList[i].LongCallbackComponentSet(false);
		}
	}

	private void setCardColor(CardInfo card, float a)
	{
		m_ColorCacheCard.a	= a;
		card.SetBlackout(m_ColorCacheCard, true);
	}

	private void CardSet(float count = 0f)
	{
		float	r	= count / ANIM_TIME;

		for (int i = 0; i < m_CardList.Length; ++i)
		{
			// Slot i shows card j, counted from the current page. For example, with five cards and
			// page 3, slot 1 shows card 4.
			int j = (m_iPage + i) % m_CardList.Length;

			// m is the slot this card is moving to. With eShiftL (1), slot 1 goes to slot 0, so
			// offrad runs from 0 to DeltaAngle(109, 0) = -109 degrees as r goes from 0 to 1.
			int	m	= ((i - (int)m_eShift) + m_CardList.Length) % m_CardList.Length;
			float	offrad	= Mathf.DeltaAngle(m_fMoveAngles[i], m_fMoveAngles[m]) * r / 180f * Mathf.PI;

			//算出
			float	rad	= m_fMoveRads[i] + offrad;
			float	x	= Mathf.Sin(rad) * RADIUSX;
			// sy is 0 at the front (angle 0) and rises toward 2 at the back. It sets the vertical
			// offset and is passed as the card's third position value.
			float	sy	= 1f - Mathf.Cos(rad);
			float	y	= sy * RADIUSY;

			//カードに適応
			ArrayUtility.SetPosition(m_CardListTrns[j], x, y, sy);

			// カードの色変更
			if (m_eShift == PageShift.eNone) {
				//通常
				if (j == m_iPage) {
					setCardColor(m_CardList[j], ALPHA[i]);
				} else {
					setCardColor(m_CardList[j], ALPHA[i]);
				}
			} else {
				if (j == m_iPage) {
					//カードスクロール中 先頭表示カード
					float	alpha = Mathf.Lerp(ALPHA[0], ALPHA[1], r);
					setCardColor(m_CardList[j], alpha);
				} else
				if (j == (m_iPage + (int)m_eShift + m_CardList.Length) % m_CardList.Length) {
					//カードスクロール中 先頭表示カード
					float	alpha = Mathf.Lerp(ALPHA[1], ALPHA[0], r);
					setCardColor(m_CardList[j], alpha);
				} else {
					//カードスクロール中 先頭表示カード以外
					setCardColor(m_CardList[j], ALPHA[i]);
				}
			}

			// カードスケール変更
			float	scale	= Mathf.Lerp(CardScale[i], CardScale[(m_CardList.Length + i - (int)m_eShift) % m_CardList.Length], r);
			m_VecCache.Set(scale, scale, 1f);
			m_CardListTrns[j].localScale	= m_VecCache;
		}

		// Sorting puts cards with a smaller z last. Those get higher sibling indexes and are drawn
		// over the others.
		m_ZSortCardList.Sort((a, b) => ZSortCard(a, b));
		for (int i = 0; i < m_ZSortCardList.Count; ++i) {
			m_ZSortCardList[i].SetSiblingIndex(i);
		}
	}

	public int ZSortCard(Transform trnsA, Transform trnsB)
	{
		float zDiff = ArrayUtility.GetCardZpos(trnsA) - ArrayUtility.GetCardZpos(trnsB);
		int ret = 0;
		if (zDiff < 0) {
			ret = 1;
		} else if (zDiff == 0) {
			ret = 0;
		} else {
			ret = -1;
		}
		return ret;
	}

	private void Update()
	{
		if (!SingletonMonoBehaviour<InputManager>.IsInitialized || ScreenManager.IsFade()) {
			return;
		}

		// Records the latest touch position while the finger is down. Flicks and taps are then
		// judged by where the touch was last seen.
		if (InputManager.IsTouch(0)) {
			m_beforTouch	= InputManager.GetTouchPos(0);
		}

		// Touch positions are still tracked during an animation, but new input is ignored.
		if (m_IsPageShift) {
			return;
		}

		if (InputManager.IsFlick(0))
		{
			if (! m_RectRootCard.Contains(m_beforTouch)) {
				return;
			}
			PageShift	next	= PageShift.eNone;

			switch (InputManager.GetFlickDir(0))
			{
		      case SwipeInput.Direction.LeftDown:
		      case SwipeInput.Direction.Left:
		      case SwipeInput.Direction.LeftUp:
			    next	= PageShift.eShiftL;
				break;

		      case SwipeInput.Direction.RightUp:
		      case SwipeInput.Direction.Right:
		      case SwipeInput.Direction.RightDown:
				next	= PageShift.eShiftR;
				break;
			default:
				return;
			}

			ShiftPage(next);

			return;
		}

		//トップカードクリック判定	
		if(InputManager.IsTouchUp(0))
		{
			if (! m_RectRootCard.Contains(m_beforTouch)) {
				return;
			}
			Vector2	touchPos	= InputManager.GetTouchPos(0);
			// A tap counts only if both the last held position and the release position lie in the
			// card rectangle.
			if (! m_RectRootCard.Contains(touchPos)) {
				return;
			}

			m_OnClickTopCard();
			gameObject.SetActive(false);
			LongCallbackReset();

			return;
		}
	}

	private void onClick(int idx)
	{
		// Button index 1 maps to eShiftL and -1 maps to eShiftR.
		ShiftPage((PageShift)idx);
	}

	///ページをシフトさせる
	private void ShiftPage(PageShift shift)
	{
		// The flag stops a second shift from starting while one is still running.
		if(m_IsPageShift) { return; }

		SoundManager.PlaySE(4u, false);
        m_eShift = shift;
       
        StartCoroutine(AnimationShiftPage());
	}

	// ページ切替後 先頭カードクリックによる再生と　スワイプの再生で
	// 表示時にずれる不具合があったため、処理を少し変更
	private IEnumerator AnimationShiftPage()
	{
		// ページ切替中は、ボタン操作できないように変更
		m_IsPageShift	= true;

		float count = 0f;
		// The incoming card moves to the top canvas before the animation starts, so it is drawn in
		// front throughout.
		m_CardList[(m_CardList.Length + m_iPage + (int)m_eShift) % m_CardList.Length].transform.parent = m_trnsTop;

		// The last partial frame is never drawn. Instead, CardSet(0) below snaps every card to its
		// resting slot once m_iPage has advanced.
		while ((count += Time.deltaTime) < ANIM_TIME) {
			CardSet(count);
			yield return null;
		}
		m_CardList[m_iPage].transform.parent = m_CardRoot;

		m_iPage = (m_CardList.Length + m_iPage + (int)m_eShift) % m_CardList.Length;
		m_eShift = PageShift.eNone;
		CardSet(0f);

		m_IsPageShift = false;
	}

	public void AllStopEffect()
	{
		m_EfeCircle.SetActive(false);
	}
}
