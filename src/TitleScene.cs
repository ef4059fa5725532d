/// <summary>The Title scene's BaseScene (the title screen itself is the scene's TitleMenu).</summary>
public class TitleScene : BaseScene
{
}
