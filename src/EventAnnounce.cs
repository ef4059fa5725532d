/*
 * EventAnnounce is a menu that plays an event announcement and then returns to the main menu. Init
 * reads an EventNotice from the parameter hash. If there is no notice it ends at once; otherwise
 * it starts a coroutine driven by the nested AnnounceSequence2, which steps the owner's
 * LoadElnotecAnnounce. The enumerator's loader callbacks put sprites on the key image or text
 * material and record each resource id in m_uKetList, which OnExit releases. EndAnnounce runs
 * once, guarded by m_EndTouch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class EventAnnounce : BaseMenu {
	[SerializeField]
	private Animator m_CharaAnimator;

	[SerializeField]
	private Animator m_FadeAnimator;

	[SerializeField]
	private Image m_BushoStandImg;

	[SerializeField]
	private RawImage m_BushoStandBlurImg;

	[SerializeField]
	private Transform m_RareIconRoot;

	[SerializeField]
	private GameObject m_RareIcon;

	[SerializeField]
	private Image m_BushoNameImg;

	[SerializeField]
	private Image m_BackImg;

	[SerializeField]
	private RawImage m_BackBlurImg;

	[SerializeField]
	private Image m_KeyImg;

	[SerializeField]
	private Material m_TextMaterial;

	[SerializeField]
	private Image m_BushoStandBlurBaseImg;

	/// <summary>
	/// Name of the Animator bool parameter. The hashes below are built from "Layer.State" paths, so
	/// they compare against an AnimatorStateInfo's fullPathHash rather than its shortNameHash.
	/// </summary>
	private static readonly string ANIM_START_BOOL_NAME = "Start";

	private static readonly int HASH_START = Animator.StringToHash("Base Layer.Start");

	private static readonly int HASH_TEXT = Animator.StringToHash("Base Layer.Text");

	private static readonly int HASH_BUSHOU = Animator.StringToHash("Base Layer.Bushou");

	private static readonly int HASH_BUSHOU_ROOP_A = Animator.StringToHash("Base Layer.Bushou_Roop_A");

	private static readonly int HASH_BUSHOU_ROOP_B = Animator.StringToHash("Base Layer.Bushou_Roop_B");

	/// <summary>
	/// Notice taken from Init's hash. When it is null, EndAnnounce skips the server report and only
	/// fades back to the main menu.
	/// </summary>
	private EventNotice m_DataAnnounce;

	private Sprite[] m_CardList;

	private Sprite[] m_CardNameList;

	private RenderTexture[] m_BushoBlurRenderTextures;

	private Sprite m_AnnounceText;

	/// <summary>
	/// Resource ids collected by the sprite-load callbacks; OnExit hands each id to
	/// SpriteLoader.ReleaseResource.
	/// </summary>
	private List<ulong> m_uKetList;

	private IEnumerator m_AnimCoroutine;

	private bool m_AnimEndFlg;

	private int m_AnimHash;

	private float animCheckVal;

	private const int BLUR_EFFECT_VALUE = 1;

	private static readonly int RENDER_TEXTURE_DEF_SIZE_X = 1334;

	private static readonly int RENDER_TEXTURE_DEF_SIZE_Y = 750;

	/// <summary>
	/// Set by the first EndAnnounce call. Both OnClickEnd and EndAnnounce test it, so a second tap
	/// or call does nothing.
	/// </summary>
	private bool m_EndTouch;

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.Hide();
		// Falls back to default(EventNotice) when the key is missing; the null check below treats
		// that as nothing to announce.
		m_DataAnnounce = ParamReader.GetValue(hash, "eventMovieData", default(EventNotice));
		if (m_DataAnnounce == null)
		{
			// With no data there is nothing to play, so the screen goes straight to the main-menu
			// path.
			EndAnnounce();
		}
		else
		{
			StartCoroutine(InitCoroutine());
		}
	}

	private IEnumerator InitCoroutine()
	{
		// Owner gives the enumerator and its callbacks access to this menu's private fields.
		AnnounceSequence2 sequence = new AnnounceSequence2();
		sequence.Owner = this;
		return sequence;
	}

	private IEnumerator LoadBG()
	{
		AssetLoadEnumerator enumerator = new AssetLoadEnumerator();
		enumerator.Owner = this;
		return enumerator;
	}

	private IEnumerator AnimationRun()
	{
		AnnounceFlowEnumerator enumerator = new AnnounceFlowEnumerator();
		enumerator.Owner = this;
		return enumerator;
	}

	private IEnumerator AnimationFlow(int count)
	{
		AnnounceSequence sequence = new AnnounceSequence();
		sequence.CardIndex = count;
		sequence.Owner = this;
		return sequence;
	}

	public void OnClickEnd()
	{
		if (!m_EndTouch)
		{
			// The sound plays only on the first tap, since the same flag that blocks EndAnnounce
			// is checked here.
			SoundManager.PlaySE(2u, false);
			EndAnnounce();
		}
	}

	private void EndAnnounce()
	{
		if (!m_EndTouch)
		{
			// Set before the asynchronous request starts, so calls made while the request is
			// pending return early instead of sending it again.
			m_EndTouch = true;
			if (m_DataAnnounce == null)
			{
				ScreenManager.FadeOut(delegate
				{
					UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
				});
				return;
			}
			Hashtable hashtable = new Hashtable();
			// The server receives the notice id under "mstEventNoticeID"; its success callback is
			// what fades out and loads the main menu.
			hashtable["mstEventNoticeID"] = m_DataAnnounce.EventNoticeId;
			Api.Request("event/viewedMovie", hashtable, delegate
			{
				ScreenManager.FadeOut(delegate
				{
					UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
				});
			}, () => null);
		}
	}

	public override void OnExit()
	{
		base.OnExit();
		// The null check allows exit before any list exists.
		if (m_uKetList != null)
		{
			for (int i = 0; i < m_uKetList.Count; i++)
			{
				SpriteLoader.ReleaseResource(m_uKetList[i]);
			}
		}
		// Render textures are torn down together with the sprites so nothing from the announcement
		// outlives the menu.
		RenderTextureCreate.DeleteRenderTexture();
		SoundManager.StopAllVoice();
	}

	private sealed partial class AnnounceSequence2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal EventAnnounce Owner;

		internal object LastCoroutine;

		internal bool Stopped;

		/// <summary>
		/// Set to -1 by Dispose and ResetDisposal; MoveNext does not read it.
		/// </summary>
		internal int State;

		private static Action fadeInCallback;

		/// <summary>
		/// Created lazily on the first MoveNext, so Owner must be assigned before the coroutine is
		/// first stepped.
		/// </summary>
		private IEnumerator body;

		/// <summary>Steps the announcement load (LoadElnotecAnnounce).</summary>
		public bool MoveNext()
		{
			if (body == null) body = Owner.LoadElnotecAnnounce();
			// Once Dispose has set Stopped, this returns false without advancing body, which ends
			// the coroutine.
			bool more = !Stopped && body.MoveNext();
			// Mirrors whatever the inner loader yields, so Unity's scheduler waits on that value,
			// such as a nested coroutine or wait object.
			LastCoroutine = body.Current;
			return more;
		}

		object IEnumerator<object>.Current => LastCoroutine;

		public void Reset() => ResetUnsupported();

		public void ResetDisposal()
		{
			Stopped = false;
			State = -1;
		}

		public void Reset86()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Loader callback: it shows the sprite at its native pixel size and records the id so
		/// OnExit can release it.
		/// </summary>
		internal void ShowKeyImageFromInit(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			Owner.m_KeyImg.sprite = sprite;
			Owner.m_KeyImg.SetNativeSize();
			Owner.m_uKetList.Add(resourceId);
		}

		internal void ShowKeyImageFromLoadA(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			Owner.m_KeyImg.sprite = sprite;
			Owner.m_KeyImg.SetNativeSize();
			Owner.m_uKetList.Add(resourceId);
		}

		private object GetCurrentA()
		{
			return LastCoroutine;
		}

		object IEnumerator.Current
		{
			get
			{
				return LastCoroutine;
			}
		}

		public void ResetUnsupported()
		{
			throw new NotSupportedException();
		}

		internal void ShowKeyImageFromLoadB(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			Owner.m_KeyImg.sprite = sprite;
			Owner.m_KeyImg.SetNativeSize();
			Owner.m_uKetList.Add(resourceId);
		}

		private object GetCurrentB()
		{
			return LastCoroutine;
		}

		/// <summary>
		/// The texture is applied only for a non-null sprite, but the id is recorded either way, so
		/// a null load is still released in OnExit.
		/// </summary>
		internal void ApplyTextTextureA(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			if (sprite != null)
			{
				Owner.m_TextMaterial.mainTexture = sprite.texture;
			}
			Owner.m_uKetList.Add(resourceId);
		}

		private static void DoNothingA()
		{
		}

		internal void ShowKeyImageFromLoadC(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			Owner.m_KeyImg.sprite = sprite;
			Owner.m_KeyImg.SetNativeSize();
			Owner.m_uKetList.Add(resourceId);
		}

		private static void DoNothingB()
		{
		}

		internal void ApplyTextTextureB(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			if (sprite != null)
			{
				Owner.m_TextMaterial.mainTexture = sprite.texture;
			}
			Owner.m_uKetList.Add(resourceId);
		}

		/// <summary>
		/// Marks the enumerator stopped; any later MoveNext returns false.
		/// </summary>
		public void Dispose()
		{
			Stopped = true;
			State = -1;
		}

		private static void OnFadeInDone()
		{
		}

		private static void OnFadeOutDone()
		{
		}

		public void ResetUnsupportedAlt()
		{
			throw new NotSupportedException();
		}

		internal void ApplyTextTextureC(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			if (sprite != null)
			{
				Owner.m_TextMaterial.mainTexture = sprite.texture;
			}
			Owner.m_uKetList.Add(resourceId);
		}

		internal void ApplyTextTextureD(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			if (sprite != null)
			{
				Owner.m_TextMaterial.mainTexture = sprite.texture;
			}
			Owner.m_uKetList.Add(resourceId);
		}

		private object GetCurrentC()
		{
			return LastCoroutine;
		}

		private object GetCurrentD()
		{
			return LastCoroutine;
		}

		internal void ShowKeyImageFromLoadD(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			Owner.m_KeyImg.sprite = sprite;
			Owner.m_KeyImg.SetNativeSize();
			Owner.m_uKetList.Add(resourceId);
		}

		internal void ShowKeyImageFromLoadE(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			Owner.m_KeyImg.sprite = sprite;
			Owner.m_KeyImg.SetNativeSize();
			Owner.m_uKetList.Add(resourceId);
		}

		internal void ApplyTextTextureE(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			if (sprite != null)
			{
				Owner.m_TextMaterial.mainTexture = sprite.texture;
			}
			Owner.m_uKetList.Add(resourceId);
		}

		internal void ApplyTextTextureF(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			if (sprite != null)
			{
				Owner.m_TextMaterial.mainTexture = sprite.texture;
			}
			Owner.m_uKetList.Add(resourceId);
		}

		internal void ShowKeyImageFromLoadF(ulong resourceId, ResourceHandle handle, Sprite sprite)
		{
			Owner.m_KeyImg.sprite = sprite;
			Owner.m_KeyImg.SetNativeSize();
			Owner.m_uKetList.Add(resourceId);
		}

		private static void DoNothingC()
		{
		}
	}
}
