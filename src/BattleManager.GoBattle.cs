using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public partial class BattleManager : SingletonMonoBehaviour
<
BattleManager
>
{
    public IEnumerator GoBattle()
    {
        m_BattleUIMgr.InitMove();
        bool isFadeOutEnd = false;
        m_BattleUIMgr.FadeOutEnemy(() => {isFadeOutEnd = true;}, m_IsSkip);
        while (!isFadeOutEnd)
        {
            // Waits each frame until the fade-out's callback sets the flag this loop checks.
            yield return null;
        }
    }
}
