/*
 * Builds a login bonus calendar from a record's bonus list, placing every day but the last in a
 * pooled grid and the last day in a separate fixed item. Init must run first, because
 * LoadResources and PlayStamp both read the pool and BonusData it sets up. LoadResources then
 * waits until every item reports its resource loaded before calling back, and PlayStamp animates
 * the stamp for the current day.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class LoginBonusGroup : MonoBehaviour
{
	[SerializeField]
	[Header("--項目プレハブSサイズ")]
	private LoginBonusItem m_ItemPrefabS;

	[SerializeField]
	[Header("--項目プレハブMサイズ")]
	private LoginBonusItem m_ItemPrefabM;

	[SerializeField]
	[Header("--項目グリッド")]
	private GridGroup m_Grid;

	[Header("--最終日項目")]
	[SerializeField]
	private LoginBonusItem m_LastItem;

	/// <summary>
	/// Holds one item per day except the final day, which m_LastItem shows instead.
	/// </summary>
	private ItemPool<LoginBonusItem> ItemPool;

	private RectTransform m_CachedRect;

	public Difficulty Kind { get; private set; }

	public MasterDataRecord2 BonusData { get; private set; }

	public RectTransform CachedRect
	{
		get
		{
			RectTransform result;
			// Fetches the RectTransform on first access and reuses the cached one after that.
			if ((result = this.m_CachedRect) == null)
			{
				result = (this.m_CachedRect = base.GetComponent<RectTransform>());
			}
			return result;
		}
	}

	public void Init(MasterDataRecord2 playerLoginBonusInfo, Difficulty loginBonusType)
	{
		this.BonusData = playerLoginBonusInfo;
		this.Kind = loginBonusType;
		LoginBonusItem original = null;
		// Beginner uses the M prefab, while Normal and Special use the S prefab; any other value
		// leaves the prefab null.
		switch (this.Kind)
		{
		case Difficulty.Normal:
			original = this.m_ItemPrefabS;
			break;
		case Difficulty.Beginner:
			original = this.m_ItemPrefabM;
			break;
		case Difficulty.Special:
			original = this.m_ItemPrefabS;
			break;
		}
		// Sizes the pool to Count - 1. For example, a 7-day list gives 6 pooled items plus the
		// last item.
		this.ItemPool = new ItemPool<LoginBonusItem>(original, this.BonusData.BonusList.Count - 1, this.m_Grid.transform, false);
		for (int i = 0; i < this.ItemPool.Count; i++)
		{
			this.ItemPool[i].Init(this.BonusData.BonusList[i], i);
			// Stamps only the days before today. With LoginBonusCount 3, indices 0 and 1 are
			// stamped and index 2 is left for PlayStamp.
			this.ItemPool[i].SetStampEnable(i < this.BonusData.LoginBonusCount - 1);
		}
		int count = this.BonusData.BonusList.Count;
		this.m_LastItem.Init(this.BonusData.BonusList[count - 1], count - 1);
		this.m_LastItem.SetStampEnable(false);
		if (this.Kind == Difficulty.Special)
		{
			this.RepositionGrid_Special();
		}
		this.m_Grid.m_RepositionNow = true;
	}

	public YieldInstruction LoadResources(Action onComplete)
	{
		return base.StartCoroutine(this.LoadResourcesRoutine(onComplete));
	}

	// The rect, setup and load read under other names.
	public RectTransform GetCachedRect() { return CachedRect; }
	public RectTransform GetCachedRectB() { return CachedRect; }
	public RectTransform GetCachedRectC() { return CachedRect; }
	public RectTransform GetCachedRectE() { return CachedRect; }
	public void SetupGroup(MasterDataRecord2 playerLoginBonusInfo, Difficulty loginBonusType) { Init(playerLoginBonusInfo, loginBonusType); }
	public void SetupGroupC(MasterDataRecord2 playerLoginBonusInfo, Difficulty loginBonusType) { Init(playerLoginBonusInfo, loginBonusType); }
	public YieldInstruction StartLoadRoutine(Action onComplete) { return LoadResources(onComplete); }
	public YieldInstruction StartLoadRoutineB(Action onComplete) { return LoadResources(onComplete); }

	public CustomYieldInstruction PlayStamp()
	{
		// Today's index is LoginBonusCount - 1. An index past the list returns null, and an index
		// equal to the pool size means the last item.
		int dayIndex = this.BonusData.LoginBonusCount - 1;
		if (dayIndex >= this.BonusData.BonusList.Count)
		{
			return null;
		}
		if (dayIndex >= this.ItemPool.Count)
		{
			return this.m_LastItem.PlayStamp();
		}
		return this.ItemPool[dayIndex].PlayStamp();
	}

	private IEnumerator LoadResourcesRoutine(Action onComplete)
	{
		// Counts one load per pooled item plus one for the last item. Each callback must fire once
		// for the wait below to end.
		int pendingCount = this.ItemPool.Count + 1;
		for (int i = 0; i < this.ItemPool.Count; i++)
		{
			this.ItemPool[i].LoadResource(delegate
			{
				pendingCount--;
			});
		}
		this.m_LastItem.LoadResource(delegate
		{
			pendingCount--;
		});
		yield return new WaitWhile(() => pendingCount > 0);
		if (onComplete != null)
		{
			onComplete();
		}
	}

	private void RepositionGrid_Special()
	{
		// With 6 pooled items the grid gets (6 + 1) / 2 = 3 per line; fewer than 5 keeps the
		// existing setting.
		if (this.ItemPool.Count >= 5)
		{
			this.m_Grid.m_MaxPerLine = (this.ItemPool.Count + 1) / 2;
		}
		this.m_Grid.m_RepositionNow = true;
	}
}
