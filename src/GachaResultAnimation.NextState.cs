public partial class GachaResultAnimation : BaseMenu
{
	private sealed partial class NextState
	{
		// 1枚目の結果表示 (the first drawn card, shown once the fade ends)
		internal sealed class ResultStepContext
		{
			internal NextState parent;
			internal CardMaster card;

			internal void ShowFadeInResult()
			{
				parent.owner.SetStandingVoice(card);
			}

			internal void ShowPanelSilentResult()
			{
				parent.owner.SetStandingVoice(card);
			}

			internal void PlayRarityOneJingle()
			{
				parent.owner.SetStandingVoice(card);
				SoundManager.PlayJingle(1);
			}
		}
	}
}
