/*
 * Fills one tips page from a CharacterTip: Init writes the title and body, fills whichever
 * optional profile fields are assigned in the Inspector, tints the title by union for character
 * entries and sets the family crest from the tip's union id. The sprite setters only swap the
 * character image, so they work before or after Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsPageItem : MonoBehaviour
{
	/// <summary>
	/// Title tints indexed by UnionId minus one; Init clamps the index so any union id picks one of
	/// these six.
	/// </summary>
	private static readonly Color[] s_UnionColors = new Color[6]
	{
		ColorUtil.ConvertColor(8864928u),
		ColorUtil.ConvertColor(10644001u),
		ColorUtil.ConvertColor(28325u),
		ColorUtil.ConvertColor(11415632u),
		ColorUtil.ConvertColor(10637598u),
		ColorUtil.ConvertColor(4807587u)
	};

	[SerializeField]
	private Text m_TitleText;

	[SerializeField]
	private Text m_CVText;

	[SerializeField]
	private Text m_IllustratorText;

	[SerializeField]
	private Text m_AgeText;

	[SerializeField]
	private Text m_HeightText;

	[SerializeField]
	private Text m_FavoriteFoodText;

	[SerializeField]
	private Text m_TipsText;

	[SerializeField]
	private Image m_CharaImage;

	[SerializeField]
	private Image m_FamilyCrest;

	[SerializeField]
	private UnityUIAtlas m_CrestAtlas;

	public void SetCharaImage(Sprite sprite)
	{
		if (m_CharaImage != null)
		{
			m_CharaImage.sprite = sprite;
		}
	}

	// SetCharaImage and Init under the names the download menu uses.
	public void SetCharaSpriteSecond(Sprite sprite) { SetCharaImage(sprite); }
	public void SetCharaSpriteThird(Sprite sprite) { SetCharaImage(sprite); }
	public void SetCharaSpriteFourteenth(Sprite sprite) { SetCharaImage(sprite); }
	public void SetCharaSpriteFifteenth(Sprite sprite) { SetCharaImage(sprite); }
	public void BindTipsVariantFour(CharacterTip tip) { Init(tip); }
	public void BindTipsVariantTen(CharacterTip tip) { Init(tip); }
	public void BindTipsWithLargeCrest(CharacterTip tip) { Init(tip); }

	/// <summary>
	/// m_TitleText and m_TipsText are used without null checks, so both must be assigned.
	/// </summary>
	public void Init(CharacterTip tip)
	{
		// Category 1 marks a character entry, which shows the character's name and description
		// instead of the tip's title and description.
		m_TitleText.text = ((tip.Category != 1) ? tip.Title : tip.CharaName);
		if (m_CVText != null)
		{
			m_CVText.text = tip.VoiceActor;
		}
		if (m_IllustratorText != null)
		{
			m_IllustratorText.text = tip.Illustrator;
		}
		if (m_AgeText != null)
		{
			m_AgeText.text = tip.Age;
		}
		if (m_HeightText != null)
		{
			m_HeightText.text = tip.Height;
		}
		if (m_FavoriteFoodText != null)
		{
			m_FavoriteFoodText.text = tip.FavoriteFood;
		}
		m_TipsText.text = ((tip.Category != 1) ? tip.Description : tip.CharaDescription);
		if (tip.Category == 1)
		{
			// The subtraction is unsigned: UnionId 3 gives index 2, ids above 6 clamp to 5, and
			// UnionId 0 wraps to a huge value that also clamps to 5.
			int num = (int)Mathf.Clamp(tip.UnionId - 1u, 0f, s_UnionColors.Length - 1);
			m_TitleText.color = s_UnionColors[num];
		}
		// The crest is set for every category, not only character entries.
		if (m_FamilyCrest != null)
		{
			UserSession.ApplyPlatoonLogoSprite(m_CrestAtlas, m_FamilyCrest, tip.UnionId, true);
			ArrayUtility.UpdateImageBySize(m_FamilyCrest, 0.5f);
		}
	}
}
