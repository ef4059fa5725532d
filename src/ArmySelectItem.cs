/*
 * Fills one army-selection entry from its menu data. It counts the chapters that are open, then
 * uses the given atlas to set sprites for the character thumbnail, the army name and each numeral
 * image under m_NumsRoot, highlighting numerals up to that count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmySelectItem : MonoBehaviour {

	[SerializeField] [Header("--キャラサムネ")]
	private Image m_CharaImage;

	[SerializeField] [Header("--軍名画像")]
	private Image m_ArmyName;

	[SerializeField] [Header("--話数の親オブジェ")]
	private Transform m_NumsRoot;

	////////////////////////////////////////////////
	//クラス外
	private Image[] m_NumImages;
	private UnityUIAtlas m_Atlas;

	public int progressLength { get; private set; }

	private const string CHARA_FORMAT      = "img_thum_{0:D2}";
	private const string ARMY_NAME_FORMAT  = "img_obi_{0:D2}";
	private const string ENBALE_NUM_FORMAT  = "img_fontact_{0:D2}";
	private const string DISABLE_NUM_FORMAT = "img_font_{0:D2}";

	public void Init(int _index, MenuData data, UnityUIAtlas _atlas)
	{
		for (int i = 0; i < data.Chapters.Count; ++i)
		{
			// A chapter counts only by its first story, so every chapter needs at least one story.
			if ( data.Chapters[i].Stories[0].LockType == MenuData.StoryLockType.Open ||
				 data.Chapters[i].Stories[0].LockType == MenuData.StoryLockType.NextOpen )
			progressLength += 1;
		}

		m_Atlas = _atlas;
		// Requires a MenuButtonContents on the same GameObject.
		GetComponent<MenuButtonContents>().buttonNum = _index;

		if ( m_NumImages == null ) {
			// Cached on first call, in hierarchy order.
			m_NumImages = m_NumsRoot.GetComponentsInChildren<Image>();
		}

		ImageHelper.SetAtlasSprite(m_CharaImage, m_Atlas, string.Format(CHARA_FORMAT, data.UnionId), false);
		ImageHelper.SetAtlasSprite(m_ArmyName, m_Atlas, string.Format(ARMY_NAME_FORMAT, data.UnionId), false);
		
		for (int i = 0; i < m_NumImages.Length; ++i)
		{
			// With progressLength 3 and five images, numerals 1–3 use the active sprites
			// ("img_fontact_01") and 4–5 the inactive ones.
			string numSpriteFormat = i < progressLength ? ENBALE_NUM_FORMAT : DISABLE_NUM_FORMAT;
			ImageHelper.SetAtlasSprite(m_NumImages[i], m_Atlas, string.Format(numSpriteFormat, (i + 1)), false);
		}
	}
}
