/*
 * Plays a CRI Mana movie through this object's RawImage, optionally from a CPK archive bound
 * first. An Initialize overload records the movie path, volume and a completion callback, and the
 * CPK overload also starts an asynchronous bind. MovieStart waits for any bind, starts playback
 * and shows the image once frames play. Update, MovieStop and OnDestroy all hand off the shared
 * callback, clearing it first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoviePlayer : MonoBehaviour {
	/// <summary>
	/// Returns the cached component, else an existing one on this object, else a newly added one,
	/// caching whichever is found.
	/// </summary>
	private CriManaMovieMaterial MovieMaterial =>
		movieMaterial == null
			? ((!(movieMaterial = base.gameObject.GetComponent<CriManaMovieMaterial>()))
				? (movieMaterial = base.gameObject.AddComponent<CriManaMovieMaterial>())
				: movieMaterial)
			: movieMaterial;

	private RawImage MovieImage =>
		movieImage == null
			? ((!(movieImage = base.gameObject.GetComponent<RawImage>()))
				? (movieImage = base.gameObject.AddComponent<RawImage>())
				: movieImage)
			: movieImage;

	private CriManaMovieMaterial movieMaterial;
	private RawImage movieImage;
	/// <summary>
	/// Zero means nothing is bound, which UnbindCpk uses to skip unbinding.
	/// </summary>
	private uint bindId;
	private CriFsBinder binder;
	private string cpkPath;
	private string moviePath;

	private System.Action onFinished;

	/// <summary>
	/// True while the bind coroutine runs; PlayMovieRoutine polls it before setting the file.
	/// </summary>
	private bool isBinding;

	public void MovieStart(bool loop) {
		if (MovieMaterial.player.status == CriMana.Player.Status.Playing) {
			DebugLog.PLBJJKBNOIP("Movie already played.");
		} else {
			StartCoroutine(PlayMovieRoutine(loop));
		}
	}

	public void MovieRelease() {
		// Tests the backing field so releasing never adds a component only to destroy it.
		if (movieMaterial != null) {
			MovieStop();
			UnityEngine.Object.Destroy(MovieMaterial);
		}

		UnbindCpk();
	}

	public void Initialize(string movieName, string cpkName, System.Action callback, float volume = 1f) {
		binder = new CriFsBinder();
		onFinished = callback;
		moviePath = movieName;
		cpkPath = cpkName;
		MovieMaterial.player.SetVolume(volume);
		// Starts the bind coroutine by name; a MovieStart issued before it completes waits on
		// isBinding.
		StartCoroutine("MCDAKIGMHKA");
		MovieImage.enabled = false;
	}

	public void Initialize(string movieName, System.Action callback, float volume = 1f) {
		binder = null;
		onFinished = callback;
		moviePath = movieName;
		isBinding = false;
		MovieMaterial.player.SetVolume(volume);
		MovieImage.enabled = false;
	}

	public void MoviePause() {
		if (MovieMaterial.player.status != CriMana.Player.Status.Playing) {
			DebugLog.PLBJJKBNOIP("Movie not Playing");
		} else {
			// Toggles pause.
			MovieMaterial.Pause(!MovieMaterial.player.IsPaused());
		}
	}

	public void UnbindCpk() {
		if (bindId > 0) {
			CriFsBinder.Unbind(bindId);
			bindId = 0u;
		}
	}

	private void Update() {
		// Reads the field rather than the property so Update never adds a component.
		if (movieMaterial == null) {
			return;
		}

		switch (MovieMaterial.player.status) {
			case CriMana.Player.Status.PlayEnd:
				// A looping movie keeps playing, so the callback is not fired.
				if (MovieMaterial.loop) {
					break;
				}

				System.Action finished = onFinished;
				// Clearing before the call makes end, error, stop and destroy fire the callback at
				// most once between Initialize calls.
				onFinished = null;
				if (finished != null) {
					finished();
				}

				break;
			case CriMana.Player.Status.Error:
				System.Action failed = onFinished;
				onFinished = null;
				if (failed != null) {
					DebugLog.PLBJJKBNOIP("！！！動画再生エラー！！！\nコールバックを実行します");
					failed();
				}

				break;
		}
	}

	public void MovieStop() {
		MovieMaterial.Stop();
		InvokeCallback();
	}

	private void OnDestroy() {
		UnbindCpk();
		InvokeCallback();
		binder = null;
	}

	private void InvokeCallback() {
		System.Action finished = onFinished;
		onFinished = null;
		if (finished != null) {
			finished();
		}
	}

	private System.Collections.IEnumerator MCDAKIGMHKA() {
		isBinding = true;
		CriFsBindRequest bindRequest = CriFsUtility.BindCpk(binder, cpkPath);
		yield return bindRequest.WaitForDone(this);
		isBinding = false;
		// A failed bind leaves bindId at zero, so UnbindCpk skips it.
		if (bindRequest.error == null) {
			bindId = bindRequest.bindId;
		} else {
			bindId = 0u;
		}
	}

	private System.Collections.IEnumerator PlayMovieRoutine(bool loop) {
		while (isBinding) {
			yield return new WaitForSeconds(0f);
		}

		MovieMaterial.player.SetFile(binder, moviePath, CriMana.Player.SetMode.New);
		MovieMaterial.player.Loop(loop);
		MovieMaterial.Play();

		// The image stays hidden until playback reaches Playing and a further 0.1 seconds pass,
		// after the movie material is assigned.
		while (MovieMaterial.player.status != CriMana.Player.Status.Playing) {
			yield return null;
		}

		MovieImage.material = MovieMaterial.material;
		yield return new WaitForSeconds(0.1f);
		MovieImage.enabled = true;
	}
}
