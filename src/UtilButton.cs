using UnityEngine.UI;

/// <summary>Button whose click event the scripts reach as m_OnClick.</summary>
public class UtilButton : Button
{
	public ButtonClickedEvent m_OnClick { get { return onClick; } }
}
