using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts a sprite (given, or looked up by name in an atlas) on an Image, at its native size on request.
/// </summary>
public static class ImageHelper
{
	public static void SetAtlasSprite(Image image, Sprite sprite, bool nativeSize)
	{
		image.sprite = sprite;
		if (nativeSize)
		{
			image.SetNativeSize();
		}
	}

	public static void SetAtlasSprite(Image image, UnityUIAtlas atlas, string spriteName, bool nativeSize = false)
	{
		SetAtlasSprite(image, atlas.GetSprite(spriteName), nativeSize);
	}
}
