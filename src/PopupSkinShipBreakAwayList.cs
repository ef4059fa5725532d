/// <summary>
/// Opened only through PopupManager, from the prefab of the same name.
/// </summary>
public class PopupSkinShipBreakAwayList : PopupBase
{
}
