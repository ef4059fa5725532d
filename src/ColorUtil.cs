/*
 * Unpacks 24-bit integers into opaque colours: 0xFF8000 gives red 255, green 128, blue 0.
 */
using UnityEngine;

public static class ColorUtil
{
	/// <summary>0xRRGGBB to an opaque colour.</summary>
	public static Color ConvertColor(uint rgb)
	{
		return new Color32((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb, 255);
	}

	public static Color FromRgb(uint rgb) => ConvertColor(rgb);
}
