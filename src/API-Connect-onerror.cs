/*
 * Shows a confirm/cancel alert once no nested popups remain, passing only the non-empty title and
 * message as text lines, and waits for it to close.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Api : SingletonMonoBehaviour<Api> {

	public IEnumerator ShowAlertPopup(string title, string message, string confirmLabel, string cancelLabel, System.Action<int> onConfirm) {
		while(PopupAlert.HasNestedPopups()) {
			yield return null;
		}

		var names = new List<string>();
		if(!string.IsNullOrEmpty(title)) {
			names.Add(title);
		}

		if(!string.IsNullOrEmpty(message)) {
			names.Add(message);
		}

		var popup = PopupManager.ShowPopupAlert(confirmLabel, cancelLabel
			, (result) => {
				if(onConfirm != null) onConfirm(result);
			}, names.ToArray());
		PopupManager.SetFrontHierarchy(popup);
		yield return popup.WaitClose();
		
		// Runs only after the popup has closed, so offline mode is cleared whichever button was
		// pressed.
		Api.IsOfflineMode = false;

	}
}
