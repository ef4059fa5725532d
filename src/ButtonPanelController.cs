/// <summary>Whether the shared header and footer button panels show (set at start-up).</summary>
public static class ButtonPanelController
{
    public enum PanelVisibility { Hidden, Visible }
    public static PanelVisibility HeaderVisibility { get; set; }
    public static PanelVisibility FooterVisibility { get; set; }
}
