/// <summary>The Boot scene's BaseScene (the boot steps themselves are the scene's Boot).</summary>
public class BootScene : BaseScene
{
}
