/// <summary>Starts the load of the user's data: the given state's scene does the login and the load.</summary>
public class UserDataAdmin
{
	public static readonly UserDataAdmin Instance = new UserDataAdmin();

	public void StartUserDataLoad(AppState nextState, bool destroyAll)
	{
		UnitySceneManager.LoadScene(nextState, null, destroyAll);
	}
}
