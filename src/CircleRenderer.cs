/*
 * Draws the outline of a circle around Center in the XY plane as twelve joined line segments,
 * using Unity's immediate-mode GL calls.
 */
using UnityEngine;

internal class CircleRenderer : DebugShape
{
	private Vector3 bne;
	private float bnf;

	public Vector3 Center
	{
		get
		{
			return bne;
		}
		set
		{
			bne = value;
		}
	}

	public float Radius
	{
		get
		{
			return bnf;
		}
		set
		{
			bnf = value;
		}
	}

	public override void DrawFullCircle(Material material)
	{
		GL.Begin(GL.LINES);
		GL.Color(PCLNFHENMIA);
		float angle = 0f;
		float angleStep = 30f;
		// The angle runs 0, 30, 60 and so on up to 360, and each segment starts where the last one
		// ended, so the ring closes. Z stays at Center's value.
		for (int i = 0; i < 12; i++)
		{
			Vector3 start = Center;
			start.x += Mathf.Cos(AngleUtil.JNPJBLKGIAP(angle)) * Radius;
			start.y += Mathf.Sin(AngleUtil.JNPJBLKGIAP(angle)) * Radius;
			GL.Vertex(start);
			Vector3 end = Center;
			angle += angleStep;
			end.x += Mathf.Cos(AngleUtil.JNPJBLKGIAP(angle)) * Radius;
			end.y += Mathf.Sin(AngleUtil.JNPJBLKGIAP(angle)) * Radius;
			GL.Vertex(end);
		}
		GL.End();
	}
}
