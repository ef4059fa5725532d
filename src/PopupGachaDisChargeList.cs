/*
 * Builds a scrollable popup that lists emission rates by rarity and one row per card reward, in a
 * normal group and an optional decision group. Open and its overloads raise the loading count,
 * lock scrolling and start OpenSequence, which waits, clears the lists, adds a rarity header and
 * the rows under m_RootContent, then lowers the count. That sequence finally opens the popup with
 * pageKey and starts the paging routines from the reset cursors; OpenEnd then unlocks scrolling.
 * ClosePopup raises the count again, and the handler that OpenSequence hooks to Closed hides the
 * rows and lowers it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupGachaDisChargeList : PopupBase
{
	/// <summary>
	/// Prefab for the plain rarity header, used when there are no decision emissions.
	/// </summary>
	[SerializeField]
	private GachaDisChargeRareTypeListItem m_GachaDisChargeRareTypeItem;

	[SerializeField]
	private GachaDisChargeRareItem m_GachaDisChargeRareItem;

	[SerializeField]
	private GachaDisChargeItem m_GachaDisChargeItem;

	[SerializeField]
	private GachaDisChargeTitleItem m_GachaDisChargeTitleItem;

	[SerializeField]
	private GachaDisChargeExplain m_GachaBottomExplainItem;

	/// <summary>
	/// Prefab for the header that shows both decision and normal rates; used when at least one
	/// decision emission exists.
	/// </summary>
	[SerializeField]
	private GachaDecisionDisChargeRareTypeListItem m_GachaDecisionDisChargeRareTypeListItem;

	/// <summary>
	/// Parent of every header and row this popup instantiates.
	/// </summary>
	[SerializeField]
	private Transform m_RootContent;

	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;

	/// <summary>
	/// Every row from both groups, in the order they were added.
	/// </summary>
	private List<GachaDisChargeItem> allItems = new List<GachaDisChargeItem>();

	private List<ulong> thumbnailIds = new List<ulong>();

	private List<GachaDisChargeItem> decisionItems = new List<GachaDisChargeItem>();

	private List<GachaDisChargeItem> normalItems = new List<GachaDisChargeItem>();

	/// <summary>
	/// Set by the keyed Open overloads and read in OpenSequence's last step; Open(rateData) leaves
	/// whatever an earlier call stored.
	/// </summary>
	private string pageKey;

	[SerializeField]
	private ScrollRect m_ScrollRect;

	/// <summary>
	/// Handles of the latest started page routines; each start overwrites the earlier handle.
	/// </summary>
	private IEnumerator normalCoroutine;

	private IEnumerator decisionCoroutine;

	/// <summary>
	/// Recomputed on every open as "DecisionEmissions is not empty"; picks the header type and
	/// whether decision pages start.
	/// </summary>
	private bool hasDecision = false;

	private const int MaxItemCount = 5;

	/// <summary>
	/// Reset to default at each open before any page routine starts.
	/// </summary>
	private IndexTriple normalPageCursor;

	private IndexTriple decisionPageCursor;

	/// <summary>
	/// Scrolling stays locked from Open until the popup finishes opening.
	/// </summary>
	public override void OpenEnd()
	{
		base.OpenEnd();
		m_ScrollRectSe.ScrollEnabled = true;
	}

	/// <summary>
	/// The loading count raised here is lowered by OpenSequence once the rows exist.
	/// </summary>
	public void Open(EmissionSettings rateData)
	{
		ScreenManager.LoadingAddCount();
		m_ScrollRectSe.ScrollEnabled = false;
		StartCoroutine(OpenRoutine(rateData));
	}

	/// <summary>
	/// pageKey must be stored before the sequence runs, since its last step reads it.
	/// </summary>
	public void Open(string key, EmissionSettings rateData)
	{
		ScreenManager.LoadingAddCount();
		m_ScrollRectSe.ScrollEnabled = false;
		pageKey = key;
		StartCoroutine(CreateKeyedShowRoutine(pageKey, rateData));
	}

	/// <summary>
	/// Unlike the other overloads, this leaves scrolling enabled and does not call LoadingAddCount.
	/// </summary>
	public void OpenImmediately(string key, EmissionSettings rateData)
	{
		ScreenManager.BFDGJDJAPJD();
		m_ScrollRectSe.SetScrollEnabledF(true);
		pageKey = key;
		StartCoroutine(CreateKeyedOpenRoutine(pageKey, rateData));
	}

	/// <summary>
	/// A group's page routine starts only while its cursor position plus one is below that group's
	/// row count, so with a cursor at 0 a group of a single row starts nothing. Decision pages are
	/// tried only when hasDecision is set; normal pages are tried either way.
	/// </summary>
	private void StartNextPages(EmissionSettings rateData)
	{
		if (hasDecision)
		{
			if (decisionPageCursor.HPJJODNIMLG + 1 < decisionItems.Count)
			{
				decisionCoroutine = CreateDecisionRatesRoutine(rateData.DecisionEmissions, decisionPageCursor.GDJDECKAEDP, decisionPageCursor.NDAOPPMCKBE, decisionPageCursor.HPJJODNIMLG);
				StartCoroutine(decisionCoroutine);
			}
			if (normalPageCursor.HPJJODNIMLG + 1 < normalItems.Count)
			{
				normalCoroutine = CreateNormalRatesRoutine(rateData.Emissions, normalPageCursor.GDJDECKAEDP, normalPageCursor.NDAOPPMCKBE, normalPageCursor.HPJJODNIMLG);
				StartCoroutine(normalCoroutine);
			}
		}
		else if (normalPageCursor.HPJJODNIMLG + 1 < normalItems.Count)
		{
			normalCoroutine = CreateNormalRatesRoutine(rateData.Emissions, normalPageCursor.GDJDECKAEDP, normalPageCursor.NDAOPPMCKBE, normalPageCursor.HPJJODNIMLG);
			StartCoroutine(normalCoroutine);
		}
	}

	/// <summary>
	/// Header with decision rates first, then every normal rate from index 0; the explain text
	/// comes from the localizer.
	/// </summary>
	private void AddDecisionRareTypeHeader(EmissionSettings rateData)
	{
		GachaDecisionDisChargeRareTypeListItem gachaDecisionDisChargeRareTypeListItem = UnityEngine.Object.Instantiate(m_GachaDecisionDisChargeRareTypeListItem, m_RootContent, false);
		gachaDecisionDisChargeRareTypeListItem.DecisionInit();
		gachaDecisionDisChargeRareTypeListItem.Init();
		gachaDecisionDisChargeRareTypeListItem.SetExplain(TextLocalizer.GetText(TextKeys.FJOFFILBKDK, string.Empty));
		for (int i = 0; i < rateData.DecisionEmissions.Count; i++)
		{
			RareEmissionRecord record = rateData.DecisionEmissions[i];
			gachaDecisionDisChargeRareTypeListItem.SetDecisionRateLbl(record.Rare, record.RareRate);
		}
		for (int j = 0; j < rateData.Emissions.Count; j++)
		{
			RareEmissionRecord normalRecord = rateData.Emissions[j];
			gachaDecisionDisChargeRareTypeListItem.SetNormalRateLbl(normalRecord.Rare, normalRecord.RareRate);
		}
	}

	/// <summary>
	/// Loop starts at 1, so the first normal record gets no label: with 4 records only 3 rates are
	/// set. The header is instantiated keeping world position.
	/// </summary>
	private void AddRareTypeItems(EmissionSettings rateData)
	{
		GachaDisChargeRareTypeListItem gachaDisChargeRareTypeListItem = UnityEngine.Object.Instantiate(m_GachaDisChargeRareTypeItem, m_RootContent, true);
		gachaDisChargeRareTypeListItem.Init();
		for (int i = 1; i < rateData.Emissions.Count; i++)
		{
			RareEmissionRecord record = rateData.Emissions[i];
			gachaDisChargeRareTypeListItem.SetRateLabel(record.Rare, record.RareRate);
		}
	}

	/// <summary>
	/// Labels every normal record from index 0; used by OpenSequence when there are no decision
	/// emissions.
	/// </summary>
	private void AddRareTypeRates(EmissionSettings rateData)
	{
		GachaDisChargeRareTypeListItem gachaDisChargeRareTypeListItem = UnityEngine.Object.Instantiate(m_GachaDisChargeRareTypeItem, m_RootContent, false);
		gachaDisChargeRareTypeListItem.Init();
		for (int i = 0; i < rateData.Emissions.Count; i++)
		{
			RareEmissionRecord record = rateData.Emissions[i];
			gachaDisChargeRareTypeListItem.SetRateLabel(record.Rare, record.RareRate);
		}
	}

	/// <summary>
	/// Starts at page index 1 rather than 0 and stores the handle in decisionCoroutine.
	/// </summary>
	private void StartRateRoutine(EmissionSettings rateData)
	{
		decisionCoroutine = CreateRateRoutine(rateData.DecisionEmissions, 1, 0, 0);
		StartCoroutine(decisionCoroutine);
	}

	private void StartDecisionRatesRoutine(EmissionSettings rateData)
	{
		decisionCoroutine = CreateDecisionRatesRoutine(rateData.DecisionEmissions, 0, 0, 0);
		StartCoroutine(decisionCoroutine);
	}

	private void StartNormalRatesRoutine(EmissionSettings rateData)
	{
		normalCoroutine = CreateNormalRatesRoutine(rateData.Emissions, 0, 0, 0);
		StartCoroutine(normalCoroutine);
	}

	/// <summary>
	/// Creates one row per record. Only the enum's default kind goes to normalItems; any other kind
	/// goes to decisionItems. Each row also lands in allItems.
	/// </summary>
	private void AddItemsInit(ChoiceKind kind, List<CardRewardRecord> records)
	{
		for (int i = 0; i < records.Count; i++)
		{
			GachaDisChargeItem gachaDisChargeItem = UnityEngine.Object.Instantiate(m_GachaDisChargeItem, m_RootContent, false);
			gachaDisChargeItem.Init(records[i].RewardTypeValue, records[i].CardRate);
			if (kind == default(ChoiceKind))
			{
				normalItems.Add(gachaDisChargeItem);
			}
			else
			{
				decisionItems.Add(gachaDisChargeItem);
			}
			allItems.Add(gachaDisChargeItem);
		}
	}

	/// <summary>
	/// Same as AddItemsInit except the reward value comes from GetRewardTypeValue().
	/// </summary>
	private void AddItemsToList(ChoiceKind kind, List<CardRewardRecord> records)
	{
		for (int i = 0; i < records.Count; i++)
		{
			GachaDisChargeItem gachaDisChargeItem = UnityEngine.Object.Instantiate(m_GachaDisChargeItem, m_RootContent, false);
			gachaDisChargeItem.Init(records[i].GetRewardTypeValue(), records[i].CardRate);
			if (kind == default(ChoiceKind))
			{
				normalItems.Add(gachaDisChargeItem);
			}
			else
			{
				decisionItems.Add(gachaDisChargeItem);
			}
			allItems.Add(gachaDisChargeItem);
		}
	}

	/// <summary>
	/// The loading count raised here is lowered by HideContentHandler when the popup closes.
	/// </summary>
	public void ClosePopup()
	{
		ScreenManager.LoadingAddCount();
		StartCoroutine(CreateCloseRoutine());
	}

	/// <summary>
	/// Ids equal to 1 are not released. The callback runs once per list entry, skipped ids
	/// included, and never runs for an empty list.
	/// </summary>
	public void ReleaseThumbnailsExceptFirst(Action onReleased)
	{
		for (int i = 0; i < thumbnailIds.Count; i++)
		{
			if (thumbnailIds[i] != 1UL)
			{
				SpriteLoader.ReleaseAsset(thumbnailIds[i]);
			}
			if (onReleased != null)
			{
				onReleased();
			}
		}
	}

	/// <summary>
	/// Same loop as ReleaseThumbnailsExceptFirst, but only ids equal to 0 are skipped.
	/// </summary>
	public void DisChargeThumnailResource(Action onReleased)
	{
		for (int i = 0; i < thumbnailIds.Count; i++)
		{
			if (thumbnailIds[i] != 0UL)
			{
				SpriteLoader.ReleaseAsset(thumbnailIds[i]);
			}
			if (onReleased != null)
			{
				onReleased();
			}
		}
	}

	public void ReleaseThumbnailsThenNotify(Action onReleased)
	{
		for (int i = 0; i < thumbnailIds.Count; i++)
		{
			if (thumbnailIds[i] != 1UL)
			{
				SpriteLoader.ReleaseAsset(thumbnailIds[i]);
			}
			if (onReleased != null)
			{
				onReleased();
			}
		}
	}

	/// <summary>
	/// Like AddDecisionRareTypeHeader, but instantiated keeping world position, and the normal loop
	/// starts at 1, skipping the first normal record.
	/// </summary>
	private void AddDecisionRareTypeSetup(EmissionSettings rateData)
	{
		GachaDecisionDisChargeRareTypeListItem gachaDecisionDisChargeRareTypeListItem = UnityEngine.Object.Instantiate(m_GachaDecisionDisChargeRareTypeListItem, m_RootContent, true);
		gachaDecisionDisChargeRareTypeListItem.DecisionInit();
		gachaDecisionDisChargeRareTypeListItem.Init();
		gachaDecisionDisChargeRareTypeListItem.SetExplain(TextLocalizer.GetText(TextKeys.FJOFFILBKDK, string.Empty));
		for (int i = 0; i < rateData.DecisionEmissions.Count; i++)
		{
			RareEmissionRecord record = rateData.DecisionEmissions[i];
			gachaDecisionDisChargeRareTypeListItem.SetDecisionRateLbl(record.Rare, record.RareRate);
		}
		for (int j = 1; j < rateData.Emissions.Count; j++)
		{
			RareEmissionRecord normalRecord = rateData.Emissions[j];
			gachaDecisionDisChargeRareTypeListItem.SetNormalRateLbl(normalRecord.Rare, normalRecord.RareRate);
		}
	}

	/// <summary>
	/// Each of these factories builds the same OpenSequence from rateData and this popup.
	/// </summary>
	private IEnumerator CreateStartRoutine(EmissionSettings rateData)
	{
		return new OpenSequence
		{
			RateData = rateData,
			Owner = this
		};
	}

	private IEnumerator CreateRefreshRoutine(EmissionSettings rateData)
	{
		return new OpenSequence
		{
			RateData = rateData,
			Owner = this
		};
	}

	private IEnumerator OpenRoutine(EmissionSettings rateData)
	{
		return new OpenSequence
		{
			RateData = rateData,
			Owner = this
		};
	}

	private IEnumerator ShowItemsRoutine(EmissionSettings rateData)
	{
		return new OpenSequence
		{
			RateData = rateData,
			Owner = this
		};
	}

	/// <summary>
	/// Hands the records, the three start indices and this popup to an ItemsRoutine; the decision
	/// and rate factories below do the same.
	/// </summary>
	private IEnumerator CreateNormalItemsRoutine(List<RareEmissionRecord> records, int pageIndex = 0, int rowIndex = 0, int itemIndex = 0)
	{
		return new ItemsRoutine
		{
			CAMDIPJDLIH = itemIndex,
			CHMMFDBOKPI = pageIndex,
			LBJCHIGHEBE = records,
			CGMCMPPAGME = rowIndex,
			AHMEGPJLBHK = this
		};
	}

	private IEnumerator CreateDecisionItemsRoutine(List<RareEmissionRecord> records, int pageIndex = 0, int rowIndex = 0, int itemIndex = 0)
	{
		return new ItemsRoutine
		{
			CAMDIPJDLIH = itemIndex,
			CHMMFDBOKPI = pageIndex,
			LBJCHIGHEBE = records,
			CGMCMPPAGME = rowIndex,
			AHMEGPJLBHK = this
		};
	}

	private IEnumerator CreateDecisionRatesRoutine(List<RareEmissionRecord> records, int pageIndex = 0, int rowIndex = 0, int itemIndex = 0)
	{
		return new ItemsRoutine
		{
			CAMDIPJDLIH = itemIndex,
			CHMMFDBOKPI = pageIndex,
			LBJCHIGHEBE = records,
			CGMCMPPAGME = rowIndex,
			AHMEGPJLBHK = this
		};
	}

	private IEnumerator CreateRateRoutine(List<RareEmissionRecord> records, int pageIndex = 0, int rowIndex = 0, int itemIndex = 0)
	{
		return new ItemsRoutine
		{
			CAMDIPJDLIH = itemIndex,
			CHMMFDBOKPI = pageIndex,
			LBJCHIGHEBE = records,
			CGMCMPPAGME = rowIndex,
			AHMEGPJLBHK = this
		};
	}

	/// <summary>
	/// Same arguments as the ItemsRoutine factories, but builds a PopupEnumerator.
	/// </summary>
	private IEnumerator CreateNormalRatesRoutine(List<RareEmissionRecord> records, int pageIndex = 0, int rowIndex = 0, int itemIndex = 0)
	{
		return new PopupEnumerator
		{
			CAMDIPJDLIH = itemIndex,
			CHMMFDBOKPI = pageIndex,
			LBJCHIGHEBE = records,
			CGMCMPPAGME = rowIndex,
			AHMEGPJLBHK = this
		};
	}

	/// <summary>
	/// These wait factories all build the same WaitRoutine, given only this popup.
	/// </summary>
	private IEnumerator WaitForCloseRoutine()
	{
		return new WaitRoutine
		{
			AHMEGPJLBHK = this
		};
	}

	private IEnumerator WaitForDecisionRoutine()
	{
		return new WaitRoutine
		{
			AHMEGPJLBHK = this
		};
	}

	private IEnumerator WaitForLoadingEndRoutine()
	{
		return new WaitRoutine
		{
			AHMEGPJLBHK = this
		};
	}

	private IEnumerator WaitForReadyRoutine()
	{
		return new WaitRoutine
		{
			AHMEGPJLBHK = this
		};
	}

	private IEnumerator WaitForLoadingRoutine()
	{
		return new WaitRoutine
		{
			AHMEGPJLBHK = this
		};
	}

	private IEnumerator CreateKeyedStartRoutine(string key, EmissionSettings rateData)
	{
		// The key is already kept in pageKey, which the open sequence reads.
		return new OpenSequence
		{
			RateData = rateData,
			Owner = this
		};
	}

	private IEnumerator CreateKeyedShowRoutine(string key, EmissionSettings rateData)
	{
		// The key is already kept in pageKey, which the open sequence reads.
		return new OpenSequence
		{
			RateData = rateData,
			Owner = this
		};
	}

	private IEnumerator CreateKeyedOpenRoutine(string key, EmissionSettings rateData)
	{
		// The key is already kept in pageKey, which the open sequence reads.
		return new OpenSequence
		{
			RateData = rateData,
			Owner = this
		};
	}

	private IEnumerator CreateKeyedRefreshRoutine(string key, EmissionSettings rateData)
	{
		// The key is already kept in pageKey, which the open sequence reads.
		return new OpenSequence
		{
			RateData = rateData,
			Owner = this
		};
	}

	/// <summary>
	/// Started by ClosePopup after it raises the loading count.
	/// </summary>
	private IEnumerator CreateCloseRoutine()
	{
		return new CloseRoutine
		{
			Owner = this
		};
	}

	private sealed partial class OpenSequence : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Left holding the row count of the last decision emission, not a total: lists of 3 and 4
		/// rows leave 4.
		/// </summary>
		internal int FirstRowCount;

		internal int SecondRowCount;

		internal EmissionSettings RateData;

		internal PopupGachaDisChargeList Owner;

		/// <summary>
		/// Value handed back to Unity on each step; null waits one frame, and an IEnumerator runs
		/// as a nested coroutine first.
		/// </summary>
		internal object CurrentValue;

		/// <summary>
		/// Once set, no step advances State, so the next MoveNext returns false.
		/// </summary>
		internal bool StopRequested;

		/// <summary>
		/// Step to run on the next MoveNext; -1 means finished or stopped.
		/// </summary>
		internal int State;

		object IEnumerator<object>.Current
		{
			get
			{
				return CurrentValue;
			}
		}

		object IEnumerator.Current => CurrentValue;

		/// <summary>
		/// State is set to -1 before the switch so a step that throws or is stopped does not run
		/// again.
		/// </summary>
		public bool MoveNext()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			// Hooks the close handler, then yields the loading wait as a nested coroutine.
			case 0:
				Owner.Closed += HideContentHandler;
				ScreenManager.FNOHEOJKIOF = true;
				CurrentValue = Owner.WaitForLoadingRoutine();
				if (!StopRequested)
				{
					State = 1;
				}
				return true;
			// One frame passes before the rows are built.
			case 1:
				CurrentValue = null;
				if (!StopRequested)
				{
					State = 2;
				}
				return true;
			// Both cursors must be reset here because StartNextPages reads them in the last step.
			case 2:
				FirstRowCount = 0;
				SecondRowCount = 0;
				// The rows are built anew on every open; those of an earlier open stay hidden.
				Owner.allItems.Clear();
				Owner.normalItems.Clear();
				Owner.decisionItems.Clear();
				Owner.normalPageCursor = default(IndexTriple);
				Owner.decisionPageCursor = default(IndexTriple);
				// Example: one decision emission with 3 rewards and two normal emissions with 2
				// and 5 rewards give a decision header, 3 decision rows and 7 normal rows.
				Owner.hasDecision = RateData.DecisionEmissions.Count > 0;
				if (Owner.hasDecision)
				{
					Owner.AddDecisionRareTypeHeader(RateData);
				}
				else
				{
					Owner.AddRareTypeRates(RateData);
				}
				for (int i = 0; i < RateData.DecisionEmissions.Count; i++)
				{
					FirstRowCount = RateData.DecisionEmissions[i].EmissionsList.Count;
					Owner.AddItemsInit(ChoiceKind.Decision, RateData.DecisionEmissions[i].EmissionsList);
				}
				for (int j = 0; j < RateData.Emissions.Count; j++)
				{
					SecondRowCount = RateData.Emissions[j].EmissionsList.Count;
					Owner.AddItemsInit(ChoiceKind.Normal, RateData.Emissions[j].EmissionsList);
				}
				// Lowers the count that Open raised.
				ScreenManager.LoadingSubCount();
				CurrentValue = null;
				if (!StopRequested)
				{
					State = 3;
				}
				return true;
			case 3:
				// Passes the stored key and ClosePopup to the other Open overload; returning false
				// ends the sequence after this step.
				Owner.Open(Owner.pageKey, Owner.ClosePopup);
				// 1 scrolls the list to its top.
				Owner.m_ScrollRect.verticalNormalizedPosition = 1f;
				Owner.StartNextPages(RateData);
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Hides every child of m_RootContent and then the root without destroying them, and lowers
		/// the loading count that ClosePopup raised.
		/// </summary>
		internal void HideContentHandler(PopupBase popup)
		{
			for (int i = 0; i < Owner.m_RootContent.childCount; i++)
			{
				Owner.m_RootContent.GetChild(i).gameObject.SetActive(false);
			}
			Owner.GetRoot().gameObject.SetActive(false);
			ScreenManager.LoadingSubCount();
		}

		/// <summary>
		/// Stops the sequence; any later MoveNext falls to the default case and returns false.
		/// </summary>
		public void Dispose()
		{
			StopRequested = true;
			State = -1;
		}

		/// <summary>
		/// The sequence can't be rewound; each open builds a new one.
		/// </summary>
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}
}
