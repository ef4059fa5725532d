/// <summary>
/// Opened only through PopupManager, with the title, message, rewards and a close callback.
/// </summary>
public partial class PopupADVReward : PopupBase
{
}
