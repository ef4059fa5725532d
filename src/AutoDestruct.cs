using UnityEngine;

/// <summary>
/// Destroys its object once every AutoDestructChecker below it has released its hold (count back to 0).
/// </summary>
public class AutoDestruct : MonoBehaviour
{
	public int count;

	private void Start()
	{
		foreach (AutoDestructChecker checker in GetComponentsInChildren<AutoDestructChecker>(true))
		{
			checker.SetAutoDestruct(this);
			checker.AdTargetInit();
		}
	}

	private void LateUpdate()
	{
		if (count <= 0)
		{
			Destroy(gameObject);
		}
	}
}
