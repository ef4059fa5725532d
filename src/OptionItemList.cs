/*
 * Shows the user's item list in a menu screen. Init subscribes to session refresh events and
 * requests the list, and the response is parsed in a coroutine. That coroutine either shows the
 * empty-list text or builds one view per item and passes the count to the list creator. The
 * creator fills each row through SetItem, which reads the view array by index, so the array is
 * filled before the creator is initialised. OnDestroy unsubscribes and releases every view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class OptionItemList : BaseMenu
{
	[SerializeField]
	[Header("--アイテムリスト")]
	private ItemListCreator m_ItemListCreator;

	[SerializeField]
	[Header("--アイテムリストアイテムプレハブ")]
	private OptionItemListItem m_ItemListItemOrigin;
	[Header("--アイテム無しテキスト")]
	[SerializeField]
	private Text m_TextItemListEmpty;
	private const string ITEM_TXT_EMPTY = "option_itemlist_empy";
	private const string ITEM_TXT_TITLE = "option_itemlist_title";
	private RectTransform m_ItemListItemOriginRect;
	private UserDataLoader m_ItemListData;
	private ItemListView[] m_ItemListItemData;

	public override void Init(Dictionary<string, object> args)
	{
		base.Init(args);
		// Both refresh events share one handler, and OnDestroy removes both subscriptions.
		UserSession.OnDataRefresh += new Action(OnItemListRefresh);
		UserSession.OnSubRefresh += new Action(OnItemListRefresh);
		m_ItemListItemOriginRect = m_ItemListItemOrigin.GetComponent<RectTransform>();
		// The fade-in starts only after the response coroutine has built the list or shown the
		// empty text.
		RequestItemList(delegate
		{
			ScreenManager.FadeIn(delegate
			{
				ScreenManager.FNOHEOJKIOF = false;
			});
		});
		CommonUI.Show(CommonUI.PageKind.Story);
		CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutB);
		CommonUI.ShowTitle(CommonUI.ContentCategory.Other, TextLocalizer.GetText(ITEM_TXT_TITLE, "アイテム"));
		CommonUI.ShowHome();
		CommonUI.HideFooter();
	}

	protected override void OnBack()
	{
		base.OnBack();
		// Set to true before fading out, the reverse of the false set after Init's fade-in.
		ScreenManager.FNOHEOJKIOF = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
		});
	}

	private void OnDestroy()
	{
		UserSession.OnDataRefresh -= new Action(OnItemListRefresh);
		UserSession.OnSubRefresh -= new Action(OnItemListRefresh);
		if (m_ItemListItemData != null)
		{
			int count = m_ItemListItemData.Length;
			for (int i = 0; i < count; i++)
			{
				m_ItemListItemData[i].ReleaseSelected();
			}
		}
	}

	private void RequestItemList(Action onComplete)
	{
		Hashtable parameters = new Hashtable
		{
			{
				"userID",
				UserSession.UserId
			}
		};
		Api.Request("item/itemList", parameters, delegate(object bodyObj)
		{
			// The response is parsed in a coroutine, and onComplete runs once that coroutine has
			// built the rows or shown the empty text.
			StartCoroutine(OptionItemListResponse(bodyObj, delegate
			{
				onComplete?.Invoke();
			}));
		}, null);
	}

	private void OnItemListRefresh()
	{
		// Raises the loading count, which the completion callback lowers again once the new list
		// is in place.
		ScreenManager.LoadingAddCount();
		// Old rows are destroyed before the new request, so rebuilt rows do not pile up on them.
		for (int i = 0; i < m_ItemListCreator.GetContents().Count; i++)
		{
			GameObject.Destroy(m_ItemListCreator.GetContents()[i]);
		}
		RequestItemList(delegate
		{
			ScreenManager.LoadingSubCount();
		});
	}

	private void SetItem(int index, GameObject self)
	{
		self.GetComponent<OptionItemListItem>().Set(m_ItemListItemData[index]);
	}

	private IEnumerator OptionItemListResponse(object bodyObj, Action action)
	{
		m_ItemListData = new UserDataLoader(bodyObj);
		int itemCount = m_ItemListData.UserItems.Count;
		// With zero items only the empty text is shown, and the creator is not initialised, so no
		// rows are created.
		if (itemCount <= 0)
		{
			m_TextItemListEmpty.text = TextLocalizer.GetText(ITEM_TXT_EMPTY, "FAQ未登録です");
			m_TextItemListEmpty.gameObject.SetActive(value: true);
			action();
			yield break;
		}
		m_TextItemListEmpty.gameObject.SetActive(value: false);
		m_ItemListItemData = new ItemListView[itemCount];
		for (int i = 0; i < itemCount; i++)
		{
			m_ItemListItemData[i] = new ItemListView();
			// Each view's fetch runs as its own coroutine and is not awaited before the creator is
			// initialised.
			StartCoroutine(m_ItemListItemData[i].CreateFetchRoutine(m_ItemListData.UserItems[i]));
		}
		// For example, three items give views 0 to 2, and the creator calls SetItem with those
		// indices to fill its rows.
		m_ItemListCreator.Init(itemCount, m_ItemListItemOriginRect, SetItem, null, true);
		action();
		yield return null;
	}
}
