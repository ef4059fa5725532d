/// <summary>
/// Opened only through PopupManager, from the prefab of the same name.
/// </summary>
public partial class PopupSkinShipBreakAwayList : PopupBase
{
}
