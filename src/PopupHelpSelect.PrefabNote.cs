/// <summary>
/// Created from the "PopupBattleHelpSelect" prefab, not one named after this class.
/// </summary>
public partial class PopupHelpSelect : PopupBase
{
}
