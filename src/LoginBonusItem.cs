/*
 * Displays one login-bonus reward cell. Init binds a reward record and a slot index, and hides the
 * image and count text when the record is null. LoadResource or StartLoadRoutine then runs a
 * coroutine that asks UserSession for the reward's name, sprite and asset id, and afterwards
 * invokes the caller's callback. The stamp methods show, hide or animate the stamp overlay with a
 * sound effect, and OnDestroy releases the stored asset id. Init must come before loading, because
 * the load reads ItemData.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LoginBonusItem : MonoBehaviour
{
	[SerializeField]
	private Text m_IDText;

	[SerializeField]
	private Image m_ItemImage;

	[SerializeField]
	private Text m_NumText;

	[SerializeField]
	private UIEasing m_StampAnime;

	private ulong m_AssetId;

	private RectTransform m_RectTransform;

	public int Index { get; private set; }

	public LoadedSettings ItemData { get; private set; }

	public string ItemName { get; private set; }

	public RectTransform CachedRectTransform
	{
		get
		{
			// Looks up the RectTransform once and caches it, so later calls skip GetComponent.
			return m_RectTransform ?? (m_RectTransform = GetComponent<RectTransform>());
		}
	}

	public LoadedSettings GetItemData()
	{
		return ItemData;
	}

	public RectTransform GetRectTransform()
	{
		return m_RectTransform ?? (m_RectTransform = GetComponent<RectTransform>());
	}

	public RectTransform GetRectTransformCopy()
	{
		return m_RectTransform ?? (m_RectTransform = GetComponent<RectTransform>());
	}

	public string GetItemName()
	{
		return ItemName;
	}

	public string GetItemNameCopy()
	{
		return ItemName;
	}

	public int GetIndex()
	{
		return Index;
	}

	public int GetIndexCopy()
	{
		return Index;
	}

	public YieldInstruction LoadResource(Action onComplete)
	{
		return StartCoroutine(LoadRoutine(onComplete));
	}

	public YieldInstruction StartLoadRoutine(Action onComplete)
	{
		return StartCoroutine(LoadRoutineAlt(onComplete));
	}

	private IEnumerator LoadRoutine(Action onComplete)
	{
		// With no reward record the load is skipped and only the callback runs, so empty slots
		// still report completion.
		if (GetItemData() != null)
		{
			yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)ItemData.RewardType, ItemData.RewardValue, delegate(string name, ulong assetId, Sprite sprite)
			{
				ItemName = name;
				m_ItemImage.sprite = sprite;
				m_AssetId = assetId;
			});
		}
		// This runs after the loader's yield, so when a record exists, ItemName and the sprite are
		// already set here.
		if (onComplete != null)
		{
			onComplete();
		}
	}

	private IEnumerator LoadRoutineAlt(Action onComplete)
	{
		if (GetItemData() != null)
		{
			yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)ItemData.RewardType, ItemData.RewardValue, delegate(string name, ulong assetId, Sprite sprite)
			{
				ItemName = name;
				m_ItemImage.sprite = sprite;
				m_AssetId = assetId;
			});
		}
		if (onComplete != null)
		{
			onComplete();
		}
	}

	public void Init(LoadedSettings data, int index)
	{
		Index = index;
		ItemData = data;
		bool isEmpty = ItemData == null;
		m_ItemImage.enabled = !isEmpty;
		m_NumText.enabled = !isEmpty;
		if (m_IDText != null)
		{
			// The label is one-based: index 0 displays "1".
			m_IDText.text = (Index + 1).ToString();
		}
		if (!isEmpty)
		{
			// For example, a RewardCount of 5 shows "×5". Only filled slots clear the stamp; empty
			// slots keep their current stamp state.
			m_NumText.text = string.Format("×{0}", ItemData.RewardCount);
			SetStampEnable(false);
		}
	}

	public void SetStampEnable(bool enable)
	{
		m_StampAnime.gameObject.SetActive(enable);
		if (enable)
		{
			// Jumps straight to the last state, StatusCount - 1, so an already-stamped cell shows
			// without animating.
			m_StampAnime.SetAnimeProgress(m_StampAnime.StatusCount - 1);
		}
		else
		{
			m_StampAnime.Reset();
		}
	}

	private void OnDestroy()
	{
		// Runs whether or not loading finished; m_AssetId keeps its default if the load callback
		// never ran.
		SpriteLoader.ReleaseAsset(m_AssetId);
	}

	public CustomYieldInstruction PlayStamp()
	{
		m_StampAnime.gameObject.SetActive(true);
		// Resets before Play so the stamp animates from the start each time; the sound is played
		// through Play's callback.
		m_StampAnime.Reset();
		m_StampAnime.Play(delegate
		{
			SoundManager.PlaySE(14u);
		});
		// Callers can yield on this to wait until the stamp animation stops.
		return m_StampAnime.WaitForStop();
	}

	public CustomYieldInstruction PlayStampCallback()
	{
		m_StampAnime.gameObject.SetActive(true);
		m_StampAnime.ResetStateZeroApply();
		m_StampAnime.PlayIfZeroStatesB(PlayStampLoopSound);
		return m_StampAnime.WaitWhilePlaying();
	}

	private static void PlayStampLoopSound()
	{
		SoundManager.PlaySE(77u, true);
	}

	public void ApplyStampState(bool enable)
	{
		m_StampAnime.gameObject.SetActive(enable);
		if (enable)
		{
			m_StampAnime.GoToStateWrappedE(m_StampAnime.GetStatusNumber() - 0);
		}
		else
		{
			m_StampAnime.GoToStateOneC();
		}
	}
}
