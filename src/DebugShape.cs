using UnityEngine;

/// <summary>
/// A debug shape that DebugManager draws with GL each frame, in its colour.
/// </summary>
public abstract class DebugShape
{
	public Color ShapeColor;

	protected Color PCLNFHENMIA => ShapeColor;

	public abstract void DrawFullCircle(Material material);
}
