/*
 * Fans triangles out from Center. Step i joins the rim points at inputs i·30 and (i+1)·30 passed
 * through AngleUtil.JNPJBLKGIAP, so the 12 steps cover inputs 0 to 360.
 */
using UnityEngine;

/// <summary>A filled debug circle: 12 triangles of 30 degrees around Center.</summary>
public class DebugCircle : DebugShape
{
	/// <summary>GL.TRIANGLES of the engine.</summary>
	const int TRIANGLES = 4;

	public Vector3 Center;
	public float Radius;

	public override void DrawFullCircle(Material material)
	{
		GL.Begin(TRIANGLES);
		GL.Color(PCLNFHENMIA);
		for (int i = 0; i < 12; i++)
		{
			GL.Vertex(Center);
			// The unit offset is scaled by Radius in the x-y plane, and Center's z is kept.
			GL.Vertex(Center + new Vector3(Mathf.Cos(AngleUtil.JNPJBLKGIAP(i * 30f)), Mathf.Sin(AngleUtil.JNPJBLKGIAP(i * 30f)), 0f) * Radius);
			GL.Vertex(Center + new Vector3(Mathf.Cos(AngleUtil.JNPJBLKGIAP((i + 1) * 30f)), Mathf.Sin(AngleUtil.JNPJBLKGIAP((i + 1) * 30f)), 0f) * Radius);
		}
		GL.End();
	}
}
