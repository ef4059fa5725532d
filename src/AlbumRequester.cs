/*
 * Requests the current user's album list, keeps the parsed EntryCollection in a static cache, and
 * returns a yield instruction that a coroutine can wait on until the request ends.
 * GetCacheOrRunAPI reuses the cache when it is set, and DeleteCache makes the next call request
 * again.
 */
using System.Collections;
using UnityEngine;

public class AlbumRequester
{
    private static EntryCollection s_Cache;

    public static CustomYieldInstruction RunAPI(System.Action<EntryCollection> onSuccess = null, System.Action onFailed = null)
    {
        // Stays true until either callback clears it, which ends the WaitWhile.
        bool fin = true;
        Hashtable param = new Hashtable();
        param["userID"] = UserSession.UserId;
        Api.Request("album/albumList", param, data => { s_Cache = new EntryCollection(data); fin = false; if (onSuccess != null) onSuccess(s_Cache); }, () =>
        {
            fin = false;
            if (onFailed != null) onFailed();
            return null;
        });
        return new WaitWhile(() => fin);
    }
    public static EntryCollection GetCache()
    {
        return s_Cache;
    }
    public static CustomYieldInstruction GetCacheOrRunAPI(System.Action<EntryCollection> onSuccess = null, System.Action onFailed = null)
    {
        if (s_Cache != null)
        {
            onSuccess?.Invoke(s_Cache);
            // On a cache hit, onSuccess has already run synchronously, so there is nothing to wait
            // on.
            return null;
        }
        else
            return RunAPI(onSuccess, onFailed);
    }
    public static void DeleteCache()
    {
        s_Cache = null;
    }
}
