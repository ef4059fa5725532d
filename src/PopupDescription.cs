/*
 * Shows a paged message popup. Open stores a title and message pages, starts at the first page and
 * opens the base popup, and RefreshPage redraws the title, body and buttons for the current page.
 * A page equal to the image flag shows a static sprite shared by all instances instead of text.
 * Awake requests that sprite when none is held, OnLoadCustomImage stores it, and it is released
 * once a popup that showed it closes.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
public class PopupDescription:PopupBase
{
	[SerializeField]
	[Header("タイトル")]
	private Text m_TitleText;

	[SerializeField]
	[Header("表示画像")]
	private Image m_Sprite;

	[SerializeField]
	[Header("表示テキスト")]
	private Text m_Message;

	[SerializeField]
	[Header("戻るボタン")]
	private Button m_BackButton;

	[SerializeField]
	[Header("OK・次へボタン")]
	private Button m_OKButton;

	[Header("OK・次へボタン")]
	[SerializeField]
	private Text m_OKButtonText;

	/// <summary>
	/// ページフォーマット
	/// </summary>
	private static readonly string PAGE_FORMART = "({0}/{1})";

	/// <summary>
	/// 画像表示フラグ
	/// </summary>
	private static readonly string IMAGE_FLAG = "[Show_Image]";

	/// <summary>
	/// 画像表示を行うWindowSize
	/// </summary>
	private static readonly Vector2 IMAGE_SHOW_WINDOW_SIZE = new Vector2(1056f, 624f);

	private int m_PageNumber;

	private string m_WindowTitle;

	private string[] m_WindowMessages;

	private Action m_CallBack;

	private static Sprite m_CustomImage;

	/// <summary>
	/// Returned with the sprite and kept so ReleaseCustomImage can release that same asset.
	/// </summary>
	private static ulong m_CustomImageId = 0uL;

	private void Awake()
	{
		// The sprite is static, so it is requested only when no instance holds it, such as on
		// first use or after a release.
		if (m_CustomImage == null)
		{
			ResourceManager instance = SingletonMonoBehaviour<ResourceManager>.Instance;
			string contentName = "tul_pop_1";
			instance.StartCoroutine(SpriteLoader.ECNOGKKKBMP(contentName, OnLoadCustomImage));
		}
	}

	private static void OnLoadCustomImage(ulong imageId, ResourceHandle handle, Sprite sprite)
	{
		m_CustomImage = sprite;
		m_CustomImageId = imageId;
	}

	public void Open(string title, Action callback, params string[] messages)
	{
		m_WindowTitle = title;
		// Runs the caller's callback whenever the popup is hidden, whichever button closed it; a
		// null callback is skipped.
		Hidden += delegate(PopupBase popup)
		{
			if (callback != null)
			{
				callback();
			}
		};
		m_WindowMessages = messages;
		m_PageNumber = 0;
		RefreshPage();
		// Image pages need a larger window. For example, messages {"text", "[Show_Image]"} resize
		// it to 1056x624 before opening.
		if (!ArrayUtility.JKBEBHHCBAD(m_WindowMessages) && m_WindowMessages.Contains(IMAGE_FLAG))
		{
			WindowSize = IMAGE_SHOW_WINDOW_SIZE;
		}
		// Goes back a page when Back is visible. Otherwise it closes only a single-page popup and
		// does nothing on the first page of several.
		base.Open(string.Empty, delegate
		{
			if (m_BackButton.IsActive())
			{
				OnClickShiftPage(-1);
			}
			else if (m_WindowMessages.Length <= 1)
			{
				OnClickOK();
			}
		});
	}

	private void RefreshPage()
	{
		m_TitleText.text = m_WindowTitle;
		if (m_WindowMessages.Length > 1)
		{
			// For example, title "Help" with 3 messages on page index 1 becomes "Help(2/3)".
			m_TitleText.text += string.Format(PAGE_FORMART, m_PageNumber + 1, m_WindowMessages.Length);
		}
		// The length check keeps an empty message array from being indexed; it falls through to an
		// empty text body.
		if (m_WindowMessages.Length > 0 && IMAGE_FLAG == m_WindowMessages[m_PageNumber])
		{
			if (m_CustomImage != null)
			{
				m_Sprite.sprite = m_CustomImage;
			}
			m_Sprite.enabled = true;
			m_Message.enabled = false;
			m_Message.text = string.Empty;
			Closed += ReleaseCustomImage;
		}
		else
		{
			m_Sprite.enabled = false;
			m_Message.enabled = true;
			m_Message.text = ((m_WindowMessages.Length > m_PageNumber) ? m_WindowMessages[m_PageNumber] : string.Empty);
		}
		m_BackButton.gameObject.SetActive(m_PageNumber > 0 && m_WindowMessages.Length > 1);
		// Cleared first so each refresh leaves exactly one OK handler.
		m_OKButton.onClick.RemoveAllListeners();
		// A single page gets the confirm label, the last of several pages gets the decision label,
		// and any other page advances with Next.
		if (m_WindowMessages.Length <= 1)
		{
			m_OKButton.onClick.AddListener(OnClickOK);
			m_OKButtonText.text = TextLocalizer.GetText("common_conf", string.Empty);
		}
		else if (m_PageNumber + 1 >= m_WindowMessages.Length)
		{
			m_OKButton.onClick.AddListener(OnClickOK);
			m_OKButtonText.text = TextLocalizer.GetText("common_decision", string.Empty);
		}
		else
		{
			m_OKButton.onClick.AddListener(OnClickNextPage);
			m_OKButtonText.text = TextLocalizer.GetText("common_next", string.Empty);
		}
	}

	private void ReleaseCustomImage(PopupBase popup)
	{
		// Cleared so the next Awake loads the sprite again.
		m_CustomImage = null;
		SpriteLoader.ReleaseAsset(m_CustomImageId);
	}

	private void OnClickNextPage()
	{
		OnClickShiftPage(1);
	}

	public void OnClickShiftPage(int shift)
	{
		if (!IsInteractable && !ScreenManager.FNOHEOJKIOF)
		{
			SoundManager.PlaySE(shift == 1 ? 1u : 3u, false);
			// The index is not bounded here; Next appears only before the last page and Back only
			// after the first.
			m_PageNumber += shift;
			RefreshPage();
		}
	}

	public void OnClickOK()
	{
		if (!IsInteractable && !ScreenManager.FNOHEOJKIOF)
		{
			SoundManager.PlaySE(2u, false);
			if (m_CallBack != null)
			{
				m_CallBack();
				m_CallBack = null;
			}
			Close();
		}
	}
}
