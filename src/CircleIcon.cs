using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Stand picture holder: ApplyStand loads the card's stand sprite into its image.</summary>
public class CircleIcon : MonoBehaviour
{
	[SerializeField] Image m_Image;

	ulong m_Key;

	public IEnumerator ApplyStand(uint cardId)
	{
		yield return StartCoroutine(SpriteLoader.LoadCardStandSprite(cardId, (key, handle, sprite) =>
		{
			SpriteLoader.ReleaseAsset(m_Key);
			m_Key = key;
			m_Image.sprite = sprite;
		}));
	}

	void OnDestroy()
	{
		SpriteLoader.ReleaseAsset(m_Key);
	}
}
