/*
 * Shows one page of a paged selector built from a page index. Load starts async loads of every
 * union's main-story chapter backgrounds plus the chapter group's resources, and returns a wait
 * that ends once all of them report back. ScrollPage fades the page out, reparents it, rebuilds it
 * for the new index and fades it back in. Chapter selection callbacks cross-fade the matching
 * preloaded background and show the chapter's summary text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class ArmyPageItem : MonoBehaviour
{
	/// <summary>
	/// Used as a key into m_BGSprites, so it only resolves if a loaded chapter background has this
	/// key.
	/// </summary>
	private const string DEFAULT_BG_NAME = "st_a_00001";

	public int pageIndex { get; private set; }

	[SerializeField]
	[Header("--CanvasGroup")]
	private CanvasGroup m_CanvasGroup = null;

	[Header("--章選択グループ")]
	[SerializeField]
	private ChapterSelectGroup m_ChapterGroup;
	public ChapterSelectGroup chapterGroup { get { return this.m_ChapterGroup; } }

	[SerializeField]
	[Header("--軍名")]
	private Text m_ArmyName = null;

	[Header("--家紋画像")]
	[SerializeField]
	private Image m_FamilyCrest;

	[SerializeField]
	[Header("--軍名ライン画像")]
	private Image m_NameUnderLine = null;

	[SerializeField]
	[Header("--章背景画像")]
	private UICrossFade m_ChapterImage = null;

	[Header("--章あらすじテキスト")]
	[SerializeField]
	private Text m_ChapterSummary = null;

	[SerializeField]
	[Header("--家紋アトラス")]
	private UnityUIAtlas m_CrestAtlas = null;

	private System.Action<StorySelectItem> m_OnClickStory;

	private float alpha
	{
		set
		{
			m_CanvasGroup.alpha = value;
		}
		get
		{
			return m_CanvasGroup.alpha;
		}
	}

	public bool isScrollEffecting
	{
		// Cleared by ScrollEffectCoroutine when the fade-in ends.
		get { return m_ScrollEffectCoroutine != null; }
	}

	private Coroutine m_ScrollEffectCoroutine;

	private void OnDestroy()
	{
		foreach(var key in m_BGKeys.Values)
		{
			SpriteLoader.ReleaseAsset( key );
		}
	}

	public void Init( int _pageIndex, System.Action<StorySelectItem> onClickStory )
	{
		pageIndex = _pageIndex;
		m_OnClickStory = onClickStory;
		SetPageState ( pageIndex );
	}

	private System.Collections.Generic.Dictionary<string, UnityEngine.Sprite> m_BGSprites;
	private System.Collections.Generic.Dictionary<string, ulong> m_BGKeys;

	public CustomYieldInstruction Load()
	{
		// Once loading has started, later calls return null and load nothing again.
		if( m_BGSprites != null ) return null;

		m_BGSprites = new System.Collections.Generic.Dictionary<string, UnityEngine.Sprite>( );
		m_BGKeys = new System.Collections.Generic.Dictionary<string, ulong>();
		// Counts pending callbacks. For example, unions with 3 and 4 chapters give 7, and the
		// chapter group adds 1 for 8 in total, so the wait ends after eight decrements.
		int resourceLoadCount = 0;
		foreach( var armyData in UserSession.Current.unions )
		{
			var chapterDatas = StoryChapter.ListMainStoriesByUnion( armyData.UnionId );
			resourceLoadCount += chapterDatas.Count;
			for( int i = 0; i < chapterDatas.Count; ++i )
			{
				var backresKey1 = chapterDatas[ i ].ChapterBackgroundImage;

				// backresKey1 is declared per iteration, so each callback stores under its own
				// key; repeated keys overwrite the earlier entry.
				StartCoroutine( SpriteLoader.LoadAsync( backresKey1, ( key, handle, obj ) =>
				{
					m_BGSprites[ backresKey1 ] = obj;
					m_BGKeys[ backresKey1 ] = key;
					--resourceLoadCount;
				} ) );
			}
		}

		// Adds one slot for chapterGroup.Load so the wait also covers it.
		++resourceLoadCount;
		chapterGroup.Load ( () => --resourceLoadCount );

		return new WaitWhile( () =>
		{
			return resourceLoadCount > 0;
		} );
	}

	IEnumerator ScrollEffectCoroutine( Transform pageRoot )
	{
		float animDuration = 0.1f;
		float time = 0;
		while ( time < animDuration ) {
			time += Time.deltaTime;
			// Alpha goes from 1 to 0 over 0.1 s; a 0.016 s frame gives 0.84.
			float value = 1 - Mathf.Clamp ( time / animDuration, 0, 1 );
			alpha = value;
			yield return null;
		}

		m_ChapterGroup.HideStory ();
		// The page is rebuilt while fully transparent; passing false keeps the local layout under
		// the new parent.
		transform.SetParent ( pageRoot, false );
		SetPageState ( pageIndex );

		time = 0;
		while ( time < animDuration ) {
			time += Time.deltaTime;
			float value = Mathf.Clamp ( time / animDuration, 0, 1 );
			alpha = value;
			yield return null;
		}

		m_ScrollEffectCoroutine = null;
	}

	public void ScrollPage( int _pageIndex, Transform pageRoot )
	{
		// pageIndex changes at once, but the visuals follow only after the fade-out.
		pageIndex = _pageIndex;

		// Restarting stops the running fade so that only one coroutine writes alpha.
		if( m_ScrollEffectCoroutine != null ) {
			StopCoroutine ( m_ScrollEffectCoroutine );
		}
		m_ScrollEffectCoroutine = StartCoroutine ( ScrollEffectCoroutine ( pageRoot ) );
	}

	public void UpdatePage()
	{
		m_ChapterGroup.Init ( pageIndex, OnUpdateChapter, m_OnClickStory );
	}

	private void OnUpdateChapter( ChapterSelectItem item )
	{
		Sprite bgSprite = null;

		if (item != null) {

			// The chapter's master row is found through the id of its first story.
			var itemId = item.chapterData.Stories [0].MainStoryId;

			var data = MasterTable<StoryChapter>.Lookup (itemId.ToString ());

			bgSprite = string.IsNullOrEmpty( data.ChapterBackgroundImage ) ? m_BGSprites[ DEFAULT_BG_NAME ] : m_BGSprites[ data.ChapterBackgroundImage ];
			m_ChapterSummary.text = data.ChapterDesc;
		} else {
			// With no item, the default background is shown and the summary text is left as it
			// was.
			bgSprite = m_BGSprites[ DEFAULT_BG_NAME ];
		}

		m_ChapterImage.CrossFade ( bgSprite, 0.15f, null );
	}

	private void SetPageState( int _pageIndex )
	{
		// 章表示の初期化
		m_ChapterGroup.Init ( _pageIndex, OnUpdateChapter, m_OnClickStory );

		// 軍名の表示
		string name = TextLocalizer.GetText(HelpTextKind.Menu, string.Format( "common_union_{0}", _pageIndex + 1 ), string.Empty );
		// The army suffix is appended in a smaller font size.
		name += string.Format("<size=42>{0}</size>", TextLocalizer.GetText(HelpTextKind.Menu, "common_army", string.Empty));
		m_ArmyName.text = name;

		// 家紋の表示
		m_FamilyCrest.sprite = UserSession.GetCrestSprite( m_CrestAtlas, (uint)(_pageIndex + 1) );
		// Page index 0 maps to crest id 1, the same one-based offset used for the union text key.
		m_NameUnderLine.color = UserSession.GetCrestColor ( (uint)(_pageIndex + 1) );
	}
}
