/*
 * Queues HTTP requests on hidden Unity objects and works through each queue one entry at a time in
 * a coroutine, alongside helpers that build plain and signed query strings. Request and
 * RequestDownload either reuse the shared instance or create a named extra one, enqueue a
 * RequestEntry, and start that instance's worker if none is running. The worker sends the head
 * entry, abandons it after 15 seconds without progress change, calls its callbacks on success and
 * retries on failure. When its queue is empty, the worker destroys its own GameObject. Signed
 * strings end with an "h" value hashed from the concatenated parameter values plus the salt set by
 * SetHash.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;

public partial class Server : MonoBehaviour
{
	private const float retryDelaySeconds = 15.0f;

	private void Awake()
	{
		// Awake runs inside AddComponent, so the queue exists before Request enqueues into it on
		// the next line of the caller.
		pendingRequests = new Queue<RequestEntry>();
		workerCoroutine = null;
		// Keeps the object alive across scene loads so a queue in progress survives them.
		MonoBehaviour.DontDestroyOnLoad(this.gameObject);
	}




	/// <summary>
	/// The worker clears this when its queue empties, so the next singleton Request builds a fresh
	/// object.
	/// </summary>
	private static Server sharedInstance = null;
	/// <summary>
	/// Tracked so PendingCount can include them; each worker removes its own instance when its
	/// queue empties.
	/// </summary>
	private static List<Server> extraInstances = new List<Server>();
	private static string cardStatusSuffix = string.Empty;

	/// <summary>
	/// The uint f is stored as userData and handed back to finishAction. With singleton false,
	/// every call makes a new object with its own queue and worker, running alongside the shared
	/// queue.
	/// </summary>
	public static void Request(string url, Hashtable hash, Action<uint> finishAction, Action<WWW> successAction, Action<WWW> progressAction, Func<string, IEnumerator> errorAction, bool isErrorContinue, uint f, bool singleton = true, string obj_name = "")
	{
		Server server = null;

		if (singleton)
		{
			if (null == sharedInstance)
			{
				GameObject go = new GameObject("Server");
				sharedInstance = go.AddComponent<Server>();
			}

			server = sharedInstance;
		}
		else
		{
			GameObject go = new GameObject("Server_" + obj_name);
			server = go.AddComponent<Server>();

			go.hideFlags = HideFlags.HideInHierarchy;
			extraInstances.Add(server);
		}

		var p = new RequestEntry();

		p.url = url;
		// A null hash becomes an empty table, which the worker sends as a plain GET without a
		// form.
		p.parameters = (hash != null) ? hash : new Hashtable();
		p.onSuccess = finishAction;
		p.onWwwComplete = successAction;
		p.onProgress = progressAction;
		p.onError = errorAction;
		p.retryOnFail = isErrorContinue;
		p.userData = f;
		p.isDownload = false;

		server.pendingRequests.Enqueue(p);

		// One worker per instance; later calls only enqueue and are handled after earlier entries
		// finish.
		if (null == server.workerCoroutine)
			server.workerCoroutine = server.StartCoroutine(server.CreateDownloadRoutine());
	}

	public static void Request(string url, Hashtable hash, Action<uint> finishAction, Action<WWW> successAction, Func<string, IEnumerator> errorAction, bool isErrorContinue, uint f, bool singleton = true, string obj_name = "")
	{
		Request(url, hash, finishAction, successAction, null, errorAction, isErrorContinue, f, singleton, obj_name);
	}

	/// <summary>
	/// Download entries have no parameters and fetch the URL as given; the download branch stores
	/// progressAction but never invokes it.
	/// </summary>
	public static void RequestDownload(string url, Action<uint> finishAction, Action<UnityWebRequest> downloadAction, Action<WWW> progressAction, Func<string, IEnumerator> errorAction, bool isErrorContinue, uint f, bool singleton = true, string obj_name = "")
	{
		Server server = null;

		if (singleton)
		{
			if (null == sharedInstance)
			{
				GameObject go = new GameObject("Server");
				sharedInstance = go.AddComponent<Server>();
			}

			server = sharedInstance;
		}
		else
		{
			GameObject go = new GameObject("Server_" + obj_name);
			server = go.AddComponent<Server>();

			go.hideFlags = HideFlags.HideInHierarchy;
			extraInstances.Add(server);
		}

		var p = new RequestEntry();

		p.url = url;
		p.parameters = new Hashtable();
		p.onSuccess = finishAction;
		p.onWebRequestComplete = downloadAction;
		p.onProgress = progressAction;
		p.onError = errorAction;
		p.retryOnFail = isErrorContinue;
		p.userData = f;
		p.isDownload = true;

		server.pendingRequests.Enqueue(p);

		if (null == server.workerCoroutine)
			server.workerCoroutine = server.StartCoroutine(server.CreateDownloadRoutine());
	}

	private IEnumerator CreateDownloadRoutine()
	{
		Api.SetRequestingFlagAlt(true);

		while (true)
		{
			// Declared per entry, so failures accumulate across retries of the same head entry and
			// restart at zero for the next.
			int retryCount = 0;

			if (0 == pendingRequests.Count)
			{
				if (this == sharedInstance)
					sharedInstance = null;
				else
					extraInstances.Remove(this);

				Destroy(this.gameObject);
				yield break;
			}

			// Peek, not Dequeue, so the entry stays counted by PendingCount until it is handled.
			var _queue_peek = pendingRequests.Peek();

			while (true)
			{
				Api.ApplyOfflineMode(false);

				if (_queue_peek.isDownload)
				{
					UnityWebRequest request = UnityWebRequest.Get(_queue_peek.url);
					request.Send();

					float p = 0.0f;
					float dp = 1.0f;
					float timer = 0.0f;

					while (false == request.isDone)
					{
						// The timer grows only while both progress values match the last recorded
						// ones, and any change resets it. Progress frozen at 0.4 for over 15
						// seconds disposes the request and nulls it, which the code below treats
						// as a failure.
						if (p == request.downloadProgress && dp == request.uploadProgress)
						{
							timer += Time.deltaTime;

							if (timer > retryDelaySeconds)
							{
								request.Dispose();
								request = null;
								break;
							}
						}
						else
						{
							timer = 0.0f;
							p = request.downloadProgress;
							dp = request.uploadProgress;
						}

						yield return null;
					}

					// Default error text passed to onError when the stall check, not the request,
					// ended the attempt.
					string error = "userCardDataList";

					if (null != request && false == string.IsNullOrEmpty(request.error))
					{
						error = request.error;
						request.Dispose();
						request = null;
					}

					if (null != request)
					{
						// The request is disposed right after the callback, so
						// onWebRequestComplete must read its data before returning.
						InvokeCompletion(_queue_peek);

						if (null != _queue_peek.onWebRequestComplete)
							_queue_peek.onWebRequestComplete(request);

						request.Dispose();
						request = null;

						Resources.UnloadUnusedAssets();
						break;
					}

					++retryCount;

					// Each second consecutive failure runs the retry routine in place of onError
					// and resets the count: failures 1, 2, 3, 4 give onError, retry routine,
					// onError, retry routine.
					if (retryCount >= 2)
					{
						retryCount = 0;

						yield return StartCoroutine(CreateRetryRoutine());
					}
					else if (null != _queue_peek.onError)
					{
						yield return StartCoroutine(_queue_peek.onError(error));
					}
				}
				else
				{
					WWW www = null;

					// Entries with parameters are POSTed as a signed string plus a second hash
					// field; empty tables are sent as a GET.
					if (_queue_peek.parameters.Count > 0)
					{
						var form = new WWWForm();
						var str_parameter = SerializeSignedParams(_queue_peek.parameters);
						form.AddField("appVersion", str_parameter);

						string str = string.Empty;
						foreach (DictionaryEntry entry in _queue_peek.parameters)
							str += entry.Value.ToString();

						// This field hashes the values alone plus cardStatusSuffix, not
						// signingSalt.
						form.AddField("cardStatus", NumberFormatter.ComputeHash(str + cardStatusSuffix));
						www = new WWW(_queue_peek.url, form);
					}
					else
						www = new WWW(_queue_peek.url);

					float p = 0.0f;
					float dp = 1.0f;
					float timer = 0.0f;

					while (false == www.isDone)
					{
						if (p == www.progress && dp == www.uploadProgress)
						{
							timer += Time.deltaTime;

							if (timer > retryDelaySeconds)
							{
								www.Dispose();
								www = null;
								break;
							}
						}
						else
						{
							timer = 0.0f;
							p = www.progress;
							dp = www.uploadProgress;

							// Fires only on frames where either progress value changed.
							if (null != _queue_peek.onProgress)
								_queue_peek.onProgress(www);
						}

						yield return null;
					}

					string error = "Base Layer.";

					if(null != www && false == string.IsNullOrEmpty(www.error))
					{
						error = www.error;
						www.Dispose();
						www = null;
					}

					if (null != www)
					{
						InvokeCompletion(_queue_peek);

						if (null != _queue_peek.onWwwComplete)
							_queue_peek.onWwwComplete(www);

						www.Dispose();
						www = null;

						Resources.UnloadUnusedAssets();
						break;
					}

					++retryCount;

					// The WWW branch tolerates more: failures 1 to 5 call onError, and the sixth
					// runs the retry routine and resets the count.
					if (retryCount >= 6)
					{
						retryCount = 0;

						yield return StartCoroutine(CreateRetryRoutine());
					}
					else if (null != _queue_peek.onError)
					{
						yield return StartCoroutine(_queue_peek.onError(error));
					}
				}

				// Reached only after a failure, since success breaks earlier. Without retryOnFail
				// the entry still gets onSuccess(userData) and is dropped after one attempt; with
				// it the same entry is sent again.
				if (false == _queue_peek.retryOnFail)
				{
					InvokeCompletion(_queue_peek);
					break;
				}
			}

			pendingRequests.Dequeue();
		}
	}

	private Queue<RequestEntry> pendingRequests;
	private Coroutine workerCoroutine;

	private IEnumerator CreateRetryRoutine()
	{
		return new EmptyRoutine();
	}

	private static void InvokeCompletion(RequestEntry entry)
	{
		if (null != entry.onSuccess)
			entry.onSuccess(entry.userData);
	}

	/// <summary>
	/// Sums queued entries over the shared and extra instances, including each entry currently
	/// being sent.
	/// </summary>
	public static int PendingCount
	{
		get
		{
			int count = (null == sharedInstance) ? 0 : sharedInstance.pendingRequests.Count;
			int extra = 0;

			foreach (Server server in extraInstances)
				extra += server.pendingRequests.Count;

			return count + extra;
		}
	}



	private static string signingSalt = "SIGNING_SALT_PLACEHOLDER";

	/// <summary>
	/// Changes the salt for every signed string built after this call.
	/// </summary>
	public static void SetHash(string value)
	{
		signingSalt = value;
	}

	#region ParameterAdd

	/// <summary>
	/// No encoding or hash: url "a" with {x:1} gives "a?x=1". Pair order follows Hashtable
	/// enumeration.
	/// </summary>
	public static string DirectParameterAdd(string url, Hashtable hash)
	{
		string str_parameter = string.Empty;

		bool prefix = true;

		foreach (DictionaryEntry entry in hash)
		{
			str_parameter += (prefix ? "?" : "&") + entry.Key.ToString() + "=" + entry.Value.ToString();
			prefix = false;
		}

		return url + str_parameter;
	}

	/// <summary>
	/// Joins pairs with NumberFormatter separators and appends an "h" pair. Its value is
	/// ComputeHash of all values, concatenated in the same enumeration order, plus signingSalt. The
	/// whole string then passes through NumberFormatter.Encode.
	/// </summary>
	private static string SerializeSignedParams(Hashtable hash)
	{
		string str_parameter = string.Empty;

		bool prefix = true;
		string hashValues = string.Empty;

		foreach (DictionaryEntry entry in hash)
		{
			str_parameter += (prefix ? string.Empty : NumberFormatter.ParamSeparator) + entry.Key.ToString() + NumberFormatter.KeyValueSeparator + entry.Value.ToString();
			hashValues += entry.Value.ToString();
			prefix = false;
		}

		str_parameter += (prefix ? string.Empty : NumberFormatter.ParamSeparator) + "h" + NumberFormatter.KeyValueSeparator + NumberFormatter.ComputeHash(hashValues + signingSalt);

		return NumberFormatter.Encode(str_parameter);
	}

	/// <summary>
	/// The entire encoded string travels as the single query parameter p.
	/// </summary>
	public static string WebParameterAdd(string url, Hashtable hash)
	{
		string str_parameter = SerializeSignedParams(hash);
		string p = "?p=" + str_parameter;

		return url + p;
	}

	/// <summary>
	/// Signs like SerializeSignedParams but keeps readable query syntax and skips encoding: {x:1}
	/// gives "?x=1&amp;h=" followed by the hash of "1" plus the salt.
	/// </summary>
	public static string WebParameterNoEncryptAdd(string url, Hashtable hash)
	{
		string str_parameter = string.Empty;

		bool prefix = true;
		string hashValues = string.Empty;

		foreach (DictionaryEntry entry in hash)
		{
			str_parameter += (prefix ? "?" : "&") + entry.Key.ToString() + "=" + entry.Value.ToString();
			hashValues += entry.Value.ToString();
			prefix = false;
		}

		str_parameter += (prefix ? "" : "&") + "h=" + NumberFormatter.ComputeHash(hashValues + signingSalt);

		return url + str_parameter;
	}
	#endregion
}
