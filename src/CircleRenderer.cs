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

	/// <summary>
	/// Draws in the XY plane only; Center.z is kept. 12 segments of 30 degrees each close the
	/// circle, since the last end point lands at 360, the same as the first start.
	/// </summary>
	public override void DrawFullCircle(Material material)
	{
		GL.Begin(GL.LINES);
		GL.Color(PCLNFHENMIA);
		float num = 0f;
		float num2 = 30f;
		for (int i = 0; i < 12; i++)
		{
			Vector3 vector = Center;
			vector.x += Mathf.Cos(AngleUtil.JNPJBLKGIAP(num)) * Radius;
			vector.y += Mathf.Sin(AngleUtil.JNPJBLKGIAP(num)) * Radius;
			GL.Vertex(vector);
			Vector3 vector2 = Center;
			// Advancing the angle between the two vertices makes each segment start where the
			// previous one ended.
			num += num2;
			vector2.x += Mathf.Cos(AngleUtil.JNPJBLKGIAP(num)) * Radius;
			vector2.y += Mathf.Sin(AngleUtil.JNPJBLKGIAP(num)) * Radius;
			GL.Vertex(vector2);
		}
		GL.End();
	}
}
