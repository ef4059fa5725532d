/*
 * Opens a reward popup. For each reward entry it starts a sprite-loading coroutine whose callback
 * clones the item template under the parent, initialises it and records the load id. It then sets
 * the text, opens with OnEnter, and runs onClose once on close; OnDestroy releases the recorded
 * loads.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;



public partial class PopupADVReward : PopupBase {

	[SerializeField][Header("--報酬アイテム")]
	GameObject m_Item;
	[Header("--報酬アイテムの親")]
	[SerializeField]
	GameObject m_ItemParent;
	[SerializeField][Header("--テキスト")]
	Text m_Lebel;
	System.Action m_OnClose;
	List<ulong> m_LoadIds;

	/// <param name="title">Title.</param>
	/// <param name="text">Text.</param>
	/// <param name="items">Items.</param>
	/// <param name="onClose">On close.</param>
	public void Open (string title, string text, List<RewardPresentEntry> items, System.Action onClose)
	{
		m_OnClose = onClose;
		m_LoadIds = new List<ulong> ();
		gameObject.SetActive (true);
		for(int i=0; i<items.Count; i++)
		{
		    // A per-iteration copy, because lambdas capturing the shared loop variable i would all
		    // see its final value.
		    int index = i;
			StartCoroutine (SpriteLoader.LoadSpriteByMode (
				items [index].RewardValue,
			    (BuildConfig.ItemCategory)items [index].RewardType,
				(ulong loadId, ResourceHandle handle, Sprite sprite) => {
					GameObject item = Instantiate (m_Item);
					NumberFormatter.SetParent (m_ItemParent, item);
					item.GetComponent<RewardItem> ().Init (sprite, items [index].RewardCount, (BuildConfig.ItemCategory)items [index].RewardType, items [index].RewardValue);
					// Kept so OnDestroy can release every loaded sprite.
					m_LoadIds.Add (loadId);
				}
			));
		}
		m_Lebel.text = text;
		Open (title, OnEnter);
		Closed += (PopupBase popup) => {
			if (m_OnClose!=null) {
				m_OnClose();
				// Cleared so the callback runs at most once.
				m_OnClose = null;
			}
		};
	}

	public void OnEnter ()
	{
		if (!IsInteractable)
		{
			SoundManager.PlaySE (2u, false);
			Close ();
		}
	}

	protected override void OnDestroy ()
	{
		base .OnDestroy ();
		// Null when Open was never called.
		if (m_LoadIds != null) {
			for (int i = 0; i < m_LoadIds.Count; i++) {
				SpriteLoader.ReleaseAsset (m_LoadIds [i]);
			}
		}
	}

}
