/*
 * Drives one story entry in a chapter's story list. Init binds it to a ChapterSelectItem and an
 * index, picks the object for its lock state, wires that object's button and refreshes the number
 * label. The lock state is read live from the chapter's story data, so Init must run before
 * UpdateState or Unlock.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class StorySelectItem : MonoBehaviour
{
	[SerializeField] private Image m_BaseImage;
	[SerializeField] private Text m_StoryNum;
	[SerializeField] SwitchMultiObject m_LockSwitch;
	[SerializeField] private Animator m_KeyPrefab;

	/// <summary>
	/// The Button on the switch object now shown; Unlock replaces it.
	/// </summary>
	private Button m_Button;
	private Animator m_KeyAnime;

	public bool isUnlocked { get { return storyData.LockType == MenuData.StoryLockType.Open; } }
	public bool isLocking { get { return !isUnlocked; } }

	public ChapterSelectItem chapterItem { get; private set; }
	public int storyIndex { get; private set; }

	public MenuData mainStory { get { return chapterItem.mainStory; } }
	public MenuData.ChapterData chapterData { get { return chapterItem.chapterData; } }
	public MenuData.StoryData storyData { get { return chapterItem.chapterData.Stories[storyIndex]; } }

	private System.Action<StorySelectItem> m_OnClick;

	private void Start()
	{
		m_KeyAnime = GameObject.Instantiate(m_KeyPrefab);
		m_KeyAnime.transform.SetParent(transform, false);
		m_KeyAnime.gameObject.SetActive(false);
	}

	void OnDisable()
	{
		m_KeyAnime.gameObject.SetActive(false);
	}
	void OnClick()
	{
		if (m_OnClick != null) m_OnClick(this);
	}

	IEnumerator UnlockCoroutine(System.Action _onFinish)
	{
		m_KeyAnime.gameObject.SetActive(true);
		m_KeyAnime.Play("ef_story_unlock_01");
		SoundManager.PlaySE(SoundManager.SEID.se_develop_finisher);
		ScreenManager.IsSameAssetBundle = true;
		yield return new WaitForSeconds(1.1f);

		m_LockSwitch.Switch(0);
		// Detaching first stops the old object from forwarding clicks.
		m_Button.onClick.RemoveListener(OnClick);
		m_Button = m_LockSwitch.GetSwitchObjects()[0].GetComponent<Button>();
		if (m_Button != null)
		{
			m_Button.onClick.RemoveListener(OnClick);
			m_Button.onClick.AddListener(OnClick);
		}

		SoundManager.PlaySE(SoundManager.SEID.VOICE_STORY);

		// At index 4 the coroutine ends right after the voice, without waiting on the key
		// animation.
		if (storyIndex != 4)
		{
			yield return null;
			yield return new AnimatorStateWaiter(m_KeyAnime, 0);
		}

		ScreenManager.IsSameAssetBundle = false;
		if (_onFinish != null) _onFinish();

		if (TutorialManager.IsNotEnded) TutorialManager.TutorialProcessRun();

		yield break;
	}

	public void Init( ChapterSelectItem _chapterItem, int _index, System.Action<StorySelectItem> _onClick )
	{
		chapterItem = _chapterItem;
		m_OnClick = _onClick;
		storyIndex = _index;

		// The object index is the lock type's numeric value minus one, so a value of 1 selects
		// object 0, the object Unlock switches to.
		m_Button = m_LockSwitch.GetSwitchObjects()[(int)storyData.LockType - 1].GetComponent<Button>();
		if (m_Button != null)
		{
			if (storyData.LockType == MenuData.StoryLockType.NotOpen)
			{
				m_Button.enabled = false;
			}
			else
			{
				// Removing before adding keeps a single listener if Init runs again.
				m_Button.onClick.RemoveListener(OnClick);
				m_Button.onClick.AddListener(OnClick);
			}
		}

		UpdateState();
	}

	public YieldInstruction Unlock(System.Action _onFinish = null)
	{
		return StartCoroutine(UnlockCoroutine(_onFinish));
	}

	public void UpdateState()
	{
		bool isAccess = storyData.LockType != MenuData.StoryLockType.NotOpen;

		m_LockSwitch.Switch ((int)storyData.LockType - 1);
		// NotOpen hides the number, but the text is still set from the one-based index, so index 0
		// shows as 1.
		m_StoryNum.enabled = isAccess;

		m_StoryNum.text = string.Format (
			TextLocalizer.GetText (HelpTextKind.Menu, "mainstory_story_num_format", string.Empty),
			storyIndex + 1
		);
	}
}
