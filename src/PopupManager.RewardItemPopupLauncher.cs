/*
 * Each nested helper stores the arguments for one popup, creates it through InstantiatePopup on
 * the given manager, opens it with those values and adds it to the shared openPopups list.
 */
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager> {

	private sealed class RewardItemPopupLauncher {
		internal PopupRewardItem RewardItem;
		internal string Text;
		internal string Label;
		internal RewardPresentEntry RewardData;

		/// <summary>
		/// 報酬アイテムポップアップを開く
		/// </summary>
		/// <param name="This"></param>
		internal void ShowRewardItemPopup (PopupManager This) {
			// Text, Label and RewardData must be set before this call; any earlier popup held in
			// RewardItem is replaced.
			RewardItem = PopupManager.InstantiatePopup<PopupRewardItem> ("PopupRewardItem", This, false);
			RewardItem.Open (Text, Label, RewardData);
			PopupManager.openPopups.Add (RewardItem);
		}
	}

	private sealed partial class RankingPopupOpener {
		internal PopupRankingSort RankingPopup;
		internal RecordLoader RankingData;
		internal int Index;
		internal System.Action<int> OnChanged;

		/// <summary>
		/// ランキングポップアップ開く
		/// </summary>
		/// <param name="This"></param>
		internal void ShowRankingSortPopup (PopupManager This) {
			RankingPopup = PopupManager.InstantiatePopup<PopupRankingSort> ("PopupRankingSort", This, false);
			RankingPopup.Open (RankingData, Index, OnChanged);
			// The popup joins openPopups only after Open has run.
			PopupManager.openPopups.Add (RankingPopup);
		}
	}
}
