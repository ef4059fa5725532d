using System.Collections;
using UnityEngine;

public partial class Api : SingletonMonoBehaviour<Api> {
	public IEnumerator DownloadTexture (string url, System.Action<Texture2D> onLoaded, bool prependBaseUrl = true) {
		if(prependBaseUrl) {
			url = Api.BFLKDBKCGLO() + url;
		}

		WWW request = null;

		// Retries with no limit or delay; the coroutine ends only after a download without an
		// error.
		while(true) {
			request = new WWW(url);
			while(!request.isDone) {
				yield return null;
			}
			
			if(!string.IsNullOrEmpty(request.error)) {
				request.Dispose();
				request = null;
				continue;
			}
			break;
		}
		onLoaded(request.texture);
		request.Dispose();
		request = null;

	}
}
