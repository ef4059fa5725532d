using UnityEngine;

public static class TransformUtility
{
	/// <summary>The component T of the first descendant of root (depth first) named name; null if none.</summary>
	public static T FindChildComponent<T>(string name, Transform root) where T : Component
	{
		foreach (Transform child in root)
		{
			if (child.name == name) return child.GetComponent<T>();
			T found = FindChildComponent<T>(name, child);
			if (found != null) return found;
		}
		return null;
	}
}
