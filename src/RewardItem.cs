/*
 * Displays one reward slot either as a card thumbnail or as a plain sprite, with a count line
 * built from a localized cross symbol and a formatted number. The card thumbnail is created from
 * the prefab on the first card request and then reused, and switching to the sprite view only
 * hides it. SetRewardData and its wrappers write a name label and show the sprite without touching
 * the count line.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardItem : MonoBehaviour
{
	private const string TEXT_ID_CROSS = "common_symbol_cross";

	[SerializeField]
	private BattleCardThum m_CardPrefab;

	[SerializeField]
	private Text m_Num;

	[SerializeField]
	private Image m_Image;

	[SerializeField]
	private Text m_ItemName;

	[SerializeField]
	private Image m_Frame;

	/// <summary>
	/// Stays null until a card view is first requested; later calls reuse the same instance.
	/// </summary>
	private BattleCardThum m_Card;

	public void Init(Sprite image, int num, BuildConfig.ItemCategory type, uint presentId)
	{
		base.gameObject.SetActive(value: true);
		if (m_ItemName != null)
		{
			m_ItemName.text = string.Empty;
		}
		if (m_Num != null)
		{
			// The count's parent container is shown only for a positive num, so 0 hides it, yet
			// the count text below is still written.
			m_Num.transform.parent.gameObject.SetActive(0 < num);
		}
		// Only Card takes the thumbnail path; Item and every other category run the same sprite
		// steps.
		switch (type)
		{
		case BuildConfig.ItemCategory.Card:
		{
			if (m_Card == null)
			{
				m_Card = Object.Instantiate(m_CardPrefab, base.transform);
				NumberFormatter.MPFFCEIEDFB(m_Card.transform);
			}
			m_Card.Init(image, false, UserSession.MJOGAJOIOMC(presentId), presentId, 0u, 0, null, 1, 0, null);
			SetNumText(TextLocalizer.GetText("common_symbol_cross", string.Empty) + NumberFormatter.NCLBKHLNDNG(num));
			m_Card.gameObject.SetActive(value: true);
			// Hides the sprite container so the card is the only visible visual.
			m_Image.transform.parent.gameObject.SetActive(value: false);
			break;
		}
		case BuildConfig.ItemCategory.Item:
		{
			m_Image.sprite = image;
			SetNumText(TextLocalizer.GetText("common_symbol_cross", string.Empty) + NumberFormatter.NCLBKHLNDNG(num));
			m_Image.transform.parent.gameObject.SetActive(value: true);
			// The card may never have been created, so it is checked before being hidden.
			if ((bool)m_Card)
			{
				m_Card.gameObject.SetActive(value: false);
			}
			break;
		}
		default:
		{
			m_Image.sprite = image;
			SetNumText(TextLocalizer.GetText("common_symbol_cross", string.Empty) + NumberFormatter.NCLBKHLNDNG(num));
			m_Image.transform.parent.gameObject.SetActive(value: true);
			if ((bool)m_Card)
			{
				m_Card.gameObject.SetActive(value: false);
			}
			break;
		}
		}
	}

	/// <summary>
	/// Always uses the card view whatever _type is, forwarding the user ID and the long-press
	/// callback together with the long-tap mode.
	/// </summary>
	public void Init(Sprite _img, int _num, BuildConfig.ItemCategory _type, uint mstCardId, uint userId, System.Action<uint, uint> onLongClickCallback = null, int longTapType = 1)
	{
		base.gameObject.SetActive(value: true);
		if (m_ItemName != null)
		{
			m_ItemName.text = string.Empty;
		}
		if (m_Num != null)
		{
			m_Num.transform.parent.gameObject.SetActive(0 < _num);
		}
		if (m_Card == null)
		{
			m_Card = Object.Instantiate(m_CardPrefab, base.transform);
			NumberFormatter.MPFFCEIEDFB(m_Card.transform);
		}
		m_Card.Init(_img, false, UserSession.MJOGAJOIOMC(mstCardId), mstCardId, userId, 0, onLongClickCallback, longTapType, 0, null);
		SetNumText(TextLocalizer.GetText("common_symbol_cross", string.Empty) + NumberFormatter.NCLBKHLNDNG(_num));
		m_Card.gameObject.SetActive(value: true);
		m_Image.transform.parent.gameObject.SetActive(value: false);
	}

	public Image m_ItemImage { get { return m_Image; } }

	/// <summary>Item view with the item's name in place of a count.</summary>
	public void SetRewardData(string name, ulong id, Sprite sprite)
	{
		base.gameObject.SetActive(value: true);
		if (m_ItemName != null)
		{
			m_ItemName.text = name;
		}
		m_Image.sprite = sprite;
		m_Image.transform.parent.gameObject.SetActive(value: true);
		if ((bool)m_Card)
		{
			m_Card.gameObject.SetActive(value: false);
		}
	}

	public void MGHOOIJCOJL(string name, ulong id, Sprite sprite) { SetRewardData(name, id, sprite); }
	public void SetInfoFromBanner(string name, Sprite sprite) { SetRewardData(name, 0ul, sprite); }
	public void Init(ulong id, string name, Sprite sprite) { SetRewardData(name, id, sprite); }

	public void SetFrame(Sprite frame, Vector2 size)
	{
		m_Frame.sprite = frame;
		m_Frame.rectTransform.sizeDelta = size;
	}

	/// <summary>
	/// Does nothing when there is no count label, so prefabs without one can still be initialized.
	/// </summary>
	public void SetNumText(string _text)
	{
		if (m_Num != null)
		{
			m_Num.text = _text;
		}
	}

	public void SetTextSize(int size)
	{
		m_Num.fontSize = size;
	}

	public void SetTextAnchor(TextAnchor achcor)
	{
		m_Num.alignment = achcor;
	}

	public void SetTextSpach(float spach)
	{
		m_Num.lineSpacing = spach;
	}
}
