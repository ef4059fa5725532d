/*
 * Creates and opens present-filter popups for a popup manager; the methods differ only in the key
 * string and flag they pass to InstantiatePopup. Each method instantiates a PopupPresentFilter,
 * opens it with the shared Callback, then adds it to the static openPopups list. Callback must be
 * set before any Add call, because it is handed to Open at that moment. Each call replaces
 * CurrentFilter, so this state keeps only the latest popup.
 */
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class PopupPresentState
	{
		/// <summary>
		/// Overwritten by every Add method; this state keeps no reference to popups opened earlier.
		/// </summary>
		internal PopupPresentFilter CurrentFilter;
		/// <summary>
		/// Read at each Add call and passed to Open, so assigning a new delegate later does not
		/// change what earlier popups received.
		/// </summary>
		internal System.Action<System.Collections.Generic.List<PresentBoxList.PresentBoxEntry>> Callback;

		internal void AddEvoRaidPopup(PopupManager manager)
		{
			// Open runs before registration, so if Open throws, the popup is never added to
			// openPopups.
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("evo_raid_spr", manager, false);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddSkinshipStatusPopup(PopupManager manager)
		{
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("skinshipStatus", manager, false);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddRetryPopup(PopupManager manager)
		{
			// Passes true as the third argument, as do the id, senbura and mission-complete
			// methods; the others pass false.
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("リトライ", manager, true);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddSimpleButtonPopup(PopupManager manager)
		{
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("com_btn_s_simple_{0}", manager, false);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddIdPopup(PopupManager manager)
		{
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("id", manager, true);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddSenburaPopup(PopupManager manager)
		{
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("jp.Marvelous.senbura", manager, true);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddPvpBattleSelectPopup(PopupManager manager)
		{
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("menu_pvpbattleselect", manager, false);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddQuestPopup(PopupManager manager)
		{
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("quest/", manager, false);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddCriticalTypePopup(PopupManager manager)
		{
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("criticalType", manager, false);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddMissionCompletePopup(PopupManager manager)
		{
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("mission3_complete_flg", manager, true);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddGachaDisplaySubNamePopup(PopupManager manager)
		{
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("gachaDisplaySubName", manager, false);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}

		internal void AddReleaseAlbumPopup(PopupManager manager)
		{
			// Like the quest key, this one contains a slash and goes to InstantiatePopup
			// unchanged.
			CurrentFilter = PopupManager.InstantiatePopup<PopupPresentFilter>("album/releaseAlbum", manager, false);
			CurrentFilter.Open(Callback);
			PopupManager.openPopups.Add(CurrentFilter);
		}
	}
}
