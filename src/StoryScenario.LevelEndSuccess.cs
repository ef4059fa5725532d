/*
 * Coroutine that ends a successful story level: it stops sound and voice, removes characters and
 * effects, and, when end text is enabled, fades that text in and out around the teardown.
 * Afterward it invokes the stored callback with false and clears it.
 */
using System.Collections;
using UnityEngine;

public partial class StoryScenario : MonoBehaviour
{
    public IEnumerator LEVEL_END_SUCCESS()
    {
        SoundManager.StopAllSE(false, 3f);
        SoundManager.StopAllVoice();
        SoundManager.UninstallStoryVoice();
        SoundManager.StopBGM(immediate: false);

        if (m_IsEndTextShow)
        {
            bool isCallbackDone = false;
            // The fade-in callback sets the flag, so characters and effects are removed during the
            // 0.5-second fade.
            m_EndTextMove.FadeIn(0.5f, () =>
            {
                m_ComText.TextClear();
                CommandEnd(m_nowCommand_cnt);
                isCallbackDone = true;
            });
            yield return new WaitForSeconds(0.2f);

            m_ComChara.OnDestroyChara();
            yield return new WaitForSeconds(0.2f);

            m_ComEffect.OnDestroyEffect();
            // Wait for the fade-in callback before the one-second hold.
            yield return new WaitUntil(() => isCallbackDone == true);

            yield return new WaitForSeconds(1f);

            isCallbackDone = false;
            m_EndTextMove.FadeOut(0.5f, () => { CommandEnd(m_nowCommand_cnt); isCallbackDone = true; });
            yield return new WaitUntil(() => isCallbackDone == true);
        }
        else
        {
            m_ComChara.OnDestroyChara();
            yield return new WaitForSeconds(0.1f);

            m_ComEffect.OnDestroyEffect();
        }

        if (m_callback != null)
        {
            m_callback(false);
            // Nulling the callback means a later run will not invoke it again.
            m_callback = null;
        }
    }
}
