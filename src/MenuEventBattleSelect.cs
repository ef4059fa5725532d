using System.Collections.Generic;

// Token: 0x02000145 RID: 325
public class MenuEventBattleSelect : BaseMenu
{
	// Token: 0x06000F1D RID: 3869 RVA: 0x000A39E8 File Offset: 0x000A1DE8
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.Show(CommonUI.PageKind.Battle);
		// This screen only forwards to co-op at once, with no fade, marked as a back transition.
		ScreenManager.IsBackTransition = true;
		UnitySceneManager.LoadMenu(SceneId.MenuCoopMain, null, false);
	}

	// Token: 0x06000F1E RID: 3870 RVA: 0x000A3A18 File Offset: 0x000A1E18
	protected override void OnBack()
	{
		// Back goes to the battle select screen, not to co-op.
		base.OnBack();
		ScreenManager.IsBackTransition = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(SceneId.MenuBattleSelect, null, true);
		});
	}
}
