/*
 * Plays every ParticleSystem on this object and its children one frame after a request, replaying
 * them each time the root system's duration passes when looping, and sets one uniform scale on all
 * of them. Awake collects the systems and starts playback, looping only if a root is assigned;
 * Play stops the coroutine it last started, so only one playback loop runs.
 */
using System;
using System.Collections;
using UnityEngine;

public class EffectGroup : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem m_ParticleRoot = null;
    private ParticleSystem[] mParticleSystems = null;
    private int mInternalIndex;
    private Coroutine mCoroutine = null;

    private void Awake()
    {
        // Inactive children are skipped by default.
        mParticleSystems = GetComponentsInChildren<ParticleSystem>();
        Play(null != m_ParticleRoot);
    }

    /// <summary>
    /// 播放特效。
    /// </summary>
    /// <param name="isLoop">是否循环。</param>
    public void Play(bool isLoop = false)
    {
        if (null != mCoroutine)
        {
            StopCoroutine(mCoroutine);
        }

        mCoroutine = StartCoroutine(OnPlay(isLoop));
    }

    /// <summary>
    /// 播放协程。
    /// </summary>
    private IEnumerator OnPlay(bool isLoop)
    {
        yield return null;

        do
        {
            ForEachPlay(window => window.Play());

            // With no root there is no wait, and the loop ends after one pass.
            if (null != m_ParticleRoot)
            {
                yield return new WaitForSeconds(m_ParticleRoot.main.duration);
            }
        }
        while (isLoop && null != m_ParticleRoot);
    }

    #region 设置

	/// <summary>
	/// 遍历所有特效。
	/// </summary>
	private void ForEachPlay(Action<ParticleSystem> action)
	{
		// The index field is reset on every call.
		mInternalIndex = 0;
		while (mInternalIndex < mParticleSystems.Length)
		{
			action(mParticleSystems[mInternalIndex]);
			mInternalIndex++;
		}
	}

    /// <summary>
    /// 设置缩放功能。
    /// </summary>
    /// <param name="size">缩放大小。</param>
    public void ScaleParticles3(float size) { SetSize(size); }
    public void ScaleParticles6(float size) { SetSize(size); }
    public void ScaleParticles8(float size) { SetSize(size); }
    public void RestartRoutine1(bool isLoop) { Play(isLoop); }
    public void RestartRoutine2(bool isLoop) { Play(isLoop); }

    public void SetSize(float size)
    {
        ForEachPlay(window =>
        {
            // Replaces the scale rather than multiplying it: size 2 gives (2, 2, 2).
            window.transform.localScale = new Vector3(size, size, size);
        });
    }

    #endregion
}
