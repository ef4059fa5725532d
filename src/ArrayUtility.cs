/*
 * Static one-line helpers for emptiness checks on sequences, a Graphic's alpha, a transform's
 * local scale and position, and resizing an Image to its sprite's pixel size. Several differently
 * named members forward to the same body, so each name behaves the same way.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers: empty checks for lists and strings, alpha of a Graphic, transform position and scale.
/// </summary>
public static class ArrayUtility
{
	/// <summary>
	/// A null sequence counts as empty, so callers need no separate null check; Any stops at the
	/// first element instead of counting them all.
	/// </summary>
	public static bool JKBEBHHCBAD<T>(IEnumerable<T> list) => list == null || !list.Any();
	public static bool IsNullOrEmpty<T>(IEnumerable<T> list) => JKBEBHHCBAD(list);
	public static bool IsEmpty<T>(IEnumerable<T> list) => JKBEBHHCBAD(list);
	public static bool CheckEmpty<T>(IEnumerable<T> list) => JKBEBHHCBAD(list);

	/// <summary>
	/// Graphic.color returns a struct copy, so the alpha is changed on a local and the whole color
	/// is written back.
	/// </summary>
	public static void CGNPPIEEEFM(Graphic graphic, float alpha)
	{
		Color color = graphic.color;
		color.a = alpha;
		graphic.color = color;
	}

	public static void SetAlpha(Graphic graphic, float alpha) => CGNPPIEEEFM(graphic, alpha);

	public static void HOBPHDIGCNB(Transform target, Vector3 scale) => target.localScale = scale;
	public static void LocalScale(Transform target, Vector3 scale) => target.localScale = scale;
	public static void SetLocalScale(Transform target, Vector3 scale) => target.localScale = scale;
	public static void SetScale(Transform target, float x, float y, float z) => target.localScale = new Vector3(x, y, z);

	public static void LocalPos(Transform target, Vector3 position) => target.localPosition = position;
	public static void SetLocalPosition(Transform target, Vector3 position) => target.localPosition = position;
	public static void SetPosition(Transform target, float x, float y, float z) => target.localPosition = new Vector3(x, y, z);

	/// <summary>
	/// Reads only the local z, which is relative to the parent rather than a world depth.
	/// </summary>
	public static float GetCardZpos(Transform target) => target.localPosition.z;

	/// <summary>
	/// The image first takes its sprite's native pixel size and then both sides are multiplied,
	/// e.g. a 100x50 sprite with scale 0.5 ends at 50x25.
	/// </summary>
	public static void UpdateImageBySize(Image image, float scale)
	{
		image.SetNativeSize();
		image.rectTransform.sizeDelta *= scale;
	}
}
