using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A story overlay that takes the text-box tap while it is alive: the tap runs its button event
/// (wired in its prefab) in place of moving to the next command.
/// </summary>
public class ComOnBackRouteLine : MonoBehaviour
{
	[SerializeField] UnityEvent m_OnButton = new UnityEvent();

	public static ComOnBackRouteLine Instance { get; private set; }

	public static bool IsAlive { get { return Instance != null; } }

	void Awake() { Instance = this; }

	void OnDestroy()
	{
		if (Instance == this) Instance = null;
	}

	public void OnButton()
	{
		m_OnButton.Invoke();
	}
}
