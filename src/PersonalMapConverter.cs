/*
 * Values are clamped to 0–100 and offset by 10, so a zero still sits off the centre. They are then
 * scaled so that 110 reaches the full radius, along one of five directions 72° apart, turning
 * clockwise from the top.
 */
using System.Collections.Generic;
using UnityEngine;

// パーソナルマップの座標変換 (category values to the vertices of the radar chart, first vertex on top)
public static class PersonalMapConverter
{
	public const float SKINSHIP_PERSONAL_MAP_RADIUS = 100f;
	public const int SKINSHIP_PERSONAL_MAP_POINT_ADJUST = 10;
	private const int MAP_VALUE_MAX = 100;
	private const int CATEGORY_NUM = 5;

	// 値を0～最大に収め、中心からの最低距離を足す
	public static void MapAdjustmenValue(List<int> values)
	{
		for (int i = 0; i < values.Count; i++)
		{
			// -5 becomes 10 and 150 becomes 110. The list is changed in place.
			values[i] = Mathf.Clamp(values[i], 0, MAP_VALUE_MAX) + SKINSHIP_PERSONAL_MAP_POINT_ADJUST;
		}
	}

	public static List<Vector2> ConvertCoordinateList(List<int> adjustedValues, float radius)
	{
		List<Vector2> vertices = new List<Vector2>();
		for (int i = 0; i < adjustedValues.Count; i++)
		{
			// Expects values that are already adjusted. A value of 60 with radius 100 lands 100 ×
			// 60 / 110 ≈ 54.5 from the centre.
			vertices.Add(Direction(i) * (radius * adjustedValues[i] / (MAP_VALUE_MAX + SKINSHIP_PERSONAL_MAP_POINT_ADJUST)));
		}
		return vertices;
	}

	public static Vector2 ConvertCoordinate(int value, int index, float radius, int adjust)
	{
		return Direction(index) * (radius * (Mathf.Clamp(value, 0, MAP_VALUE_MAX) + adjust) / (MAP_VALUE_MAX + adjust));
	}

	private static Vector2 Direction(int index)
	{
		float rad = (90f - 360f / CATEGORY_NUM * index) * Mathf.Deg2Rad;
		return new Vector2(Mathf.Cos(rad), Mathf.Sin(rad));
	}
}
