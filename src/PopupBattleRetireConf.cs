/*
 * Confirmation popup for retiring from a battle. _Open stores the three callbacks and the item
 * offset, reads the reward list from the BattleManager singleton, picks the message text by reward
 * count, and opens with an empty title and OnNo as the passed action. If there are rewards, one
 * coroutine per reward loads its icon, and once every load has reported back, an item is spawned
 * under the parent for each loaded icon. OnYes and OnNo run their callback, hook the close
 * callback onto Closed, then destroy the spawned items and release the loaded sprite handles
 * before closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupBattleRetireConf : PopupBase
{
	[SerializeField]
	[Header("--説明テキスト")]
	protected Text m_Message;

	[Header("--報酬アイテム")]
	[SerializeField]
	private GameObject m_Item;

	[HeaderAttribute("--報酬アイテムの親")]
	[SerializeField]
	private GameObject m_ItemParent;

	private RewardEntry[] RewardEntries;

	protected List<GameObject> SpawnedItems;

	protected Action YesCallback;

	protected Action NoCallback;

	protected Action CloseCallback;

	protected Vector3 ItemOffset;

	protected void SetCallbacks(Action onYes, Action onNo, Action onClose)
	{
		YesCallback = onYes;
		NoCallback = onNo;
		CloseCallback = onClose;
	}

	private void OnRewardsLoaded()
	{
		SpawnRewardItemsWithDetails();
	}

	protected virtual void SpawnRewardItemsWithDetails()
	{
		for (int i = 0; i < RewardEntries.Length; i++)
		{
			// Entries whose icon did not load are skipped, so fewer items than rewards may appear.
			if (RewardEntries[i].Icon != null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(m_Item);
				NumberFormatter.OFEPOMHCIBH(m_ItemParent, gameObject);
				ArrayUtility.HOBPHDIGCNB(gameObject.transform, ItemOffset);
				gameObject.GetComponent<RewardItem>().Init(RewardEntries[i].Icon, RewardEntries[i].Reward.RewardCount, (BuildConfig.ItemCategory)RewardEntries[i].Reward.RewardType, RewardEntries[i].Reward.RewardValue);
				SpawnedItems.Add(gameObject);
			}
		}
	}

	private IEnumerator LoadReward(int index, RewardPresentEntry reward, Action onLoaded)
	{
		// The entry is created before loading so the load callback can fill its sprite slot in
		// place; a handle of 0 marks an entry with nothing to release.
		RewardEntries[index] = new RewardEntry(0ul, string.Empty, null, reward);
		yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)reward.RewardType, reward.RewardValue, delegate(string key, ulong handle, Sprite icon)
		{
			// RewardEntry is a struct, so writing through the array element, not through a copy,
			// is what stores the handle, key and icon.
			RewardEntries[index].AssignSpriteSlot(handle, key, icon);
		});
		onLoaded();
	}

	public void OnNo()
	{
		if (NoCallback != null)
		{
			NoCallback();
		}
		// Subscribed before ReleaseAndClose so the handler is in place when Close is called.
		Closed += delegate
		{
			CloseCallback();
		};
		ReleaseAndClose();
	}

	public virtual void Open(Action onYes, Action onNo, Action onClose)
	{
		// Uses Vector3.one as the item offset.
		_Open(Vector3.one, onYes, onNo, onClose);
	}

	private void ReleaseAndClose()
	{
		if (SpawnedItems != null)
		{
			for (int i = 0; i < SpawnedItems.Count; i++)
			{
				UnityEngine.Object.Destroy(SpawnedItems[i]);
			}
			SpawnedItems.Clear();
		}
		if (RewardEntries != null)
		{
			for (int i = 0; i < RewardEntries.Length; i++)
			{
				// A zero handle means no sprite was assigned, so there is nothing to release.
				if (RewardEntries[i].Handle != 0)
				{
					SpriteLoader.ReleaseAsset(RewardEntries[i].Handle);
				}
			}
		}
		Close();
	}

	protected virtual void SetRetireText(int rewardCount)
	{
		// Any non-zero count shows the longer, top-aligned text warning that rewards are lost;
		// zero shows the short, centred question.
		if (rewardCount != 0)
		{
			m_Message.text = TextLocalizer.GetText(HelpTextKind.Menu, TextKeys.PAGBPMCAOCC, "- バトルから撤退しますか？\n今まで獲得した報酬はすべて失われます。");
			m_Message.alignment = TextAnchor.UpperCenter;
		}
		else
		{
			m_Message.text = TextLocalizer.GetText(HelpTextKind.Menu, TextKeys.FLHOMOAFCCG, "- バトルから撤退しますか？");
			m_Message.alignment = TextAnchor.MiddleCenter;
		}
	}

	public void OnYes()
	{
		if (YesCallback != null)
		{
			YesCallback();
		}
		Closed += delegate
		{
			CloseCallback();
		};
		ReleaseAndClose();
	}

	private IEnumerator LoadRewards(List<RewardPresentEntry> rewards, Action onComplete)
	{
		// Counter shared with the per-reward coroutines, each of which decrements it once its load
		// finishes. For 3 rewards it reaches 0 after the third load, and until then the loop below
		// waits a frame per pass.
		int remaining = rewards.Count;
		for (int i = 0; i < rewards.Count; i++)
		{
			StartCoroutine(LoadReward(i, rewards[i], delegate
			{
				remaining--;
			}));
		}
		while (remaining > 0)
		{
			yield return null;
		}
		onComplete();
	}

	protected void BeginRewardLoad(List<RewardPresentEntry> rewards)
	{
		RewardEntries = new RewardEntry[rewards.Count];
		StartCoroutine(LoadRewards(rewards, OnRewardsLoaded));
	}

	public virtual void _Open(Vector3 itemOffset, Action onYes, Action onNo, Action onClose)
	{
		SetCallbacks(onYes, onNo, onClose);
		ItemOffset = itemOffset;
		string title = string.Empty;
		List<RewardPresentEntry> getRewardData = SingletonMonoBehaviour<BattleManager>.Instance.GetRewardData;
		if (SpawnedItems == null)
		{
			SpawnedItems = new List<GameObject>();
		}
		// With no rewards, no loading starts and RewardEntries is left as it was.
		if (getRewardData.Count != 0)
		{
			BeginRewardLoad(getRewardData);
		}
		SetRetireText(getRewardData.Count);
		Open(title, OnNo);
	}

	private struct RewardEntry
	{
		public ulong Handle;

		public string Key;

		public Sprite Icon;

		public RewardPresentEntry Reward;

		public void AssignSpriteSlot(ulong handle, string key, Sprite icon)
		{
			Handle = handle;
			Key = key;
			Icon = icon;
		}

		public RewardEntry(ulong handle, string key, Sprite icon, RewardPresentEntry reward)
		{
			Handle = handle;
			Key = key;
			Icon = icon;
			Reward = reward;
		}
	}
}
