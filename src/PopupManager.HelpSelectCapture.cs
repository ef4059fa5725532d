/*
 * Opens a PopupHelpSelect for one of two string keys, initialises it with this capture's selected
 * index and selected and cancel callbacks, then appends it to openPopups.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class HelpSelectCapture
    {
        internal void ShowStoryVoiceSelect(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("story_voice_id", manager, false);
            Popup.Init(SelectedIndex, OnSelected, OnCancel);
            openPopups.Add(Popup);
        }

        internal void ShowUnionSelect(PopupManager manager)
        {
            Popup = InstantiatePopup<PopupHelpSelect>("mst_union_id", manager, true);
            Popup.Init(SelectedIndex, OnSelected, OnCancel);
            openPopups.Add(Popup);
        }
    }
}
