/*
 * Fetches the current user's story list and caches it in UserSession.storyList, which all three
 * methods share. RunAPI always sends the request and returns a yield instruction that a coroutine
 * can wait on. GetCacheOrRunAPI skips the request when the cache is filled, and DeleteCache
 * empties it so the next cached call requests again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 可请求获取小说的章节列表信息
/// </summary>
public class StoryListRequester
{
    /// <summary>
    /// 请求接口
    /// </summary>
    /// <param name="storyType">StoryList类型</param>
    /// <param name="onSuccess">请求成功后回调</param>
    /// <param name="onFailed">请求失败后回调</param>
    public static CustomYieldInstruction RunAPI(int storyType, System.Action onSuccess = null, System.Action onFailed = null)
    {
        // 构造参数哈希表
        var hashtable = new Hashtable()
        {
            { "userID", UserSession.UserId },
            { "storyType", storyType },
        };

        // 发起HTTP请求
        bool complete = true;
        // The flag stays true while the request is pending; either callback clears it, which ends
        // the WaitWhile returned below.
        Api.Request(
            "story/storyList",
            hashtable,
            (e) =>
            {
                // The cache is filled before onSuccess runs, so the callback can read
                // UserSession.storyList.
                UserSession.storyList = new DataResponseHandler(e);
                complete = false;

                onSuccess?.Invoke();
            },
            () =>
            {
                complete = false;
                onFailed?.Invoke();
                return (IEnumerator)null;
            });

        return new WaitWhile(() => complete);
    }

    /// <summary>
    /// 若当前有缓存，则本地写代码调用onSuccess，否则请求API
    /// </summary>
    /// <param name="storyType">StoryList类型</param>
    /// <param name="onSuccess">请求成功后回调</param>
    /// <param name="onFailed">请求失败后回调</param>
    public static CustomYieldInstruction GetCacheOrRunAPI(int storyType, System.Action onSuccess = null, System.Action onFailed = null)
    {
        if (UserSession.storyList != null)
        {
            onSuccess?.Invoke();
            // No request is made here, and returning null lets a coroutine's yield continue
            // without waiting on one.
            return null;
        }
        else
        {
            return RunAPI(storyType, onSuccess, onFailed);
        }
    }

    /// <summary>
    /// 删除已经缓存的数据
    /// </summary>
    public static void DeleteCache()
    {
        UserSession.storyList = null;
    }
}
