/*
 * Fills one ranking row from an EventRaidRanking record: name, level, points, a point label chosen
 * by ranking type, a rank shown as an atlas sprite or as text, and back and arrow colours that
 * depend on whether the row is the user's. A card thumbnail is cloned on the first non-null Init
 * and reused for later records. The ResourceInit coroutine fills it once the record's icon exists.
 * m_Data holds the latest record, so a coroutine left over from an earlier Init can tell it is
 * stale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuRankingItem : MonoBehaviour
{
	/// <summary>
	/// 表示素材名のサフィックス
	/// </summary>
	private const string DISP_IMAGE_NAME = "com_icon_rank_{0}";

	/// <summary>
	/// ポイント表記
	/// </summary>
	private const string POINT_FORMAT = "coop_point_28";

	/// <summary>
	/// ランク表記
	/// </summary>
	private const string RANK_FORMAT = "coop_rank_dot_format";

	/// <summary>
	/// ランキング表記
	/// </summary>
	private const string RANKING_FORMAT = "coop_ranking_title";

	/// <summary>
	/// 本人の色
	/// </summary>
	private const string BASE_MY_COLOR = "#f0e6ffff";

	/// <summary>
	/// その他の相手の色
	/// </summary>
	private const string BASE_OTHER_COLOR = "#ffe5bfff";

	/// <summary>
	/// 本人の矢印の色
	/// </summary>
	private const string ARROW_MY_COLOR = "#ae78ffff";

	/// <summary>
	/// 相手の矢印の色
	/// </summary>
	private const string DEFAULT_COLOR = "#ffffffff";

	/// <summary>
	/// 素材によるランキング表示判定値
	/// </summary>
	private const int DISP_IMAGE_RANK = 3;

	/// <summary>
	/// 順位テキスト
	/// </summary>
	[Header("--順位テキスト")]
	[SerializeField]
	private Text m_RankText = null;

	/// <summary>
	/// 順位イメージ
	/// </summary>
	[Header("--順位イメージ")]
	[SerializeField]
	private Image m_RankImage = null;

	/// <summary>
	/// プレイヤー名
	/// </summary>
	[Header("--名前")]
	[SerializeField]
	private Text m_NameText = null;

	/// <summary>
	/// プレイヤーレベル
	/// </summary>
	[Header("--レベル")]
	[SerializeField]
	private Text m_LvText = null;

	[SerializeField]
	[Header("--ポイント")]
	private Text m_PointText = null;

	[SerializeField]
	[Header("--カードサムネ")]
	private BattleCardThum m_Card = null;

	[SerializeField]
	[Header("--カードサムネ親")]
	private GameObject m_CardPare = null;

	/// <summary>
	/// ランク表示のバック
	/// </summary>
	[Header("--ランク表示のバック")]
	[SerializeField]
	private Image m_RankBackImage = null;

	/// <summary>
	/// やじるし
	/// </summary>
	[Header("--やじるし")]
	[SerializeField]
	private Image m_Arrow = null;

	/// <summary>
	/// 素材絵のアトラス
	/// </summary>
	[Header("--素材絵のアトラス")]
	[SerializeField]
	private UnityUIAtlas m_Atlas = null;

	/// <summary>
	/// ポイント表記
	/// </summary>
	[Header("--ポイント表記")]
	[SerializeField]
	private Text m_PointDispText = null;

	/// <summary>
	/// カードサムネ
	/// </summary>
	private BattleCardThum m_CardThum = null;

	/// <summary>
	/// ランキングデータ
	/// </summary>
	private EventRaidRanking m_Data = default;

	// ---public---

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init(EventRaidRanking data, bool isUser, MenuRanking.RankingType rankingType = MenuRanking.RankingType.Coop)
	{
		// A null record clears the four texts and hides the thumbnail, but it leaves the rank
		// image, point label, colours and m_Data as they were.
		if (data == null)
		{
			m_NameText.text = string.Empty;
			m_LvText.text = string.Empty;
			m_PointText.text = string.Empty;
			m_RankText.text = string.Empty;

			if (m_CardThum != null)
			{
				m_CardThum.gameObject.SetActive(false);
			}

			return;
		}

		// Stored so that ResourceInit can compare its own record against the one most recently
		// shown.
		m_Data = data;

		m_NameText.text = m_Data.UserName;
		// The format strings come from TextLocalizer with an empty fallback, so a missing key
		// yields an empty text instead of a formatted value.
		m_LvText.text = string.Format(TextLocalizer.GetText(RANK_FORMAT, string.Empty), m_Data.UserLevel);
		m_PointText.text = string.Format(TextLocalizer.GetText(POINT_FORMAT, string.Empty), NumberFormatter.Format(m_Data.Point));

		//ポイントの表記 
		switch (rankingType)
		{
			// 獲得ポイント
			case MenuRanking.RankingType.Coop:
				m_PointDispText.text = TextLocalizer.GetText(TextKeys.AcquiredPoint, "獲得ポイント");
				break;
			//総合ポイント
			case MenuRanking.RankingType.UnionBattle:
				m_PointDispText.text = TextLocalizer.GetText(TextKeys.TotalPoint, "総合ポイント");
				break;
			// Other ranking types leave the point label with whatever text it already had.
			default:
				break;
		}


		// ランク仕様判断
		if (m_Data.Rank <= MenuRankingItem.DISP_IMAGE_RANK)
		{
			m_RankText.gameObject.SetActive(false);
			m_RankImage.gameObject.SetActive(true);
			// Any rank at or below DISP_IMAGE_RANK uses a sprite, so rank 2 looks up
			// "com_icon_rank_2" in the atlas.
			m_RankImage.sprite = m_Atlas.GetSprite(string.Format(MenuRankingItem.DISP_IMAGE_NAME, m_Data.Rank));
		}
		else
		{
			// テキスト表記
			m_RankText.gameObject.SetActive(true);
			m_RankImage.gameObject.SetActive(false);
			m_RankText.text = string.Format(TextLocalizer.GetText(RANKING_FORMAT, string.Empty), NumberFormatter.Format(m_Data.Rank));
		}

		// 色設定
		Color color = Color.white;
		// The same local is reused for both parses, so the user row gets BASE_MY_COLOR for the
		// back and ARROW_MY_COLOR for the arrow.
		ColorUtility.TryParseHtmlString(isUser ? BASE_MY_COLOR : BASE_OTHER_COLOR, out color);
		m_RankBackImage.color = color;

		ColorUtility.TryParseHtmlString(isUser ? ARROW_MY_COLOR : DEFAULT_COLOR, out color);
		m_Arrow.color = color;

		// カードサムネ作成
		if (m_CardThum == null)
		{
			// The thumbnail is created only once and parented under m_CardPare, so later Init
			// calls reuse it.
			m_CardThum = GameObject.Instantiate(m_Card);
			NumberFormatter.AttachChild(m_CardPare, m_CardThum.gameObject);
		}
		
		// Unity cannot start a coroutine on an inactive object, so an inactive row skips the card
		// update and keeps its previous thumbnail state.
		if (base.gameObject.activeInHierarchy)
		{
			StartCoroutine(ResourceInit(data));
		}
	}

	/// <summary>
	/// カード画像作成
	/// </summary>
	private IEnumerator ResourceInit(EventRaidRanking data)
	{
		// アタッチカード
		if (data.Icon == null)
		{
			// Hides the thumbnail while the icon is missing, so the previous record's card is not
			// shown meanwhile.
			m_CardThum.gameObject.SetActive(false);
		}

		// WaitUntil checks the condition once per frame until the icon is set.
		yield return new WaitUntil(() => { return data.Icon != null; });

		// If Init ran again with another record meanwhile, m_Data now holds a different CardId and
		// this stale coroutine does nothing.
		if (data.CardId == m_Data.CardId)
		{
			// Tapping the thumbnail requests the card's menu with MenuRanking as the scene id.
			m_CardThum.Init(data.Icon, false, UserSession.GetCardLevel(data.CardId), data.CardId, data.UserId, 0, (uint masterId, uint userCardId) =>
			{
				UserSession.RequestMenu(masterId, userCardId, SceneId.MenuRanking, null, null);
			}, 2, 0, null);
			m_CardThum.gameObject.SetActive(true);
		}

		yield break;
	}

}
