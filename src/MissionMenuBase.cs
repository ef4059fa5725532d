/// <summary>
/// Base for mission menus: going back can fade out and load the main menu when a tutorial check
/// passes, and reward popups run a caller callback when closed.
/// </summary>
public class MissionMenuBase : BaseMenu
{
    public override void Init(System.Collections.Generic.Dictionary<string, object> hash)
    {
        base.Init(hash);
    }

    protected override void OnBack()
    {
        base.OnBack();
        // Runs after the base back handling and loads the main menu only when this returns true.
        if (TutorialManager.BeginnerMissionEndTutorial())
        {
            ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true));
        }
    }

    protected PopupMultiSelect ShowGetRewardPopup(string message, System.Action onClose)
    {
        return PopupManager.ShowMessage("ミッション達成", message, (onExit) =>
        {
            // A null onClose is skipped, and it runs before onExit closes the popup.
            onClose?.Invoke();
            onExit();
        }, null);
    }
}
