using UnityEngine;

/// <summary>The application: quitting it (the exit confirmation's positive button).</summary>
public class AppManager : SingletonMonoBehaviour<AppManager>
{
	public void Quit()
	{
		Application.Quit();
	}
}
