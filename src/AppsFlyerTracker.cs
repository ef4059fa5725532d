/*
 * Static wrapper around the AppsFlyer SDK that sets the app's identifiers and sends in-game
 * events. InitAppsFlyerWithJapanKeys configures the SDK. The many ApplyCustomerIdOn methods each
 * copy the current UserSession.UserId into AppsFlyer as the customer user ID. The three Send
 * methods all pass their arguments unchanged to TrackPurchaseCurrency, which builds the event
 * parameters and sends one rich event.
 */
using System.Collections.Generic;

public class AppsFlyerTracker
{
	/// <summary>
	/// Each member's name is sent as the event name through ToString, so renaming a member changes
	/// what AppsFlyer receives.
	/// </summary>
	public enum TrackedEvent
	{
		af_level_achieved = 0,
		af_patchdl = 1,
		af_accountmake = 2,
		af_charactormake = 3,
		af_tutorial = 4,
		af_tutorial_end = 5,
		af_stage_archieved = 6,
		af_stone_use = 7,
		af_purchase = 8
	}

	private static readonly string LevelKey = "af_level";

	private static readonly string ContentIdKey = "af_content_id";

	private static readonly string StageKey = "af_stage";

	private static readonly string StoneKey = "af_stone";

	private static readonly string ValueKey = "af_value";

	private static readonly string CurrencyKey = "af_currency";

	private static readonly string RevenueKey = "af_revenue";

	private static readonly string QuantityKey = "af_quantity";

	/// <summary>
	/// This and every other ApplyCustomerIdOn method are identical; the ID is read at call time, so
	/// calling after a user change sends the new ID.
	/// </summary>
	public static void ApplyCustomerIdOnStart()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void ApplyCustomerIdOnResume()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	/// <summary>
	/// The value parameter defaults to an empty string, which is then stored as the parameter value
	/// unchanged.
	/// </summary>
	public static void SendCurrencyEvent(TrackedEvent trackedEvent, string value = "")
	{
		TrackPurchaseCurrency(trackedEvent, value);
	}

	/// <summary>
	/// Key, currency and app ID are all set before init is called.
	/// </summary>
	public static void InitAppsFlyerWithJapanKeys()
	{
		AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setCurrencyCode("JPY");
		AppsFlyer.setAppID("YOUR_APP_ID");
		AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY");
	}

	public static void ApplyCustomerIdOnRefresh()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void ApplyCustomerIdOnPause()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void SendPurchaseEvent(TrackedEvent trackedEvent, string value = "")
	{
		TrackPurchaseCurrency(trackedEvent, value);
	}

	public static void ApplyCustomerIdOnLogout()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void ApplyCustomerIdOnLoad()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void ApplyCustomerIdOnSwitch()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void ApplyCustomerIdOnBoot()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void ApplyCustomerIdOnSync()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void ApplyCustomerIdOnNewSession()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	/// <summary>
	/// Builds a new dictionary on each call; the event type decides which single key holds value,
	/// and a purchase adds two more keys.
	/// </summary>
	public static void TrackPurchaseCurrency(TrackedEvent trackedEvent, string value)
	{
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		switch (trackedEvent)
		{
		// For example, af_purchase with value "480" sends {af_currency: JPY, af_revenue: 480,
		// af_quantity: 1}; the quantity is always "1".
		case TrackedEvent.af_purchase:
			dictionary.Add(CurrencyKey, "JPY");
			dictionary.Add(RevenueKey, value);
			dictionary.Add(QuantityKey, "1");
			break;
		case TrackedEvent.af_level_achieved:
			dictionary.Add(LevelKey, value);
			break;
		case TrackedEvent.af_tutorial:
			dictionary.Add(ContentIdKey, value);
			break;
		case TrackedEvent.af_stage_archieved:
			dictionary.Add(StageKey, value);
			break;
		case TrackedEvent.af_stone_use:
			dictionary.Add(StoneKey, value);
			break;
		// af_patchdl, af_accountmake, af_charactormake and af_tutorial_end reach this branch and
		// use af_value.
		default:
			dictionary.Add(ValueKey, value);
			break;
		}
		AppsFlyer.trackRichEvent(trackedEvent.ToString(), dictionary);
	}

	public static void ApplyCustomerIdOnCreate()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void ApplyCustomerIdOnUpdate()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void ApplyCustomerIdOnConfig()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void ApplyCustomerIdOnAccount()
	{
		AppsFlyer.setCustomerUserID(UserSession.UserId.ToString());
	}

	public static void SendPaymentEvent(TrackedEvent trackedEvent, string value = "")
	{
		TrackPurchaseCurrency(trackedEvent, value);
	}
}
