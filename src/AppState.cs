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
    Length
}
