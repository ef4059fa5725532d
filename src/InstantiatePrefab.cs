using UnityEngine;

/// <summary>
/// Puts one copy of its prefab under itself when it starts (the main menu button effects).
/// </summary>
public class InstantiatePrefab : MonoBehaviour
{
	[SerializeField] GameObject m_Prefab;

	void Start()
	{
		Instantiate(m_Prefab, transform, false);
	}
}
