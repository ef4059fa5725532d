/*
 * Opens a PopupCardFilter with the staged CardIds and Callback, then records it in the static
 * openPopups list. The two methods differ only in the key and the third InstantiatePopup argument.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ポップアップの管理
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class CardFilterContext
    {
        internal PopupCardFilter CardFilterPopup;
        internal List<uint> CardIds;
        /// <summary>
        /// Receives a List&lt;uint&gt;. It is passed to Open untouched and never invoked here.
        /// </summary>
        internal System.Action<List<uint>> Callback;

        internal void AddHelpTransitionPopup(PopupManager manager)
        {
            CardFilterPopup = PopupManager.InstantiatePopup<PopupCardFilter>("helpTransition", manager, false);
            CardFilterPopup.Open(CardIds, Callback);
            PopupManager.openPopups.Add(CardFilterPopup);
        }

        internal void AddApiPopup(PopupManager manager)
        {
            // Flag true here, unlike AddHelpTransitionPopup.
            CardFilterPopup = PopupManager.InstantiatePopup<PopupCardFilter>("Api", manager, true);
            CardFilterPopup.Open(CardIds, Callback);
            PopupManager.openPopups.Add(CardFilterPopup);
        }
    }
}
