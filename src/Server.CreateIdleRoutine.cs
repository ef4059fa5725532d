/*
 * Runs a queue of pending HTTP requests one at a time inside a Unity coroutine, then destroys its
 * own game object once the queue is empty. Each request is sent either as a WWW call or, for
 * downloads, as a UnityWebRequest GET. A request is aborted when its progress stalls. Failures can
 * be retried, and the completion callbacks run once the request succeeds or is given up.
 */
using System ;
using System.Collections ;
using System.Collections.Generic ;
using UnityEngine ;
using UnityEngine.Networking;
using System.Xml.Serialization ;
using System.Security.Cryptography.X509Certificates;

public partial class Server : MonoBehaviour
{
	IEnumerator CreateIdleRoutine()
	{
		while(true)
		{
			// The failure count restarts for each request but carries over across its retries.
			int repeatCount = 0;

			if (pendingRequests.Count == 0)
			{
				// Before the server destroys itself, it clears the shared reference if it is that
				// instance, or leaves the extra-instance list.
				if (this == Server.sharedInstance) Server.sharedInstance = null;
				else Server.extraInstances.Remove(this);
				
				Destroy(gameObject);
				
				yield break;
			}
			
			// Peek keeps the request at the head of the queue while it is being worked on; it is
			// removed only at the end of the outer loop.
			RequestEntry request = pendingRequests.Peek();

			bool retryRequest = true;
			while( retryRequest )
			{
				retryRequest = false;

				Api.ApplyOfflineMode(false);

				if( !request.isDownload ) {
					WWW www = null;
					
					if(request.parameters.Count>0)
					{
						WWWForm reqform = new WWWForm();
						// Field "p" carries the serialized parameters, and field "h" carries a
						// hash of every parameter value joined in enumeration order, with
						// cardStatusSuffix appended.
						string jstr = SerializeSignedParams(request.parameters);
						reqform.AddField("p", jstr);
						
						string cryptSalt = string.Empty;
						foreach ( DictionaryEntry item in request.parameters ) {
							cryptSalt += item.Value.ToString() ;
						}
						
						reqform.AddField("h", (NumberFormatter.ComputeHash( cryptSalt + cardStatusSuffix )));

						www = new WWW( request.url, reqform );
						
					}else {
						www = new WWW( request.url );
					}
					
					var prevProgress = 0f;
					var prevUploadProgress = 0f;
					var noProgressTime = 0f;
					while(!www.isDone)
					{
						// The stall timer grows only while neither download nor upload progress
						// changes. With retryDelaySeconds of 10, about 10 seconds without movement
						// abort the request, and any movement resets the timer.
						if ( prevProgress == www.progress && prevUploadProgress == www.uploadProgress ) {
							noProgressTime += Time.deltaTime;
							
							if ( noProgressTime > retryDelaySeconds )
							{
								www.Dispose();
								www = null;
								
								break;
							}

							yield return null;
							continue;
						}
						noProgressTime = 0f;
						prevProgress = www.progress ;
						prevUploadProgress = www.uploadProgress ;

						if( request.onProgress != null )
							request.onProgress( www );
						
						yield return null;
					}

					// A stalled request has no error text, so it falls back to "Network error."
					var retMsg = www == null || String.IsNullOrEmpty(www.error) ? "Network error." : www.error;
					if ( www != null && !String.IsNullOrEmpty(www.error) ) {
						www.Dispose();
						www = null;
					}

					if( www == null )
					{
						repeatCount++;
						
						// On the fifth failure onError is skipped and the retry routine runs
						// before the retry decision.
						if ( repeatCount >= 5 ) {
							repeatCount = 0;
							yield return StartCoroutine( CreateRetryRoutine() );
						}
						else if ( request.onError != null ) {
							yield return StartCoroutine( request.onError( retMsg ) );
						}
						
						// With retryOnFail, failures one to four call onError, the fifth runs the
						// retry routine and resets the count, and the sixth calls onError again.
						if ( request.retryOnFail ) {
							retryRequest = true;
						} else {
							InvokeCompletion( request );
						}
					}
					else
					{
						// Completion runs before onWwwComplete, so that handler sees the request
						// already completed.
						InvokeCompletion( request );
						
						if( request.onWwwComplete != null )
							request.onWwwComplete( www );

						www.Dispose();
						www = null;
						Resources.UnloadUnusedAssets();
					}

				} else {
					UnityWebRequest www = UnityWebRequest.Get(request.url);
					www.Send();
					
					var prevProgress = 0f;
					var prevUploadProgress = 0f;
					var noProgressTime = 0f;
					while(!www.isDone)
					{
						if ( prevProgress == www.downloadProgress && prevUploadProgress == www.uploadProgress ) {
							noProgressTime += Time.deltaTime;
								
							if ( noProgressTime > retryDelaySeconds )
							{
								www.Dispose();
								www = null;
							
								break;
							}
					        
							yield return null;
							continue;
						}
						noProgressTime = 0f;
						prevProgress = www.downloadProgress ;
						prevUploadProgress = www.uploadProgress ;
						
						yield return null;
					}

					var retMsg = www == null || String.IsNullOrEmpty(www.error) ? "Network error." : www.error;
					if ( www != null && !String.IsNullOrEmpty(www.error) ) {
						www.Dispose();
						www = null;
					}

					if( www == null )
					{
						repeatCount++;

						if ( repeatCount >= 5 ) {
							repeatCount = 0;
							yield return StartCoroutine( CreateRetryRoutine() );
						}
						else if ( request.onError != null ) {
							yield return StartCoroutine( request.onError( retMsg ) );
						}
						
						if ( request.retryOnFail ) {
							retryRequest = true;
						} else {
							InvokeCompletion( request );
						}
					}
					else
					{
						InvokeCompletion( request );
						
						if( request.onWebRequestComplete != null )
							request.onWebRequestComplete(www);

						www.Dispose();
						www = null;
						Resources.UnloadUnusedAssets();
					}

				}
			}
				
			// The request leaves the queue only after success or after it has been given up.
			pendingRequests.Dequeue() ;
		}
	}
}
