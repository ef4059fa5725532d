// Stand-in for the AppsFlyer Unity SDK (static class AppsFlyer): plain, sends nothing; it records each call
// as "method(args)" in Calls, readable by tests and the host.
using System.Collections.Generic;
using System.Linq;

public static class AppsFlyer
{
    public static readonly List<string> Calls = new List<string>();

    public static void setAppsFlyerKey(string key) => Calls.Add("setAppsFlyerKey(" + key + ")");
    public static void setCurrencyCode(string currencyCode) => Calls.Add("setCurrencyCode(" + currencyCode + ")");
    public static void setAppID(string appleAppId) => Calls.Add("setAppID(" + appleAppId + ")");
    public static void init(string devKey) => Calls.Add("init(" + devKey + ")");
    public static void setCustomerUserID(string id) => Calls.Add("setCustomerUserID(" + id + ")");
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) =>
        Calls.Add("trackRichEvent(" + eventName + ", " + string.Join(", ", eventValues.Select(kv => kv.Key + "=" + kv.Value)) + ")");
}
