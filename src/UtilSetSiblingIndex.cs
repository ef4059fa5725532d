using UnityEngine;

/// <summary>
/// Customizable hierarchy item redition depth to control (manual) 2d overlay rendering.
/// (items with larger hierarchy position get drawn on top of these with smaller positions)
/// </summary>

public class UtilSetSiblingIndex : MonoBehaviour
{
	/// <summary>
	/// Index among siblings; higher values are drawn over lower ones.
	/// </summary>
	public int depth;

	/// <summary>
	/// OnValidate runs in the editor when the value changes, so the order updates without entering
	/// play mode.
	/// </summary>
	void OnValidate(){ ApplySiblingIndex(); }
	void ApplySiblingIndex(){ transform.SetSiblingIndex(depth); }
}
