using UnityEngine;

/// <summary>
/// Base of the scenario command handlers (background, item, characters, text, effects, sound).
/// </summary>
public class StoryComBase : MonoBehaviour
{
	public enum StoryComState
	{
		None,
		Show,
	}

	/// <summary>A tap ended the current text: finish what is still moving.</summary>
	public virtual void OnTouchTextEnd()
	{
	}
}
