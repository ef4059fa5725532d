public static partial class SpriteLoader {
	private sealed partial class SplitPathLoader : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		private sealed partial class SpriteCallbackHolder {
			internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;

			internal UnityEngine.Sprite LoadedSprite;

			internal SpriteLoader.SplitPathLoader Owner;

			/// <summary>
			/// Forwards only non-null sprites to the caller, but always records the result so that
			/// state 1 of MoveNext can tell whether the first load failed.
			/// </summary>
			internal void ForwardLoadedSpriteThird(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) {
				if (sprite != null) {
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			public SpriteCallbackHolder() {
			}
		}

		internal ulong AssetId;

		internal string AssetPath;

		internal string[] PathParts;

		internal uint PathCode;

		internal System.Action<ulong, ResourceHandle, UnityEngine.Sprite> OnLoaded;

		internal object LoadHandle;

		internal bool IsDisposed;

		internal int State;

		private SpriteLoader.SplitPathLoader.SpriteCallbackHolder Holder;

		[System.Diagnostics.DebuggerHidden]
		public SplitPathLoader() {
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose() {
			IsDisposed = true;
			State = -1;
		}

		public bool MoveNext() {
			int currentState = State;
			// State is cleared before each step, and a case sets the next state only if the loader
			// is not disposed, so Dispose ends the sequence.
			State = -1;
			switch (currentState) {
			case 0:
				Holder = new SpriteLoader.SplitPathLoader.SpriteCallbackHolder();
				Holder.Owner = this;
				Holder.OnLoaded = OnLoaded;
				AssetId = 0uL;
				PathParts = AssetPath.Split(new char[] {
					'_'
				});
				PathCode = 0u;
				// Each underscore-separated part adds its value times ten to the power of its
				// index, and a part that does not parse counts as 0. Example: "a_1_2" gives 0 +
				// 1*10 + 2*100 = 210.
				for (int i = PathParts.Length - 1; i >= 0; i--) {
					uint value = 0u;
					uint.TryParse(PathParts[i], out value);
					PathCode += value * (uint)UnityEngine.Mathf.Pow(10f, i);
				}
				AssetId = ResourceHandle.PackHandle(33u, 14u, PathCode, 6u, 3u);
				AssetPath = "bg/" + AssetPath;
				Holder.LoadedSprite = null;
				// The holder's callback records the sprite, and LoadHandle becomes Current, which
				// the caller waits on.
				LoadHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetId, new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(Holder.ForwardLoadedSpriteThird)));
				if (!IsDisposed) {
					State = 1;
				}
				return true;
			case 1:
				// If the first load gave no sprite, one fallback load of a fixed path runs, with
				// PathCode 2 from its trailing "02" and the caller's callback passed in directly.
				if (Holder.LoadedSprite == null) {
					AssetPath = "bg/adv_bg26_02";
					PathCode = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("_") + 1));
					AssetId = ResourceHandle.PackHandle(34u, 15u, PathCode, 6u, 3u);
					LoadHandle = CoroutineHost.StartCoroutine(LoadSpriteRoutine(AssetPath, AssetId, Holder.OnLoaded));
					if (!IsDisposed) {
						State = 2;
					}
					return true;
				}
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Both Current views return the most recently started load.
		/// </summary>
		object System.Collections.Generic.IEnumerator<object>.Current {
			[System.Diagnostics.DebuggerHidden]
			get {
				return LoadHandle;
			}
		}

		object System.Collections.IEnumerator.Current {
			[System.Diagnostics.DebuggerHidden]
			get {
				return LoadHandle;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset() {
			throw new System.NotSupportedException();
		}
	}
}
