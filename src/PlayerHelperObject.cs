using UnityEngine;

// 助っ人のフォロー案内 (shown once at the end of a battle with a helper)
public class PlayerHelperObject : SingletonMonoBehaviour<PlayerHelperObject>
{
	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public bool IsClosed()
	{
		return !gameObject.activeSelf;
	}
}
