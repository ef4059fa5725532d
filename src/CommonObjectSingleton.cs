using UnityEngine;

/// <summary>Scene-wide objects the screens share: the main camera (set in the scene).</summary>
public class CommonObjectSingleton : SingletonMonoBehaviour<CommonObjectSingleton>
{
	public Camera m_MainCamera;
}
