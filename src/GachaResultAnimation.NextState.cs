public partial class GachaResultAnimation : BaseMenu
{
	private sealed partial class NextState
	{
		// 1枚目の結果表示 (the first drawn card, shown once the fade ends): as in FinishState, rarity 5 plays the ultra intro
		internal sealed class ResultStepContext
		{
			internal NextState parent;
			internal CardMaster card;

			internal void ShowFadeInResult()
			{
				parent.owner.SetLatestGachaInfo(card.Rarity == 5);
			}

			internal void ShowPanelSilentResult()
			{
				parent.owner.SetLatestGachaInfo(card.Rarity == 5);
			}

			internal void PlayRarityOneJingle()
			{
				parent.owner.SetLatestGachaInfo(card.Rarity == 5);
			}
		}
	}
}
