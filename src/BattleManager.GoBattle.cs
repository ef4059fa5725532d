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
        while (!isFadeOutEnd)
        {
            // Called again each frame until its callback sets the flag this loop checks.
            m_BattleUIMgr.FadeOutEnemy(() => {isFadeOutEnd = true;}, m_IsSkip);
            yield return null;
        }
    }
}
