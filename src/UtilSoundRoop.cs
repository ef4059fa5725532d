/*
 * Plays one sound effect repeatedly while enabled: each Update adds FlickSettings.IOGNGJJOANO to
 * an accumulator, and once it passes the interval, plays m_SoundNum and resets the accumulator to
 * m_RoopSoundInitTime.
 */
using UnityEngine;

public class UtilSoundRoop : MonoBehaviour
{
    [SerializeField]
    private float m_RoopSoundIntervalTime = 3.500f;

    [SerializeField]
    private float m_RoopSoundStartTime;
    [SerializeField]
    private float m_RoopSoundInitTime;
    [SerializeField]
    private bool m_PlayFlg;
    [SerializeField]
    private uint m_SoundNum;

    public void Init(bool playFlag = true)
    {
        // Starting from the init value rather than zero shortens the first wait by that amount.
        m_RoopSoundStartTime = m_RoopSoundInitTime;
        m_PlayFlg = playFlag;
    }

    public void Init(float startTime, float intervalTime, bool playFlag = true)
    {
        m_RoopSoundStartTime = startTime;
        m_RoopSoundIntervalTime = intervalTime;
        m_PlayFlg = playFlag;
    }

    private void Update()
    {
        if (m_PlayFlg)
        {
            m_RoopSoundStartTime += FlickSettings.IOGNGJJOANO;
            // The check is strictly greater: from 0 with interval 3.5 and step 1, the sound plays
            // when the accumulator reaches 4.
            if (m_RoopSoundIntervalTime < m_RoopSoundStartTime)
            {

                SoundManager.PlaySE(m_SoundNum, false);
                m_RoopSoundStartTime = m_RoopSoundInitTime;
            }

        }
    }
}
