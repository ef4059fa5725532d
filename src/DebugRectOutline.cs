using UnityEngine;

/// <summary>The outline of a debug quad: its four sides as lines.</summary>
public class DebugRectOutline : DebugRect
{
	public override void DrawFullCircle(Material material)
	{
		GL.Begin(GL.LINES);
		GL.Color(PCLNFHENMIA);
		GL.Vertex(Point1); GL.Vertex(Point2);
		GL.Vertex(Point2); GL.Vertex(Point3);
		GL.Vertex(Point3); GL.Vertex(Point4);
		GL.Vertex(Point4); GL.Vertex(Point1);
		GL.End();
	}
}
