using UnityEngine;

/// <summary>A filled debug quad with corners Point1..Point4 in drawing order.</summary>
public class DebugRect : DebugShape
{
	/// <summary>GL.QUADS of the engine.</summary>
	protected const int QUADS = 7;

	public Vector3 Point1;
	public Vector3 Point2;
	public Vector3 Point3;
	public Vector3 Point4;

	public override void DrawFullCircle(Material material)
	{
		GL.Begin(QUADS);
		GL.Color(PCLNFHENMIA);
		GL.Vertex(Point1);
		GL.Vertex(Point2);
		GL.Vertex(Point3);
		GL.Vertex(Point4);
		GL.End();
	}
}
