using UnityEngine;

/// <summary>The debug menu's FPS switch: shows or hides the DebugProfileStats overlay.</summary>
public static class DebugCheckFPS
{
	public static void ChangeActive()
	{
		DebugProfileStats stats = Object.FindObjectOfType<DebugProfileStats>();
		if (stats == null) new GameObject("DebugProfileStats").AddComponent<DebugProfileStats>();
		else stats.enabled = !stats.enabled;
	}
}
