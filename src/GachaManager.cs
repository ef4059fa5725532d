/*
 * Runs a gacha draw from the confirmation popup, through the server request, to the result scene.
 * GachaCheck compares the price with how much of the price currency the user owns, then picks a
 * popup mode and a decide action. For price types 0 and 1, the action runs a settlement flow
 * before ExecGacha; for other types it calls ExecGacha directly; when the user is short on types 0
 * or 1, it opens the shop instead. ExecGacha posts to "gacha/gachaExec", and a non-null response
 * fires the stored callback, fades the BGM and loads the result animation scene. The callback
 * lives in a static field, so each GachaCheck replaces any callback still pending.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GachaManager : MonoBehaviour {
	/// <summary>
	/// Shared across calls: GachaCheck writes it and only the gacha response handler reads it, so
	/// just one callback is held at a time.
	/// </summary>
	private static Action gachaExecutedCallback = null;

	public static void GachaCheck (GachaInfo gachaInfo, GachaDetail gachaDetail, int unionSelectIndex, Action onExecuted = null)
	{
		// Cleared first so that, when onExecuted is null, a callback left from an earlier check
		// cannot fire for this draw.
		gachaExecutedCallback = null;
		if (onExecuted != null)
		{
			gachaExecutedCallback = onExecuted;
		}
		string displayName = string.Empty;
		// For type 4, SubName is the shown name, falling back to DisplayName when SubName is null
		// or empty.
		if (gachaInfo.GachaType == 4)
		{
			if (!string.IsNullOrEmpty(gachaInfo.SubName))
			{
				displayName = gachaInfo.SubName;
			}
			else
			{
				displayName = gachaInfo.DisplayName;
			}
		}
		else
		{
			displayName = gachaInfo.DisplayName;
		}
		int ownedCount = GetOwnedCount(gachaDetail);
		string itemCategoryText = UserSession.GetItemCategoryText((UserDataResponse2.RewardType)gachaInfo.GachaType);
		PopupGachaConsumeConfirm.ConfirmMode mode;
		int diffCount = 0;
		Action onDecide = null;
		// Equal counts are affordable: a price of 10 with 10 owned gives Consume mode with
		// diffCount 0.
		if (gachaDetail.PriceCount <= ownedCount)
		{
			mode = PopupGachaConsumeConfirm.ConfirmMode.Consume;
			diffCount = ownedCount - gachaDetail.PriceCount;
			if (gachaDetail.PriceType == 0 || gachaDetail.PriceType == 1)
			{
				onDecide = delegate
				{
					StartPurchase(gachaDetail.PriceType, gachaInfo.DisplayId, gachaDetail.GachaSetId, unionSelectIndex, gachaInfo, gachaDetail);
				};
			}
			else
			{
				onDecide = delegate
				{
					ExecGacha(gachaInfo.DisplayId, gachaDetail.GachaSetId, unionSelectIndex, gachaInfo);
				};
			}
		}
		else
		{
			// In the NotEnoughItem branch onDecide stays null, so the popup gets no decide action.
			if (gachaDetail.PriceType == 0 || gachaDetail.PriceType == 1)
			{
				mode = PopupGachaConsumeConfirm.ConfirmMode.NotEnoughBillingItem;
				onDecide = delegate
				{
					ShopManager.OpenShop();
				};
			}
			else
			{
				mode = PopupGachaConsumeConfirm.ConfirmMode.NotEnoughItem;
			}
			// Here diffCount is the shortfall: a price of 10 with 3 owned gives 7.
			diffCount = gachaDetail.PriceCount - ownedCount;
		}
		PopupManager.ShowPopupGachaConsumeConfirm(TextLocalizer.GetText(TextKeys.EKCDIOOHJJF, string.Empty), mode, gachaDetail.PriceValue, gachaDetail.PriceCount, ownedCount, diffCount, itemCategoryText, gachaInfo.GachaType, onDecide, displayName, gachaDetail.PrizeCount);
	}

	public static void ShowGachaOnceLimitPopup (string gachaName)
	{
		PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.NJPBPIGGNCH, string.Empty), string.Format(TextLocalizer.GetText(TextKeys.CJGLCENLJHA, string.Empty), gachaName), null, true);
	}

	public static void ShowGachaOnceLimitResultPopup (string gachaName)
	{
		PopupManager.ShowPopupCommonConfirmMessage(TextLocalizer.GetText(TextKeys.BJGCABAKNFM, string.Empty), string.Format(TextLocalizer.GetText(TextKeys.KOILGPLCEHC, string.Empty), gachaName), null, true);
	}

	private static int GetOwnedCount (GachaDetail gachaDetail)
	{
		int ownedCount = 0;
		// Price types 0 and 1 read dedicated session counters; every other type looks up the entry
		// keyed by PriceValue.
		switch (gachaDetail.PriceType)
		{
		case 0:
			ownedCount = UserSession.SecondaryBonus;
			break;
		case 1:
			ownedCount = UserSession.HCNICIEDCKE;
			break;
		default:
			ownedCount = UserSession.FindEntryValue(gachaDetail.PriceValue);
			break;
		}
		return ownedCount;
	}

	private static void StartPurchase (int priceType, uint displayId, uint gachaSetId, int unionSelectIndex, GachaInfo gachaInfo, GachaDetail gachaDetail)
	{
		// The kind depends on whether the price type is 0 and whether the price count is exactly
		// 1. Any count other than 1 maps to a ten kind, so a count of 10 with type 1 yields
		// TenGacha.
		PurchaseFlow.ShopItemKind itemKind = PurchaseFlow.ShopItemKind.OnceGacha;
		if (priceType == 0)
		{
			if (gachaDetail.PriceCount == 1)
			{
				itemKind = PurchaseFlow.ShopItemKind.PayOnceGacha;
			}
			else
			{
				itemKind = PurchaseFlow.ShopItemKind.PayTenGacha;
			}
		}
		else if (gachaDetail.PriceCount == 1)
		{
			itemKind = PurchaseFlow.ShopItemKind.OnceGacha;
		}
		else
		{
			itemKind = PurchaseFlow.ShopItemKind.TenGacha;
		}
		// The draw runs only from this settlement callback, never straight after the flow starts.
		PurchaseFlow.StartSettlementFlow((uint)gachaDetail.PriceCount, itemKind, delegate
		{
			ExecGacha(displayId, gachaSetId, unionSelectIndex, gachaInfo);
		} , null);
	}

	private static void ExecGacha (uint displayId, uint gachaSetId, int unionSelectIndex, GachaInfo gachaInfo)
	{
		Hashtable parameters = new Hashtable();
		parameters["userID"] = UserSession.UserId2;
		parameters["mstGachaDisplayID"] = displayId;
		parameters["gachaSetID"] = gachaSetId;
		Action<object> onResponse = (object response) =>
		{
			OnGachaExecResponse(response, gachaInfo, unionSelectIndex);
		} ;
		// RetryWait is passed as the wait routine and yields for one frame.
		Api.Request("gacha/gachaExec", parameters, onResponse, RetryWait, true);
	}

	private static void OnGachaExecResponse (object response, GachaInfo gachaInfo, int unionSelectIndex)
	{
		// A null response does nothing: no callback runs and the scene does not change.
		if (response != null)
		{
			PopupDataModel resultData = new PopupDataModel(response);
			if (resultData != null)
			{
				if (gachaExecutedCallback != null)
				{
					gachaExecutedCallback();
				}
				SoundManager.FadeOutVolumeBGM(1f);
				Dictionary<string, object> menuParams = new Dictionary<string, object>();
				menuParams.Add("gachaResultList", resultData);
				menuParams.Add("gachaListParam", gachaInfo);
				// A value of -1 means no union selection, so the key is left out of the scene
				// parameters.
				if (unionSelectIndex != -1)
				{
					menuParams.Add("unionSelectIndex", unionSelectIndex);
				}
				// The result scene loads only after the fade-out finishes.
				ScreenManager.FadeOut(delegate
				{
					UnitySceneManager.LoadMenu(SceneId.GachaResultAnimation, menuParams, true);
				} );
			}
		}
	}

	private static IEnumerator RetryWait ()
	{
		yield return null;
	}
}
