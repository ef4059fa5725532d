using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One slot of the album's character roll: the character's subhead and stand image.
/// </summary>
public class AlbumCharaItem : MonoBehaviour
{
	[SerializeField] private Text m_CharaName = null;
	[SerializeField] private Image m_CharaImage = null;

	public void SetCharaName(string charaName)
	{
		m_CharaName.text = charaName;
	}

	public void SetCharaImage(Sprite sprite)
	{
		m_CharaImage.sprite = sprite;
	}
}
