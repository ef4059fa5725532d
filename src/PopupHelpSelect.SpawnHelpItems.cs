/*
 * Coroutine that spawns one help item per entry in helpResults, waiting for each card sprite to
 * load before initializing that item, then refreshes the button group and enables scrolling one
 * frame later.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PopupHelpSelect : PopupBase
{
	private IEnumerator<object> SpawnHelpItems()
	{
		for (int index = 0; index < helpResults.Count; index++)
		{
			GameObject itemObject = GameObject.Instantiate(m_HelperPref);
			itemObject.transform.SetParent(m_HelpParent);
			ArrayUtility.LocalPos(itemObject.transform, new Vector3(0f, 0f, 0f));
			ArrayUtility.LocalScale(itemObject.transform, new Vector3(1f, 1f, 1f));
			helpItems.Add(itemObject.GetComponent<HelpSelectItem>());
			// Yielding on the load makes items spawn and initialize one at a time, in list order.
			yield return StartCoroutine(SpriteLoader.LoadSpriteByIdQueued(helpResults[index].CardId, delegate(ulong handleId, ResourceHandle handle, Sprite sprite)
			{
				itemObject.GetComponent<HelpSelectItem>().Init(index, helpResults[index], sprite, delegate
				{
					// The first Init callback hides this popup.
					gameObject.SetActive(false);
				}, OnButtonPressed);
				loadedHandles.Add(handleId);
			}));
		}
		ButtonGroup.ResetChildReference();
		yield return null;
		// Scrolling is turned on only after all items exist and a frame has passed.
		m_ScrollSe.ScrollEnabled = true;
	}
}
