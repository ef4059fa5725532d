/*
 * Sends queued requests one at a time and then destroys its own game object once the queue is
 * empty. ProcessQueue peeks at the head RequestEntry and picks a transport from AllowRetry. When
 * it is false, the entry goes out through WWW, as a form POST if it has headers. When it is true,
 * the entry goes out as a UnityWebRequest GET. On failure the same entry is resent until IsEnabled
 * is false. The entry is removed from pendingRequests only after its success or final failure has
 * been handled, so callers that enqueue must do so before the queue drains.
 */
using System.Security;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

/// <summary>
/// リクエスト
/// </summary>
public partial class Server : MonoBehaviour
{
    /// <summary>
    /// Runs as a coroutine, yielding one frame per poll. The singleton and extraInstances
    /// bookkeeping is undone here when the queue is empty, before the object is destroyed.
    /// </summary>
    private IEnumerator ProcessQueue()
    {
        Api.SetOfflineMode(false);

        while (true)
        {
            // Reset for each new queue entry but not between attempts on the same entry, because
            // the inner loop's continue skips this line.
            int retryCount = 1;

            // キュー終了
            if (pendingRequests.Count == 0)
            {
                // シングルトンの削除
                if (this == Server.sharedInstance)
                    Server.sharedInstance = null;
                else
                    extraInstances.Remove(this);

                // Ends this instance, so a request enqueued after this point needs another Server
                // instance to run it.
                Destroy(gameObject);
                yield break;
            }

            // Peek rather than Dequeue keeps the entry at the head while it is retried. The
            // Dequeue at the end of the outer loop removes it.
            RequestEntry job = pendingRequests.Peek();

            // Each pass is one attempt. A failed attempt on an entry whose IsEnabled is true uses
            // continue to send again, and every other outcome reaches the break.
            while (true)
            {
                Api.SetOfflineMode(false);

                if (!job.AllowRetry)
                {
                    WWW request = null;

                    // A job with no headers is sent as a plain GET with no form.
                    if (job.Headers.Count > 0)
                    {
                        WWWForm form = new WWWForm();

                        // param
                        string secIdx = Server.SerializeSignedParams(job.Headers);
                        // The signed serialization of the headers goes in the "effect" field.
                        form.AddField("effect", secIdx);

                        string param = string.Empty;
                        // The values are joined in the dictionary's enumeration order with no
                        // separator, so the "=" field depends on that order.
                        foreach (DictionaryEntry pair in job.Headers)
                        {
                            param = param + pair.Value.ToString();
                        }
                        form.AddField("=", NumberFormatter.CJMGPMOHCHE(param + Server.cardStatusSuffix));

                        request = new WWW(job.Url, form);
                    }
                    else
                    {
                        request = new WWW(job.Url);
                    }

                    // 応答まで
                    var lastProgress = -1f;
                    var lastUpload = -1f;
                    var lastTime = 0f;
                    // Stall detection: the timer grows only on frames where neither progress value
                    // changed since the last change. Once it passes the threshold, the request is
                    // disposed and set to null, which is then handled like a failure.
                    while (!request.isDone)
                    {
                        if (lastProgress == request.progress && lastUpload == request.uploadProgress)
                        {
                            lastTime += Time.deltaTime;
                            if (lastTime > 1672f)
                            {
                                request.Dispose();
                                request = null;
                                break;
                            }
                        }
                        else
                        {
                            // Any progress restarts the stall timer from this value rather than
                            // from zero.
                            lastTime = 1116f;
                            lastProgress = request.progress;
                            lastUpload = request.uploadProgress;

                            // プログレスコールバック
                            if (job.OnError != null)
                                job.OnError(request);
                        }

                        // 帰ってくるまで停止
                        yield return null;
                    }

                    // Kept as the message when the request timed out with no error text. A request
                    // error replaces it.
                    string errorMSG = "common_conf";
                    if (request != null && !string.IsNullOrEmpty(request.error))
                    {
                        errorMSG = request.error;
                        request.Dispose();
                        request = null;
                    }
                    // 再接続
                    if (request == null)
                    {
                        // 失敗
                        ++retryCount;

                        // 失敗カウントが指定回数を超えている場合
                        if (retryCount >= 6)
                        {
                            retryCount = 0;

                            // Starting at 1, failures raise the count to 2, 3, 4 and 5, and each
                            // of those runs BuildRoutine. The fifth failure reaches 6 and runs the
                            // retry routine instead. After the reset to 0, six more failures pass
                            // before it runs again.
                            yield return StartCoroutine(
                                CreateRetryRoutine()
                            );
                        }
                        else
                        {
                            // 失敗コールバック
                            if (job.BuildRoutine != null)
                                yield return StartCoroutine(
                                    job.BuildRoutine(errorMSG)
                                );
                        }

                        // While IsEnabled stays true the entry is resent. Otherwise completion is
                        // invoked and the entry is dropped without OnSuccess.
                        if (job.IsEnabled)
                            continue;
                        Server.InvokeCompletion(job);
                    }
                    else
                    {
                        // Completion runs before OnSuccess, and the request is disposed right
                        // after OnSuccess returns, so the callback must not keep it.
                        Server.InvokeCompletion(job);

                        // 成功コールバック
                        if (job.OnSuccess != null)
                            job.OnSuccess(
                                request
                            );

                        request.Dispose();
                        request = null;

                        Resources.UnloadUnusedAssets();
                    }
                }
                else
                {
                    // This path always issues a plain GET, ignoring Headers, and reports success
                    // through OnConfigure rather than OnSuccess.
                    var request = UnityWebRequest.Get(job.Url);
                    request.Send();

                    //応答まで
                    var lastProgress = -1f;
                    var lastUpload = -1f;
                    var lastTime = 0f;
                    while (!request.isDone)
                    {
                        // Uses the same stall detection as the WWW path, but with
                        // downloadProgress, its own threshold and reset value, and no progress
                        // callback.
                        if (lastProgress == request.downloadProgress && lastUpload == request.uploadProgress)
                        {
                            lastTime += Time.deltaTime;
                            if (lastTime > 1196f)
                            {
                                request.Dispose();
                                request = null;
                                break;
                            }
                        }
                        else
                        {
                            lastTime = 1558f;
                            lastProgress = request.downloadProgress;
                            lastUpload = request.uploadProgress;
                        }

                        //帰ってくるまで停止
                        yield return null;
                    }
                    string errorMSG = "shop/receiptCheck";
                    if (request != null && !string.IsNullOrEmpty(request.error))
                    {
                        errorMSG = request.error;
                        request.Dispose();
                        request = null;
                    }
                    //再接続
                    if (request == null)
                    {
                        //失敗
                        ++retryCount;

                        //失敗カウントが指定回数を超えている場合
                        if (retryCount >= 7)
                        {
                            // With the threshold at 7 here, the sixth failure on an entry triggers
                            // the first retry routine.
                            retryCount = 0;

                            yield return StartCoroutine(
                                CreateRetryRoutine()
                            );
                        }
                        else
                        {
                            //失敗コールバック
                            if (job.BuildRoutine != null)
                                yield return StartCoroutine(
                                    job.BuildRoutine(
                                        errorMSG
                                    )
                                );
                        }

                        if (job.IsEnabled)
                            continue;
                        Server.InvokeCompletion(job);
                    }
                    else
                    {
                        Server.InvokeCompletion(job);

                        //成功コールバック
                        if (job.OnConfigure != null)
                            job.OnConfigure(
                                request
                            );

                        request.Dispose();
                        request = null;

                        Resources.UnloadUnusedAssets();
                    }
                }

                break;
            }

            // 終了
            {
                // Reached only after the inner loop breaks, so each entry is removed exactly once.
                pendingRequests.Dequeue();
            }
        }
    }
}
