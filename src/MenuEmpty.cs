/*
 * Menu that does only BaseMenu's setup, then runs the tutorial process when the TutorialManager
 * singleton is initialized.
 */
using System.Collections.Generic;

/// <summary>
/// 空メニュー（何もしないメニュー）
/// </summary>
public class MenuEmpty : BaseMenu {
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        if (SingletonMonoBehaviour<TutorialManager>.IsInitialized)
        {
            TutorialManager.TutorialProcessRun();
        }
    }
}
