using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the regular-polygon UI graphics: the number of sides and the direction of an angle.
/// </summary>
public abstract class PolygonalUIBase : MaskableGraphic
{
	[SerializeField]
	protected int sides = 3;

	protected static Vector2 DegreeToVector2(float degree)
	{
		float rad = degree * Mathf.Deg2Rad;
		return new Vector2(Mathf.Cos(rad), Mathf.Sin(rad));
	}
}
