using System.Collections;
using UnityEngine;

public partial class Api : SingletonMonoBehaviour<Api> {
	public IEnumerator DownloadTexture (string url, System.Action<Texture2D> onLoaded, bool prependBaseUrl = true) {
		if(prependBaseUrl) {
			url = Api.BFLKDBKCGLO() + url;
		}

		WWW request = null;
		bool retry = false;

		// A first error retries once; a second error ends the coroutine without calling onLoaded.
		while(true) {
			request = new WWW(url);
			while(!request.isDone) {
				yield return null;
			}
			
			if(!string.IsNullOrEmpty(request.error)) {
				request.Dispose();
				request = null;
				if(!retry) {
					retry = true;
					continue;
				}
				yield break;
			}
			break;
		}
		onLoaded(request.texture);
		request.Dispose();
		request = null;

	}
}
