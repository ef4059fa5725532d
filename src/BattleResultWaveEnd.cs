/*
 * Displays the wave-end reward panel. Disp hides both canvas groups, sizes one entry per reward
 * and loads every reward's icon in parallel. Once all loads report back, LoadEndDisp creates a
 * reward item under the parent for each entry with an icon and starts the fade-in timeline. OnOK
 * stops that work, destroys the items, releases loaded sprites by item id and runs the end
 * callback. Initialize must run first, since it creates the effect and the item list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultWaveEnd : MonoBehaviour
{
	/// <summary>
	/// A struct, so SetEntryFields is called through the array index to change the stored element
	/// rather than a copy.
	/// </summary>
	private struct RewardEntry
	{
		public ulong ItemId;

		public string ItemName;

		public Sprite Icon;

		public RewardPresentEntry Data;

		public void SetEntryFields(ulong itemId, string itemName, Sprite icon)
		{
			ItemId = itemId;
			ItemName = itemName;
			Icon = icon;
		}

		public RewardEntry(ulong itemId, string itemName, Sprite icon, RewardPresentEntry data)
		{
			ItemId = itemId;
			ItemName = itemName;
			Icon = icon;
			Data = data;
		}
	}

	[SerializeField]
	private CanvasGroup m_CnvsGrp;

	[SerializeField]
	private CanvasGroup m_BackgroundGrp;

	[SerializeField]
	[Header("--報酬アイテム")]
	private GameObject m_Item;

	[SerializeField]
	[Header("--報酬アイテムの親")]
	private GameObject m_ItemParent;

	private Action m_EndCallBack;

	private Coroutine m_Corou;

	private GameObject m_MissonEff;

	private RewardEntry[] m_RewardDatas;

	private List<GameObject> m_RewardItemList;

	public virtual void Initialize(Action endCallback = null)
	{
		m_EndCallBack = endCallback;
		// The effect stays hidden until TimeLine enables it between the background fade and the
		// content fade.
		m_MissonEff = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateWaveEndRewardEff(base.transform, Vector3.zero);
		m_MissonEff.SetActive(value: false);
		m_RewardItemList = new List<GameObject>();
	}

	public void Disp(List<RewardPresentEntry> reward_data_list, Action endCallback = null)
	{
		m_EndCallBack = endCallback;
		m_CnvsGrp.alpha = 0f;
		m_BackgroundGrp.alpha = 0f;
		base.gameObject.SetActive(value: true);
		// LoadResource writes into this array by each reward's list index, so the length must
		// match the list.
		m_RewardDatas = new RewardEntry[reward_data_list.Count];
		StartCoroutine(GetRewadResource(reward_data_list, delegate
		{
			LoadEndDisp();
		}));
	}

	private void LoadEndDisp()
	{
		for (int i = 0; i < m_RewardDatas.Length; i++)
		{
			// Entries whose load supplied no icon are skipped, so fewer items than rewards can
			// appear.
			if (m_RewardDatas[i].Icon != null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(m_Item);
				NumberFormatter.OFEPOMHCIBH(m_ItemParent, gameObject);
				gameObject.GetComponent<RewardItem>().Init(m_RewardDatas[i].Icon, m_RewardDatas[i].Data.RewardCount, (BuildConfig.ItemCategory)m_RewardDatas[i].Data.RewardType, m_RewardDatas[i].Data.RewardValue);
				m_RewardItemList.Add(gameObject);
			}
		}
		// Stops a second timeline from starting while one runs. The field is cleared when TimeLine
		// finishes and in OnOK.
		if (m_Corou == null)
		{
			m_Corou = StartCoroutine(TimeLine());
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(value: false);
	}

	/// <summary>
	/// The background fades 0 to 1 over 0.2 s, then the effect appears, then the content fades over
	/// another 0.2 s. During the tutorial, a further 1 s passes before the reward step.
	/// </summary>
	protected virtual IEnumerator TimeLine()
	{
		SoundManager.PlaySE(24u, false);
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, delegate(float x)
		{
			m_BackgroundGrp.alpha = x;
		}));
		m_MissonEff.SetActive(value: true);
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.2f, delegate(float x)
		{
			m_CnvsGrp.alpha = x;
		}));
		if (TutorialManager.IsNotEnded)
		{
			yield return new WaitForSeconds(1f);
			SingletonMonoBehaviour<TutorialManager>.Instance.TutorialBattleDesc(TutorialManager.BattleDescId.AreaReward);
		}
		m_Corou = null;
	}

	private IEnumerator GetRewadResource(List<RewardPresentEntry> reward_data_list, Action loadEndCallback)
	{
		// Each finished load decrements count, so three rewards go 3, 2, 1, 0 and then the
		// callback runs. An empty list calls it on the first step.
		int count = reward_data_list.Count;
		for (int index = 0; index < reward_data_list.Count; index++)
		{
			StartCoroutine(LoadResource(index, reward_data_list[index], delegate
			{
				count--;
			}));
		}
		while (count > 0)
		{
			yield return null;
		}
		loadEndCallback();
	}

	private IEnumerator LoadResource(int index, RewardPresentEntry reward_data, Action loadEndCallback)
	{
		// A placeholder with item id 0 and a null icon is stored first, so the reward data stays
		// set even if no item is delivered.
		m_RewardDatas[index] = new RewardEntry(0uL, string.Empty, null, reward_data);
		yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)reward_data.RewardType, reward_data.RewardValue, delegate(string id, ulong itemId, Sprite icon)
		{
			m_RewardDatas[index].SetEntryFields(itemId, id, icon);
		});
		loadEndCallback();
	}

	public void OnOK()
	{
		StopAllCoroutines();
		m_Corou = null;
		for (int i = 0; i < m_RewardItemList.Count; i++)
		{
			UnityEngine.Object.Destroy(m_RewardItemList[i]);
		}
		m_RewardItemList.Clear();
		for (int j = 0; j < m_RewardDatas.Length; j++)
		{
			// An id of 0 means nothing was loaded, so there is no sprite to release.
			if (m_RewardDatas[j].ItemId != 0L)
			{
				SpriteLoader.ReleaseAsset(m_RewardDatas[j].ItemId);
			}
		}
		if (m_EndCallBack != null)
		{
			m_EndCallBack();
		}
	}
}
