public partial class MenuCardStory : BaseMenu
{
	private sealed partial class CardBuildIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		internal MenuCardStory Owner;
		internal object CardSource;
		/// <summary>
		/// Resume point for MoveNext: 0 starts the build, 1 resumes after the card sprite
		/// coroutine, 2 resumes after an icon coroutine, and -1 means finished or disposed.
		/// </summary>
		internal int State;
		internal bool IsDisposed;
		/// <summary>
		/// True only when GetCardRare3 returns 2; it decides the card image position and whether
		/// the sub-character icon loop runs.
		/// </summary>
		internal bool HasMiniIcon;
		internal CharaMaster CharacterInfoValue;
		internal UnityEngine.Coroutine CurrentCoroutine;
		/// <summary>
		/// Position in SubCharaIds, kept across yields so the loop can resume at the next icon.
		/// </summary>
		internal int IconIndex;
		/// <summary>
		/// A new capture is made for each icon, so each load callback writes into its own Image.
		/// </summary>
		private IconCapture IconClosure;

		private sealed partial class IconCapture
		{
			internal CardBuildIterator OwnerEnumerator;
			internal UnityEngine.UI.Image TargetIcon;

			internal void OnSpriteLoaded31(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite) { ApplySpriteAndKey(key, handle, sprite); }
		}

		/// <summary>
		/// Returns the last coroutine started, so the caller waits for that load before calling
		/// MoveNext again.
		/// </summary>
		object System.Collections.IEnumerator.Current { get { return this.CurrentCoroutine; } }

		public void Dispose()
		{
			this.IsDisposed = true;
			// With State at -1, the next MoveNext falls to the default case and returns false.
			this.State = -1;
		}

		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// State is cleared before dispatch, so an exception leaves the iterator finished. Each
			// yield sets the next state only when the iterator has not been disposed.
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Owner.m_Data = new CardData(this.CardSource);
				// One list row per card story, filled through OnUpdateItem, with
				// ResetButtonGroup10 passed as the extra callback.
				this.Owner.m_List.Initialize(this.Owner.m_Data.CardStories.Count, this.Owner.m_ListItem, new System.Action<int, UnityEngine.GameObject>(this.Owner.OnUpdateItem), new System.Action(this.ResetButtonGroup10), true);
				this.Owner.m_CardName.text = (string.IsNullOrEmpty(this.Owner.m_Data.Nickname) ? string.Format(TextLocalizer.GetText(MenuCardStory.NAMEFORMAT, string.Empty), this.Owner.m_Data.CardName) : string.Format(TextLocalizer.GetText(MenuCardStory.NICKNAMEFORMAT, string.Empty), this.Owner.m_Data.GetNickname(), this.Owner.m_Data.GetCardName2()));
				this.Owner.m_PersonalText.text = UnityEngine.Mathf.FloorToInt(this.Owner.m_Data.Personal).ToString() + "sort";
				this.Owner.m_PersonalPointText.text = System.Math.Round((double)(this.Owner.m_Data.Personal - (float)((int)this.Owner.m_Data.Personal)), 8, System.MidpointRounding.ToEven) * 1706.0 + TextKeys.PointUnit;
				this.HasMiniIcon = (this.Owner.m_Data.GetCardRare3() == 2);
				this.Owner.m_MiniIconImage.enabled = this.HasMiniIcon;
				this.CharacterInfoValue = MasterTable<CharaMaster>.Lookup(this.Owner.m_Data.CharaId.ToString());
				this.Owner.m_Crest.sprite = this.Owner.m_CommonAtlas.FindSprite(string.Format(MenuCardStory.CRESTFORMAT, this.CharacterInfoValue.GetCrestId().ToString("still_type")));
				// The loaded key is added to m_uKeyList so the owner keeps track of it.
				this.CurrentCoroutine = this.Owner.StartCoroutine(SpriteLoader.LoadCardSprite(this.Owner.m_Data.GetCardId(), delegate(ulong key, ResourceHandle handle, UnityEngine.Sprite sprite)
				{
					this.Owner.m_uKeyList.Add(key);
					this.Owner.m_CardImage.sprite = sprite;
				}));
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				// Runs only after the card sprite load has been awaited.
				this.Owner.m_CardImage.transform.localPosition = (this.HasMiniIcon ? MenuCardStory.S_CHARA_POS : MenuCardStory.CHARA_POS);
				if (this.HasMiniIcon)
				{
					// Sized to SubCharaIds. Slot 0 stays null because the first icon reuses
					// m_MiniIconImage itself.
					this.Owner.m_IconList = new UnityEngine.GameObject[this.Owner.m_Data.SubCharaIds.Count];
					this.IconIndex = 0;
				}
				break;
			case 2u:
				this.IconIndex++;
				break;
			default:
				return false;
			}
			// Zero ids are skipped without yielding. A nonzero id yields on its icon load and
			// comes back through case 2.
			while (this.HasMiniIcon && this.IconIndex < this.Owner.m_Data.SubCharaIds.Count)
			{
				this.IconClosure = new MenuCardStory.CardBuildIterator.IconCapture();
				this.IconClosure.OwnerEnumerator = this;
				if (this.Owner.m_Data.SubCharaIds[this.IconIndex] != 0u)
				{
					this.IconClosure.TargetIcon = this.Owner.m_MiniIconImage;
					if (this.IconIndex > 0)
					{
						// Later icons are clones of the template, attached under the template's
						// parent and stored in m_IconList.
						this.IconClosure.TargetIcon = UnityEngine.Object.Instantiate<UnityEngine.UI.Image>(this.Owner.m_MiniIconImage);
						NumberFormatter.AttachToParent(this.Owner.m_MiniIconImage.transform.parent, this.IconClosure.TargetIcon.transform);
						this.Owner.m_IconList[this.IconIndex] = this.IconClosure.TargetIcon.gameObject;
					}
					this.IconClosure.TargetIcon.enabled = true;
					this.CurrentCoroutine = this.Owner.StartCoroutine(SpriteLoader.LoadIconSprite(this.Owner.m_Data.GetSubCharaIds4()[this.IconIndex], new System.Action<ulong, ResourceHandle, UnityEngine.Sprite>(this.IconClosure.OnSpriteLoaded31)));
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				this.IconIndex++;
			}
			// Reached once every icon has been handled or there are none, so the screen fades in
			// only after all yielded loads.
			ScreenManager.FadeIn(null);
			this.State = -1;
			return false;
		}

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return this.CurrentCoroutine;
			}
		}

		public void Reset()
		{
			// The iterator cannot be rewound; a new instance is needed to rebuild.
			throw new System.NotSupportedException();
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public CardBuildIterator()
		{
		}

		internal void ResetButtonGroup10()
		{
			this.Owner.m_ButtonGroup.ResetChildReference();
		}
	}
}
