/*
 * Shows a popup that lets the player restore BP or SP with cubes or owned recovery items, then
 * runs the recovery. Open builds one row per option, keeping m_ItemIds in the same order as the
 * row indices. Pressing a row stores its index and closes the popup. The Hidden handler then asks
 * for confirmation and sends the server request. Cubes go through the purchase flow first. On the
 * server's reply, the session values and header UI are updated, a message is shown, and the
 * caller's callback runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupRecovery : PopupBase
{
	[SerializeField]
	[Header("--メッセージ")]
	private Text m_MessageText;

	[Header("--表示アイテム")]
	[SerializeField]
	private PopupRecoveryItem m_Item;

	[SerializeField]
	[Header("--タップスクリーンのオブジェ")]
	private GameObject m_TouchTextObj;

	private static readonly string AskTextKey = "common_stamina_recovery_ask";

	/// <summary>
	/// A value of -1 means no row was picked, so OnHidden does nothing; this is the case after
	/// closing through OnEnter.
	/// </summary>
	private int m_SelectedIndex = -1;

	private Action<int> m_OnRecovered;

	private BuildConfig.PointType m_PointType;

	private List<uint> m_ItemIds;

	/// <summary>
	/// This is never assigned, so it stays 0. The cube row is therefore always index 0, matching
	/// the first entry added to m_ItemIds.
	/// </summary>
	private static readonly int CubeIndex;

	private static readonly string ConfirmTitleKey = "common_conf";

	private static readonly string ConfirmTextKey = "common_ask_use_really";

	private static readonly string RecoveredTitleKey = "common_stamina_recovery_title";

	private static readonly string RecoveredTextKey = "common_stamina_recovered";

	private void OnRecovered()
	{
		SoundManager.PlaySE(11u);
		switch (m_PointType)
		{
		case BuildConfig.PointType.BP:
			// The UI receives the gap between the two values before the session value is raised to
			// match, so these two lines must stay in this order.
			CommonUI.AddBP(UserSession.FOPPBBJHFFB - UserSession.LLJEGAKCLLC, 0.5f);
			UserSession.LLJEGAKCLLC = UserSession.FOPPBBJHFFB;
			break;
		case BuildConfig.PointType.SP:
			UserSession.EAJAAHNCPKH = UserSession.KDAJGCNGECK;
			CommonUI.SetSP(UserSession.EAJAAHNCPKH);
			break;
		}
		string text = string.Format(TextLocalizer.GetText(RecoveredTitleKey), m_PointType);
		string contents = string.Format(TextLocalizer.GetText(RecoveredTextKey), m_PointType);
		PopupManager.ShowMessage(text, contents, close =>
		{
			close();
			if (m_OnRecovered != null)
			{
				m_OnRecovered(0);
			}
		});
	}

	private void OnHidden(PopupBase popup)
	{
		if (m_SelectedIndex == -1)
		{
			return;
		}
		// Choosing cubes while the session count is zero or below shows the shortage popup instead
		// of the confirmation.
		if (CubeIndex == m_SelectedIndex && UserSession.HCNICIEDCKE <= 0)
		{
			PopupManager.ShowPopupLackCube(TextLocalizer.GetText(ConfirmTitleKey), 1);
			return;
		}
		string confirmTitle = TextLocalizer.GetText(ConfirmTitleKey);
		string confirmText = TextLocalizer.GetText(ConfirmTextKey);
		PopupManager.ShowTwoSelect(confirmTitle, confirmText, delegate(bool isYes, Action close)
		{
			if (isYes)
			{
				if (CubeIndex == m_SelectedIndex)
				{
					// The cube path runs the purchase flow first and passes the request as its
					// completion callback.
					ProceedWithCube(RequestRecovery);
				}
				else
				{
					RequestRecovery();
				}
				SoundManager.PlaySE(2u);
			}
			else
			{
				SoundManager.PlaySE(6u);
			}
			close();
		});
	}

	private void ProceedWithCube(Action onComplete)
	{
		PurchaseFlow.ELEJNPIMPBB(1u, (m_PointType == 0) ? PurchaseFlow.ShopItemKind.HealBP : PurchaseFlow.ShopItemKind.HealSP, onComplete);
	}

	protected override void OnButtonPressed(int index)
	{
		SoundManager.PlaySE(2u);
		m_SelectedIndex = index;
		Close();
	}

	public void Open(string title, BuildConfig.PointType pointType, Action<int> onRecovered = null)
	{
		m_PointType = pointType;
		m_TouchTextObj.SetActive(false);
		m_ItemIds = new List<uint>();
		m_OnRecovered = onRecovered;
		m_MessageText.text = string.Format(TextLocalizer.GetText(AskTextKey), pointType);
		m_Item.Init(CubeIndex, 1u, UserSession.HCNICIEDCKE, true);
		m_ItemIds.Add(1u);
		// Owned items are filtered by this type code: 7 for point type 0, otherwise 8.
		int num = ((pointType != 0) ? 8 : 7);
		for (int i = 0; i < UserSession.EEJEAAHJFKK.Count; i++)
		{
			ItemMaster itemMaster = MasterTable<ItemMaster>.Lookup(UserSession.EEJEAAHJFKK[i].MstItemId.ToString());
			if (itemMaster != null && num == itemMaster.HEAMJPIFNMJ && itemMaster.KBMICEHEGDK <= DateTime.Now && itemMaster.JGNAENPLNCK >= DateTime.Now && UserSession.EEJEAAHJFKK[i].Count > 0)
			{
				PopupRecoveryItem popupRecoveryItem = UnityEngine.Object.Instantiate(m_Item, m_Item.transform.parent);
				// Each clone's index is the list count before adding, so a row's index equals its
				// position in m_ItemIds. For example, if two items qualify, the list becomes [1,
				// a, b] and the clones get indices 1 and 2.
				popupRecoveryItem.Init(m_ItemIds.Count, UserSession.EEJEAAHJFKK[i].MstItemId, UserSession.EEJEAAHJFKK[i].Count, false);
				m_ItemIds.Add(UserSession.EEJEAAHJFKK[i].MstItemId);
			}
		}
		ButtonGroup.ResetChildReference();
		Hidden += OnHidden;
		Open(title, OnEnter);
	}

	private void RequestRecovery()
	{
		Hashtable hashtable = new Hashtable();
		hashtable["recoveryType"] = (int)m_PointType;
		hashtable["mstItemID"] = m_ItemIds[m_SelectedIndex];
		// The server is told 1 for the cube row and 2 for any item row.
		hashtable["recoveryItemType"] = ((m_SelectedIndex != CubeIndex) ? 2 : 1);
		Api.Request("common/recovery", hashtable, delegate
		{
			OnRecovered();
		});
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		m_TouchTextObj.SetActive(value: true);
	}

	public void OnEnter()
	{
		m_TouchTextObj.SetActive(value: false);
		// This closes without setting a selection, so no recovery follows.
		Close();
	}
}
