/*
 * Waits, then calls Run once no menu is open, unless the command counter changed meanwhile.
 */
using System.Collections;
using UnityEngine;

public partial class StoryScenario : MonoBehaviour
{

    #region Func

    IEnumerator RunAfterDelay(float time)
    {
        var before_command_count = this.m_nowCommand_cnt;

        if (!Mathf.Approximately(time, 0f))
        {
            yield return new WaitForSeconds(time);
        }

        // Polls once per frame while a menu stays open.
        while (true)
        {
            if (!IsOpenMenu)
            {
                break;
            }

            yield return null;
        }

        // A changed count means the scenario moved on during the wait, so this Run is dropped.
        if (before_command_count != m_nowCommand_cnt)
        {
            yield break;
        }

        Run();
    }

    #endregion
}
