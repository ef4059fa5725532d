using UnityEngine;

/// <summary>
/// Sort-icon helper: the icon's y scale holds the sort direction (positive ascending, negative descending).
/// </summary>
public static class APBFKBMGOOL
{
	public static float NHCLAGMNGPL(Transform icon)
	{
		return icon.localScale.y;
	}

	public static void HDKHBBNNLCF(Transform icon, float direction)
	{
		Vector3 scale = icon.localScale;
		scale.y = direction;
		icon.localScale = scale;
	}
}
