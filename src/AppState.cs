/// <summary>
/// Length counts the real states after None, so arrays indexed by state stay in range.
/// </summary>
public enum AppState
{
    None = -1,
    Boot,
    Title,
    MainMenu,
    Story,
    Battle,
    Download,
    TestIphone5MainMenu,
    Length,
    // Other names the menus load scenes by (each one of the scenes above).
    Home = MainMenu,
    TestHudMainMenu = MainMenu,
    TestMenu = MainMenu,
    MaintenanceStop = MainMenu,
    RunningBattle = Battle,
    BattleTeamRecommended = Battle,
    Scene8 = Story,
    SceneEight = Story,
    Login = Title
}
