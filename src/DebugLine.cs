using UnityEngine;

/// <summary>A debug line segment from Point1 to Point2, drawn with GL in screen pixels.</summary>
public class DebugLine : DebugShape
{
	public Vector3 Point1;
	public Vector3 Point2;

	public override void DrawFullCircle(Material material)
	{
		GL.Begin(GL.LINES);
		GL.Color(PCLNFHENMIA);
		GL.Vertex(Point1);
		GL.Vertex(Point2);
		GL.End();
	}
}
