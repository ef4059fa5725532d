/*
 * Fills one news list entry from a GameDataRecord2 record: it sets the category icon, sizes the
 * icon and banner widths, builds the start-date text with its weekday, shows or hides the new
 * marker and passes the order number to the button contents. The banner is fetched without
 * blocking: Init starts the LoadImage coroutine, which downloads from the API base URL and hands
 * the texture to GetBannerImgCallback, which wraps it in a sprite. Delete releases the downloaded
 * texture held in m_DownloadImg.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class PopupNewsItem : MonoBehaviour {
	#region Field

	/// <summary>表示形式を指定: 開閉前</summary>
	private const string DAY_FORMAT = "option_news_date_format";
	/// <summary>表示形式を指定: 開閉後</summary>
	private const string DAY_FORMAT_CLOSE = "option_news_date_format_close";

	/// <summary>バナー画像の横幅</summary>
	private const float BANNER_WIDTH_SIZE = 232f;

	#endregion


	#region SerializeField

	/// <summary>项的根目录</summary>
	[SerializeField]
	private RectTransform m_BaseRect;

	/// <summary>活动标示图标Image</summary>
	[SerializeField]
	private Image m_InfoIconImg;

	/// <summary>标题Text</summary>
	[SerializeField]
	private Text m_TitleTxt;

	/// <summary>开始日期Text</summary>
	[SerializeField]
	private Text m_StartTimeTxt;

	/// <summary>新项目图标Image</summary>
	[SerializeField]
	private Image m_NewIconImg;

	/// <summary>横幅图象</summary>
	[SerializeField]
	private Image m_BannerImg;

	/// <summary>关于菜单内容的参考</summary>
	[SerializeField]
	private MenuButtonContents m_ButtonContent;

	/// <summary>用于活动标志的UIAtlas参考</summary>
	[SerializeField]
	private UnityUIAtlas m_Atlas;

	#endregion


	#region Variable

	/// <summary>用于保持下载图像</summary>
	private Texture2D m_DownloadImg;

	/// <summary>皮肤类型</summary>
	private enum NewsCategory { None = 0, Event = 1, Important = 2 };

	#endregion


	#region Public method

	/// <summary>
	/// Init the specified orderNum and news.
	/// </summary>
	/// <param name="orderNum">Order number.</param>
	/// <param name="news">News.</param>
	public void Init(int orderNum, GameDataRecord2 news) {
		var base_size = m_BaseRect.sizeDelta;
		var info_icon_size = m_InfoIconImg.rectTransform.sizeDelta;

		// InfoIcon 1 picks the event icon and 2 the important icon, both 40 wide; any other value,
		// 0 included, collapses the icon to zero width.
		switch ((NewsCategory)(int)news.InfoIcon) {
			case NewsCategory.Event:
				m_InfoIconImg.sprite = m_Atlas.GetSprite("nws_icon_event");
				info_icon_size.x = 40;
				break;
			case NewsCategory.Important:
				m_InfoIconImg.sprite = m_Atlas.GetSprite("nws_icon_important");
				info_icon_size.x = 40;
				break;
			default:
				info_icon_size.x = 0;
				break;
		}

		m_InfoIconImg.rectTransform.sizeDelta = info_icon_size;
		m_BaseRect.sizeDelta = base_size;

		var banner_img_rect = m_BannerImg.GetComponent<RectTransform>();
		var banner_img_size = banner_img_rect.sizeDelta;

		if (!string.IsNullOrEmpty(news.ImagePath)) {
			// 注意事項の時は横幅を伸ばす
			StartCoroutine(LoadImage(news.ImagePath, GetBannerImgCallback));
			// The width is set at once, so the layout reserves the banner slot before the download
			// finishes and the sprite arrives later.
			banner_img_size.x = BANNER_WIDTH_SIZE;
		} else {
			banner_img_size.x = 0;
		}

		banner_img_rect.sizeDelta = banner_img_size;

		m_TitleTxt.text = news.Title;

		// The text is the start time in the localized format, then the weekday heading, then the
		// localized closing text.
		var time = new StringBuilder();
		time.Append(news.StartTime.ToString(TextLocalizer.GetText(DAY_FORMAT, string.Empty)));
		time.Append(TextKeys2.GetWeekdayHeading(news.StartTime.DayOfWeek));
		time.Append(TextLocalizer.GetText(DAY_FORMAT_CLOSE, string.Empty));

		m_StartTimeTxt.text = time.ToString();

		// Any nonzero NewFlag shows the marker.
		if (news.NewFlag == 0) {
			m_NewIconImg.gameObject.SetActive(false);
		} else {
			m_NewIconImg.gameObject.SetActive(true);
		}

		m_ButtonContent.buttonNum = orderNum;
	}

	/// <summary>
	/// 削除
	/// </summary>
	public void Delete() {
		Destroy(m_DownloadImg);
		m_DownloadImg = null;
	}

	#endregion


	#region Private method

	/// <summary>
	/// バナー画像取得後の処理
	/// </summary>
	/// <param name="texture">Texture.</param>
	private void GetBannerImgCallback(object texture) {
		// The texture arrives as object from LoadImage and is cast back here.
		setBannerImageWidth(texture as Texture2D);
	}

	/// <summary>
	/// バナー画像のセット（横長）
	/// </summary>
	/// <param name="texture">Texture.</param>
	private void setBannerImageWidth(Texture2D texture) {
		m_DownloadImg = texture;
		// The sprite covers the whole texture with a centred pivot; a 464x120 texture gives
		// Rect(0, 0, 464, 120).
		var rect = new Rect(0f, 0f, m_DownloadImg.width, m_DownloadImg.height);
		var pivot = new Vector2(0.5f, 0.5f);
		var banner_img = Sprite.Create(m_DownloadImg, rect, pivot);
		m_BannerImg.sprite = banner_img;
	}

	/// <summary>
	/// 画像のロード
	/// </summary>
	private IEnumerator LoadImage(string i_url, Action<object> _callback) {
		// ImagePath is relative and is appended to the API base URL.
		i_url = Api.GetURL() + i_url;
		var www = default(WWW);

		var retry = false;

		do {
			www = new WWW(i_url);

			// Yields one frame per check until the request completes.
			while (!www.isDone) {
				yield return 0;
			}

			if (!String.IsNullOrEmpty(www.error)) {
				// WWWオブジェクトを廃棄してリトライ
				www.Dispose();
				www = null;

				// The first failure sets retry and continue jumps to the loop condition, skipping
				// the reset below, so a second attempt is made; a second failure reaches the reset
				// and ends the loop, giving at most two tries.
				if (retry == false) {
					retry = true;
					continue;
				}
			} else {
				_callback(www.texture);

				www.Dispose();
				www = null;
			}

			retry = false;
		} while (retry);
	}

	#endregion
}
