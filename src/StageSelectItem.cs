/*
 * Drives one stage-select list entry. Init caches components, sets the title from the quest master
 * table, and loads the background sprite asynchronously, keeping its key so OnDestroy can release
 * it. ResizeAnime tweens the layout element's minimum height, cancelling any tween still running.
 */
using UnityEngine;
using UnityEngine.UI;
public class StageSelectItem : MonoBehaviour
{
	[SerializeField]
	[Header("--ステージの名称")]
	private Text m_TitleNum;

	[Header("--ボタン管理コンポーネント")]
	[SerializeField]
	private MenuButtonContents m_MenuContent;

	[Header("--ボタン背景")]
	[SerializeField]
	private Image m_Back;

	private const float ANIM_TIME = 0.2f;

	private LayoutElement m_LayoutElement;

	private Coroutine m_AnimCoroutine;

	/// <summary>
	/// Set only when the sprite load callback runs, so a destroy before that releases whatever key
	/// the field already holds.
	/// </summary>
	private ulong m_uKey;

	public int chapterIndex { get; private set; }

	public QuestChapter m_dataQest { get; private set; }

	public bool isShowingStory { get; private set; }

	public MenuButtonContents content => m_MenuContent;

	public RectTransform rectTransform { get; private set; }

	public float baseHeight { get; private set; }

	private void OnDestroy()
	{
		SpriteLoader.ReleaseAsset(m_uKey);
	}

	public void Init(int _stageIndex, QuestChapter quest)
	{
		rectTransform = GetComponent<RectTransform>();
		m_LayoutElement = GetComponent<LayoutElement>();
		chapterIndex = _stageIndex;
		m_dataQest = quest;
		content.buttonNum = _stageIndex;
		// The sprite arrives later through the callback, so the background can stay unset for a
		// while after Init returns.
		StartCoroutine(SpriteLoader.LoadAssetStorageForQuestListBG(quest.ListImage, delegate(ulong ukey, ResourceHandle obj, Sprite sp)
		{
			m_Back.sprite = sp;
			m_uKey = ukey;
		}));
		// Captured before any ResizeAnime call changes minHeight, so it keeps the prefab's
		// original height.
		baseHeight = m_LayoutElement.minHeight;
		// The master table is keyed by the quest id as a string.
		QuestMaster questMaster = MasterTable<QuestMaster>.Lookup(quest.QuestId.ToString());
		m_TitleNum.text = questMaster.title;
	}

	public YieldInstruction ResizeAnime(float height, TweenRunner.EasingType easing, bool enable)
	{
		if (m_AnimCoroutine != null)
		{
			StopCoroutine(m_AnimCoroutine);
		}
		// Starting from the current height lets an interrupted tween carry on from where it
		// stopped instead of jumping.
		float start = m_LayoutElement.minHeight;
		// The duration literal matches ANIM_TIME.
		m_AnimCoroutine = StartCoroutine(TweenRunner.Run(0.2f, easing, delegate(float rate)
		{
			m_LayoutElement.minHeight = Mathf.Lerp(start, height, rate);
		}, null));
		return m_AnimCoroutine;
	}
}
