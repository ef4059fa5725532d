/*
 * Plays and manages background music, sound effects and voices through the CRI Atom audio library,
 * from one cue sheet loaded by Install. Install records file paths and starts a coroutine. When an
 * archive is given, the coroutine binds it first, then registers the ACF, adds the cue sheet and
 * fetches the ACB that cue lookups need. Each sound is a MusicPlayer component on its own new
 * GameObject. SEs and voices sit in dictionaries keyed by counters, while BGM uses a main player
 * plus a second player held for crossfades. Update drives every timed fade from shared timer
 * fields, LateUpdate removes finished non-looping SEs and voices, and Uninstall tears everything
 * down and calls Clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// サウンド管理
/// </summary>
public class Music : MonoBehaviour
{
    /*
     * パブリックメソッド
     */

    /// <summary>
    /// サウンド管理機構をインストールする
    /// </summary>
    /// <param name="cueSheetName"></param>
    /// <param name="basePath"></param>
    /// <param name="acfName"></param>
    /// <param name="acbName"></param>
    /// <param name="awbName"></param>
    /// <param name="cpkName"></param>
    /// <param name="onInstalled"></param>
    public void Install(string cueSheetName, string basePath, string acfName, string acbName, string awbName, string cpkName = null, Action onInstalled = null)
    {
        // The cue sheet name is passed to every MusicPlayer's Initialize, and Uninstall removes
        // the sheet only when this name is non-empty.
        m_cueSheetName = cueSheetName;

        // Without an archive, file paths are joined to basePath; an empty acb or awb name leaves
        // that path unchanged, which is the empty string after Clear.
        if (string.IsNullOrEmpty(cpkName))
        {
            if (!string.IsNullOrEmpty(acbName))
            {
                m_acbPath = Path.Combine(basePath, acbName);
            }
            if (!string.IsNullOrEmpty(awbName))
            {
                m_awbPath = Path.Combine(basePath, awbName);
            }
            m_acfPath = Path.Combine(basePath, acfName);
            // None marks the loose-file case; InstallCoroutine only moves the state on when
            // m_cpkPath is set.
            m_cueSheetType = PlaybackState.None;
        }
        else
        {
            // With a packed archive, the acf, acb and awb names are used as paths inside the
            // archive and are not combined with the base path.
            m_cpkPath = Path.Combine(basePath, cpkName);
            m_acfPath = acfName;
            m_acbPath = acbName;
            m_awbPath = awbName;
            // Set means an archive bind is pending; InstallCoroutine moves it to End after the
            // bind attempt, whether or not the bind succeeded.
            m_cueSheetType = PlaybackState.Set;
        }

        // Returns before loading finishes; IsCueExists and MusicTime read m_acb, which is only
        // assigned at the end of the coroutine, so callers need to wait for onInstalled before
        // using them.
        StartCoroutine(InstallCoroutine(onInstalled));
    }

    /// <summary>
    /// サウンド管理機構をアンインストールする
    /// </summary>
    public void Uninstall()
    {
        // SEs still fading are no longer in m_se, so they are stopped and destroyed here.
        StopSEFadeTarget();
        foreach (KeyValuePair<uint, MusicPlayer> kv in m_se)
        {
            DestroySoundSource(kv.Value);
        }
        foreach (KeyValuePair<uint, MusicPlayer> kv in m_voice)
        {
            DestroySoundSource(kv.Value);
        }
        DestroySoundSource(m_mainBGM);
        DestroySoundSource(m_crossBGM);

        // The archive is unbound only once the bind attempt finished (End) and left a binder; a
        // failed bind set m_binder to null, so the unbind is skipped.
        if ((m_cueSheetType == PlaybackState.End) && (null != m_binder))
        {
            CriFsBinder.Unbind(m_bindId);
            m_binder.Dispose();
        }

        // The ACF is unregistered together with the cue sheet, so both depend on Install having
        // stored a non-empty cue sheet name.
        if (!string.IsNullOrEmpty(m_cueSheetName))
        {
            CriAtom.RemoveCueSheet(m_cueSheetName);
            CriAtomEx.UnregisterAcf();
        }

        // Clear replaces the SE and voice dictionaries and resets their counters, so keys handed
        // out earlier no longer find anything.
        Clear();
    }

    /// <summary>
    /// 指定したキューが存在するかチェック
    /// </summary>
    /// <param name="cueName"></param>
    /// <returns></returns>
    public bool IsCueExists(string cueName)
    {
        return m_acb.Exists(cueName);
    }

    /// <summary>
    /// 破棄時の処理
    /// </summary>
    void OnDestroy()
    {
        // Destroying this component tears down the sound objects and the cue sheet the same way an
        // explicit Uninstall call does.
        Uninstall();
    }

    /// <summary>
    /// BGMを再生する（クロスフェード指定可）
    /// </summary>
    /// <param name="musicName"></param>
    /// <param name="crossFade"></param>
    /// <param name="fadeOutBgm"></param>
    /// <param name="fadeTime"></param>
    /// <param name="fadeInDelay"></param>
    /// <param name="restart"></param>
    public void PlayBGM(string musicName, bool crossFade = false, bool fadeOutBgm = true, float fadeTime = 3f, float fadeInDelay = 0f, bool restart = false)
    {
        // Any running BGM fade-in or fade-out is cancelled first, so it cannot later override the
        // volume set below.
        m_fadeOut = false;
        m_fadeIn = false;

        // メインBGMがまだ始まっていなければ始める
        if (null == m_mainBGM)
        {
            // First BGM: the player starts at the session BGM volume with priority 100, where
            // voices use 50 and SEs use 0.
            m_mainBGM = CreateMusicPlayer(musicName);

            m_mainBGM.Initialize(this, musicName, m_cueSheetName, BgmVolume);

            m_mainBGM.SetPriority(100);

            m_mainBGM.Play(true);
        }
        else
        {
            // Clearing m_bgmStop cancels a damped stop started by StopBGM, so the main player
            // keeps running.
            m_bgmStop = false;

            // Without crossfade, the main player switches cue in place. A different cue stops any
            // player left from a crossfade, and the same cue only refreshes the volume.
            if (!crossFade)
            {
                if (!m_mainBGM.CueName.Equals(musicName))
                {
                    if (null != m_crossBGM)
                    {
                        m_crossBGM.Stop();
                    }
                    m_mainBGM.SetVolume(BgmVolume);
                    // Turning m_crossFade off stops Update from driving both players' volumes.
                    m_crossFade = false;
                    m_mainBGM.Change(musicName, true);
                }
                else
                {
                    m_mainBGM.SetVolume(BgmVolume);
                }
            }
            else
            {
                // 同じ曲が指定されても音量変更はするようにする
                if (m_mainBGM.CueName.Equals(musicName) && !restart)
                {
                    m_mainBGM.SetVolume(BgmVolume);
                    return;
                }

                // With fadeOutBgm false, m_crossFade stays off, so Update does not adjust either
                // player after the swap below.
                m_crossFade = fadeOutBgm;

                // These timing fields feed Update: the old BGM fades out over fadeTime minus
                // fadeInDelay, and the new one fades in from fadeInDelay until fadeTime.
                m_fadeTime = fadeTime;
                m_time = 0f;
                m_fadeInTime = fadeInDelay;

                // 曲入れ替え
                MusicPlayer oldMainBGM = m_mainBGM;
                m_mainBGM = m_crossBGM;	// 元メインBGMをクロスフェード用へ

                // The two players swap roles. The old main becomes the fading-out cross player,
                // and a cross player left from an earlier crossfade, if any, is reused as the new
                // main.
                m_crossBGM = oldMainBGM;

                // メインBGMを新規作成かどうか
                if (m_mainBGM == null)
                {
                    // A fresh main player starts at volume 0, so it only becomes audible as
                    // Update's fade-in raises it.
                    m_mainBGM = CreateMusicPlayer(musicName);
                    m_mainBGM.Initialize(this, musicName, m_cueSheetName, 0f);

                    m_mainBGM.SetPriority(100);

                    m_mainBGM.Play(true);
                }
                else
                {
                    // A reused player changes cue and keeps its current volume until Update sets
                    // it.
                    m_mainBGM.Change(musicName, true);
                }
            }
        }
    }

    /// <summary>
    /// メインBGMと入れ替わりBGMの音量配分を調整
    /// </summary>
    /// <param name="volume"></param>
    public void SetCrossVolume(float volume)
    {
        // volume is the cross player's share on an absolute 0 to 1 scale, not scaled by
        // m_bgmVolume: 0.3 gives main 0.7 and cross 0.3. A value of 1 or more ends the crossfade.
        // Both players must exist, since neither is checked for null.
        if (volume >= 1f)
        {
            EndCrossFade();
        }
        else
        {
            m_mainBGM.SetVolume(1f - volume);
            m_crossBGM.SetVolume(volume);
        }
    }

    /// <summary>
    /// フェードアウト開始
    /// </summary>
    /// <param name="time"></param>
    public void FadeOutVolumeBGM(float time)
    {
        // Fade-in, fade-out, crossfade and damped stop share m_fadeTime and m_time, so this
        // restarts the shared timer. Update then lowers the main BGM linearly from m_bgmVolume to
        // 0 and leaves the player running at 0.
        m_fadeTime = time;
        m_time = 0;
        m_fadeIn = false;
        m_fadeOut = true;
    }

    /// <summary>
    /// フェードイン開始
    /// </summary>
    /// <param name="time"></param>
    public void FadeInVolumeBGM(float time)
    {
        // Update raises the main BGM linearly from 0 to m_bgmVolume; with time 4, after 1 second
        // the volume is a quarter of m_bgmVolume.
        m_fadeTime = time;
        m_time = 0f;
        m_fadeOut = false;
        m_fadeIn = true;
    }

    /// <summary>
    /// Only the main player is paused; a cross player still fading out keeps playing.
    /// </summary>
    public void PauseBGM()
    {
        if (null != m_mainBGM)
        {
            m_mainBGM.Pause();
        }
    }

    public void ResumeBGM()
    {
        if (null != m_mainBGM)
        {
            m_mainBGM.Resume();
        }
    }

    /// <summary>
    /// damping false stops and destroys the main player at once. damping true starts a linear fade
    /// to silence over DEFAULT_DAMPER_TIME, after which Update calls StopBGMImmediate. Any cross
    /// player is left untouched.
    /// </summary>
    public void StopBGM(bool damping)
    {
        m_fadeOut = false;
        m_fadeIn = false;
        if (null != m_mainBGM)
        {
            if (!damping)
            {
                m_bgmStop = false;
                m_mainBGM.Stop();
                DestroySoundSource(m_mainBGM);
                m_mainBGM = null;
            }
            else
            {
                m_bgmStop = true;
                m_fadeTime = DEFAULT_DAMPER_TIME;
                m_time = 0f;
            }
        }
    }

    /// <summary>
    /// SEインスタンスを生成する
    /// </summary>
    /// <param name="musicName"></param>
    /// <param name="force"></param>
    /// <returns></returns>
    public uint PlaySE(string musicName, bool force = false)
    {
        // Same as the callback overload, with no callback.
        return PlaySE(musicName, null, force);
    }

    /// <summary>
    /// SEインスタンスを生成する（再生コールバック指定）
    /// </summary>
    /// <param name="musicName"></param>
    /// <param name="playCallback"></param>
    /// <param name="force"></param>
    /// <returns></returns>
    public uint PlaySE(string musicName, SoundManager.VoiceCallback playCallback, bool force = false)
    {
        // Caps copies of one cue: with 10 SEs of the same cue already alive, the request is
        // refused and 0 is returned, a key no played SE gets because ids count up from 1 after
        // Clear.
        int seOverlapCount = 0;
        foreach (MusicPlayer mp in m_se.Values)
        {
            if (mp.CueName == musicName)
            {
                ++seOverlapCount;
            }
        }
        if (10 <= seOverlapCount)
        {
            return 0;
        }

        // The id is the dictionary key that StopSEDirect, PauseSE, ResumeSE and PitchSEDirect use
        // to find this SE.
        ++m_seId;
        uint ret = m_seId;

        MusicPlayer music = CreateMusicPlayer(musicName);

        music.Initialize(this, musicName, m_cueSheetName, SeVolume);

        music.SetPriority(0);

        // LateUpdate removes this entry once its status reads PlayEnd and it is not looping.
        music.Play(force, playCallback);
        m_se.Add(ret, music);
        return ret;
    }

    /// <summary>
    /// ボイスインスタンスを生成する（再生コールバック指定）
    /// </summary>
    /// <param name="musicName"></param>
    /// <param name="playCallback"></param>
    /// <param name="force"></param>
    /// <returns></returns>
    public uint PlayVoice(string musicName, SoundManager.VoiceCallback playCallback, bool force = false)
    {
        // Same cap of 10 per cue as PlaySE, counted over voices only. Voice ids come from a
        // separate counter, so an SE and a voice can share a number.
        int voiceOverlapCount = 0;
        foreach (MusicPlayer mp in m_voice.Values)
        {
            if (mp.CueName == musicName)
            {
                ++voiceOverlapCount;
            }
        }
        if (10 <= voiceOverlapCount)
        {
            return 0;
        }

        ++m_voiceId;
        uint ret = m_voiceId;

        MusicPlayer music = CreateMusicPlayer(musicName);

        music.Initialize(this, musicName, m_cueSheetName, VoiceVolume);

        music.SetPriority(50);

        music.Play(force, playCallback);
        m_voice.Add(ret, music);
        return ret;
    }

    /// <summary>
    /// 指定したＳＥを即座に停止する
    /// </summary>
    /// <param name="soundKey"></param>
    public void StopSEDirect(uint soundKey)
    {
        // Unknown or already removed keys, including 0 from a refused PlaySE, are ignored.
        if (m_se.ContainsKey(soundKey))
        {
            MusicPlayer music = m_se[soundKey];
            music.Stop();
            DestroySoundSource(music);
            m_se.Remove(soundKey);
        }
    }

    /// <summary>
    /// ボイスを止める
    /// </summary>
    public void StopVoiceDirect(uint soundKey)
    {
        if (m_voice.ContainsKey(soundKey))
        {
            MusicPlayer music = m_voice[soundKey];
            music.Stop();
            DestroySoundSource(music);
            m_voice.Remove(soundKey);
        }
    }

    /// <summary>
    /// ＳＥを再生を指定したグループで止める
    /// </summary>
    /// <param name="groupId"></param>
    /// <param name="fadeout"></param>
    public void StopSEGroup(uint groupId, bool fadeout = false)
    {
        // Keys are copied first because entries are removed from m_se inside the loop, which
        // enumerating the dictionary directly would not allow.
        List<uint> keyList = new List<uint>(m_se.Keys);
        bool fadeStarted = false;

        foreach (uint key in keyList)
        {
            MusicPlayer obj = m_se[key];

            // A group is matched by exact cue name: groupId 12 matches only the cue "se_0012".
            if (obj.CueName.Equals("se_" + groupId.ToString("0000")))
            {
                if (fadeout)
                {
                    // On the first match only, SEs still fading from an earlier call are stopped
                    // and the target list is emptied. Only this group then fades, with the fixed
                    // SE_FADEOUT_TIME of 2 seconds.
                    if (!fadeStarted)
                    {
                        StopSEFadeTarget();
                        m_SEFadeoutTarget.Clear();
                        fadeStarted = true;
                    }
                    m_SEFadeoutTarget.Add(obj);
                    m_seFadeTime = SE_FADEOUT_TIME;
                    m_ControlSge = true;
                }
                else
                {
                    obj.Stop();
                    DestroySoundSource(obj);
                }
                // Removed from m_se in both branches, so LateUpdate and per-key calls no longer
                // reach a fading SE; only Update's fade and StopSEFadeTarget do.
                m_se.Remove(key);
            }
        }
    }

    /// <summary>
    /// ボイスを再生を指定したグループで止める
    /// </summary>
    /// <param name="groupId"></param>
    public void StopVoiceGroup(uint groupId)
    {
        List<uint> keyList = new List<uint>(m_voice.Keys);

        foreach (uint key in keyList)
        {
            MusicPlayer obj = m_voice[key];

            // Voices use the same "se_" plus four-digit naming as SE groups, and they are always
            // stopped at once with no fade option.
            if (obj.CueName.Equals("se_" + groupId.ToString("0000")))
            {
                obj.Stop();
                DestroySoundSource(obj);
                m_voice.Remove(key);
            }
        }
    }

    /// <summary>
    /// 全てのＳＥを停止する（フェードアウト指定可）
    /// </summary>
    /// <param name="fadeout"></param>
    /// <param name="time"></param>
    public void StopAllSE(bool fadeout = false, float time = 3f)
    {
        if (fadeout)
        {
            StopSEFadeTarget();
            // The faded SEs are taken out of m_se, so only m_SEFadeoutTarget refers to them. Loop
            // is cleared on each of them.
            m_SEFadeoutTarget = new List<MusicPlayer>(m_se.Values);
            // A new dictionary replaces m_se, but m_seId is not reset, so later PlaySE ids keep
            // counting up.
            m_se = new Dictionary<uint, MusicPlayer>();
            for (int i = 0; i < m_SEFadeoutTarget.Count; i++)
            {
                m_SEFadeoutTarget[i].Loop = false;
            }
            // time sets the SE fade length; Update lowers each target from m_seVolume to 0 over
            // it.
            m_seFadeTime = time;
            m_ControlSge = true;
        }
        else
        {
            foreach (MusicPlayer mp in m_se.Values)
            {
                mp.Stop();
                DestroySoundSource(mp);
            }
            m_se = new Dictionary<uint, MusicPlayer>();
        }
    }

    /// <summary>
    /// 全てのボイスを停止する
    /// </summary>
    public void StopAllVoice()
    {
        foreach (MusicPlayer mp in m_voice.Values)
        {
            mp.Stop();
            DestroySoundSource(mp);
        }
        m_voice = new Dictionary<uint, MusicPlayer>();
    }

    /// <summary>
    /// 指定したＳＥの音程を変更する
    /// </summary>
    /// <param name="soundKey"></param>
    /// <param name="pitch"></param>
    public void PitchSEDirect(uint soundKey, float pitch)
    {
        if (m_se.ContainsKey(soundKey))
        {
            m_se[soundKey].Pitch(pitch);
        }
    }

    /// <summary>
    /// 指定したキューの長さを取得
    /// </summary>
    /// <param name="cueName"></param>
    /// <returns></returns>
    public long MusicTime(string cueName)
    {
        // Returns 0 when the cue is not found in the ACB, otherwise the length from its cue info.
        CriAtomEx.CueInfo cueInfo = new CriAtomEx.CueInfo();
        if (m_acb.GetCueInfo(cueName, out cueInfo))
        {
            return cueInfo.length;
        }
        return 0L;
    }

    /// <summary>
    /// Pauses only SEs still in m_se; SEs fading out after StopAllSE or StopSEGroup are not
    /// affected.
    /// </summary>
    public void PauseAllSE()
    {
        foreach (MusicPlayer mp in m_se.Values)
        {
            mp.Pause();
        }
    }

    public void ResumeAllSE()
    {
        foreach (KeyValuePair<uint, MusicPlayer> kv in m_se)
        {
            kv.Value.Resume();
        }
    }

    public void PauseAllVoice()
    {
        foreach (MusicPlayer mp in m_voice.Values)
        {
            mp.Pause();
        }
    }

    public void ResumeAllVoice()
    {
        foreach (MusicPlayer mp in m_voice.Values)
        {
            mp.Resume();
        }
    }

    /// <summary>
    /// 指定したＳＥを一時停止する
    /// </summary>
    /// <param name="soundKey"></param>
    public void PauseSE(uint soundKey)
    {
        if (m_se.ContainsKey(soundKey))
        {
            MusicPlayer obj = m_se[soundKey];
            obj.Pause();
        }
    }

    /// <summary>
    /// 指定したＳＥを再開する
    /// </summary>
    /// <param name="soundKey"></param>
    public void ResumeSE(uint soundKey)
    {
        if (m_se.ContainsKey(soundKey))
        {
            MusicPlayer obj = m_se[soundKey];
            obj.Resume();
        }
    }

    /// <summary>
    /// 指定したボイスを一時停止する
    /// </summary>
    /// <param name="soundKey"></param>
    public void PauseVoice(uint soundKey)
    {
        if (m_voice.ContainsKey(soundKey))
        {
            MusicPlayer obj = m_voice[soundKey];
            obj.Pause();
        }
    }

    /// <summary>
    /// 指定したボイスを再開する
    /// </summary>
    /// <param name="soundKey"></param>
    public void ResumeVoice(uint soundKey)
    {
        if (m_voice.ContainsKey(soundKey))
        {
            m_voice[soundKey].Resume();
        }
    }

    /*
     * パブリックプロパティ
     */
    public PlaybackState LoadState
    {
        // Reports archive loading: None without an archive, Set while a bind is pending, End once
        // the bind attempt has finished.
        get
        {
            return m_cueSheetType;
        }
    }

    /// <summary>
    /// BGMの音量
    /// </summary>
    public float BgmVolume
    {
        set
        {
            // The setter stores the value that Update's fades and EndCrossFade use and applies it
            // to the main player only. The getter ignores it and recomputes from the user session
            // times GameOptionData.DbScale, so reading after setting can return a different value.
            m_bgmVolume = value;
            if (null != m_mainBGM)
            {
                m_mainBGM.SetVolume(m_bgmVolume);
            }
        }
        get
        {
            return (float)UserSession.DFHKOPMBMEE().DBKHMPJAKIE * GameOptionData.DbScale;
        }
    }

    /// <summary>
    /// SEの音量
    /// </summary>
    public float SeVolume
    {
        set
        {
            // Applies only to SEs in m_se; SEs already fading keep following Update's fade, which
            // reads the stored value.
            m_seVolume = value;
            foreach (KeyValuePair<uint, MusicPlayer> kv in m_se)
            {
                kv.Value.SetVolume(m_seVolume);
            }
        }
        get
        {
            return (float)UserSession.DFHKOPMBMEE().FNGHNAFKDCC * GameOptionData.DbScale;
        }
    }

    /// <summary>
    /// ボイスの音量
    /// </summary>
    public float VoiceVolume
    {
        set
        {
            // Applies to every current voice; new voices take the getter's session-based value in
            // PlayVoice.
            m_voiceVolume = value;
            foreach (KeyValuePair<uint, MusicPlayer> kv in m_voice)
            {
                kv.Value.SetVolume(m_voiceVolume);
            }
        }
        get
        {
            return (float)UserSession.DFHKOPMBMEE().JJHEDEJEKBN * GameOptionData.DbScale;
        }
    }

    /*
     * プライベートメソッド
     */

    void Awake()
    {
        // Keeps the manager alive across scene loads; Clear creates the collections and snapshots
        // the three stored volumes from the session getters.
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        Clear();
        return;
    }

    /// <summary>
    /// 毎フレーム更新
    /// </summary>
    void Update()
    {
        // Crossfade example with fadeTime 3 and fadeInDelay 1, so total is 2. At m_time 0.5 the
        // old BGM is at 0.75 of m_bgmVolume and the new at 0; at 2 the old is silent and the new
        // at half; at 3 EndCrossFade sets the new to full and destroys the old.
        if (m_crossFade && (null != m_mainBGM) && (null != m_crossBGM))
        {
            m_time += Time.deltaTime;

            if (m_time >= m_fadeTime)
            {
                EndCrossFade();
            }
            else
            {
                // 全部の秒数
                float total = m_fadeTime - m_fadeInTime;

                //	入れ替わりＢＧＭの進捗（比率）を取得
                float progress = (m_time < total) ? (m_time / total) : 1f;

                float fadeOut = (1f - progress) * m_bgmVolume;
                // クロスフェード中の音量を調整
                m_crossBGM.SetVolume(fadeOut);

                //	メインＢＧＭの進捗（比率）を取得
                float fadeInProgress = (m_time < m_fadeInTime) ? 0f : ((m_time - m_fadeInTime) / total);

                // メインＢＧＭの音量
                float mainVolume = (fadeInProgress > 1f) ? m_bgmVolume : (fadeInProgress * m_bgmVolume);
                m_mainBGM.SetVolume(mainVolume);
            }
        }
        else if (m_bgmStop && (null != m_mainBGM))
        {
            // Damped stop from StopBGM; as an else-if it does not advance while a crossfade is
            // active. With the 3 second damper, at 1.5 seconds the volume is half of m_bgmVolume.
            m_time += Time.deltaTime;

            if (m_time >= m_fadeTime)
            {
                StopBGMImmediate();
            }
            else
            {
                float current = m_time / m_fadeTime;

                float diff = current * m_bgmVolume;

                m_mainBGM.SetVolume(m_bgmVolume - diff);
            }
        }

        // Fade-in and fade-out are checked separately from the crossfade and damped stop above.
        if (m_fadeOut && (null != m_mainBGM))
        {
            m_time += Time.deltaTime;

            if (m_time >= m_fadeTime)
            {
                // The fade-out ends at volume 0 without stopping the player.
                m_mainBGM.SetVolume(0f);
                m_fadeOut = false;
            }
            else
            {
                float current = m_time / m_fadeTime;
                float diff = current * m_bgmVolume;
                m_mainBGM.SetVolume(m_bgmVolume - diff);
            }
        }
        else if (m_fadeIn && (null != m_mainBGM))
        {
            m_time += Time.deltaTime;

            if (m_time >= m_fadeTime)
            {
                m_mainBGM.SetVolume(m_bgmVolume);
                m_fadeIn = false;
            }
            else
            {
                float current = m_time / m_fadeTime;
                float diff = current * m_bgmVolume;
                m_mainBGM.SetVolume(diff);
            }
        }

        // ＳＥのフェードアウト
        if (m_ControlSge && (null != m_SEFadeoutTarget) && (m_SEFadeoutTarget.Count > 0))
        {
            m_seTime += Time.deltaTime;

            // Once the fade time has passed, the first pass of the loop stops and destroys every
            // target together, and the loop ends there.
            for (int i = 0; i < m_SEFadeoutTarget.Count; i++)
            {
                if (m_seTime >= m_seFadeTime)
                {
                    StopSEFadeTarget();
                    break;
                }
                else
                {
                    // Linear fade from the stored SE volume: with a 2 second fade, at 0.5 seconds
                    // each target is at 0.75 of m_seVolume.
                    float progress = m_seTime / m_seFadeTime;
                    float diff = progress * m_seVolume;
                    m_SEFadeoutTarget[i].SetVolume(m_seVolume - diff);
                }
            }
        }
    }

    /// <summary>
    /// 再生が終わったＳＥ・ボイスを破棄
    /// </summary>
    void LateUpdate()
    {
        // Keys are collected during enumeration and removed afterwards, since a dictionary cannot
        // change while it is enumerated; m_delKeyList is reused for both passes every frame.
        m_delKeyList.Clear();
        foreach (KeyValuePair<uint, MusicPlayer> kv in m_se)
        {
            // Looping sounds stay even after PlayEnd; they leave only through a stop method or
            // Uninstall.
            if ((kv.Value.Status == CriAtomSource.Status.PlayEnd) && !kv.Value.Loop)
            {
                DestroySoundSource(kv.Value);
                m_delKeyList.Add(kv.Key);
            }
        }
        for (int i = 0; i < m_delKeyList.Count; i++)
        {
            m_se.Remove(m_delKeyList[i]);
        }

        m_delKeyList.Clear();
        foreach (KeyValuePair<uint, MusicPlayer> kv in m_voice)
        {
            if ((kv.Value.Status == CriAtomSource.Status.PlayEnd) && !kv.Value.Loop)
            {
                DestroySoundSource(kv.Value);
                m_delKeyList.Add(kv.Key);
            }
        }
        for (int i = 0; i < m_delKeyList.Count; i++)
        {
            m_voice.Remove(m_delKeyList[i]);
        }
    }

    /// <summary>
    /// 管理情報を初期化する
    /// </summary>
    void Clear()
    {
        m_cueSheetName = string.Empty;
        m_acfPath = string.Empty;
        m_acbPath = string.Empty;
        m_awbPath = string.Empty;
        m_cpkPath = string.Empty;
        m_se = new Dictionary<uint, MusicPlayer>();
        m_seId = 0;
        m_voice = new Dictionary<uint, MusicPlayer>();
        m_voiceId = 0;
        m_mainBGM = null;
        m_crossBGM = null;
        m_crossFade = false;
        m_bgmStop = false;
        m_fadeIn = false;
        m_fadeOut = false;
        m_cueSheetType = PlaybackState.None;
        m_binder = null;
        m_bindId = 0;
        // Stored volumes are re-read from the session getters, so fades after a reset start from
        // the user's settings.
        m_bgmVolume = BgmVolume;
        m_seVolume = SeVolume;
        m_voiceVolume = VoiceVolume;
    }

    /// <summary>
    /// キューシートの読み込み
    /// </summary>
    /// <param name="onInstalled"></param>
    /// <returns></returns>
    IEnumerator InstallCoroutine(Action onInstalled)
    {
        // Only an archive install binds first, and the bind request is awaited across frames
        // before anything is registered.
        if (!string.IsNullOrEmpty(m_cpkPath))
        {
            m_binder = new CriFsBinder();
            CriFsBindRequest request = CriFsUtility.BindCpk(m_binder, m_cpkPath);
            yield return request.WaitForDone(this);

            // On a bind error the binder is dropped to null, so the ACF and cue sheet below are
            // registered with a null binder and Uninstall skips the unbind.
            if (request.error == null)
            {
                m_bindId = request.bindId;
            }
            else
            {
                m_bindId = 0;
                m_binder = null;
            }
            m_cueSheetType = PlaybackState.End;
        }

        CriAtomEx.RegisterAcf(m_binder, m_acfPath);
        CriAtom.AddCueSheet(m_cueSheetName, m_acbPath, m_awbPath, m_binder);
        // m_acb is what IsCueExists and MusicTime query; onInstalled runs only after it is set.
        m_acb = CriAtom.GetAcb(m_cueSheetName);

        if (null != onInstalled)
        {
            onInstalled();
        }
    }

    /// <summary>
    /// クロスフェードを終了する
    /// </summary>
    void EndCrossFade()
    {
        // Hands over fully to the main player at the stored BGM volume. The cross player is
        // silenced, stopped and destroyed, and the flag is cleared so Update leaves the crossfade
        // branch.
        m_mainBGM.SetVolume(m_bgmVolume);
        m_crossBGM.SetVolume(0f);
        m_crossBGM.Stop();
        DestroySoundSource(m_crossBGM);
        m_crossBGM = null;
        m_crossFade = false;
    }

    /// <summary>
    /// メインBGMを即座に停止する
    /// </summary>
    void StopBGMImmediate()
    {
        // Also the end point of the damped stop in Update; m_bgmStop is cleared even when there is
        // no main player.
        if (null != m_mainBGM)
        {
            m_mainBGM.SetVolume(0f);
            m_mainBGM.Stop();
            DestroySoundSource(m_mainBGM);
        }
        m_bgmStop = false;
        m_mainBGM = null;
    }

    /// <summary>
    /// フェードアウト中のＳＥを停止する
    /// </summary>
    void StopSEFadeTarget()
    {
        // Resets the SE fade timer so the next fade starts from 0. The list is not emptied here.
        // Because DestroyImmediate is used, entries already destroyed compare equal to null under
        // Unity's object equality and are skipped on later calls.
        m_seTime = 0f;
        for (int i = 0; i < m_SEFadeoutTarget.Count; i++)
        {
            if (null != m_SEFadeoutTarget[i])
            {
                m_SEFadeoutTarget[i].Stop();
                DestroySoundSource(m_SEFadeoutTarget[i]);
            }
        }
        m_ControlSge = false;
    }

    /// <summary>
    /// サウンドソースコンポーネント新規追加
    /// </summary>
    /// <param name="musicName"></param>
    /// <returns></returns>
    MusicPlayer CreateMusicPlayer(string musicName)
    {
        // Each sound gets its own GameObject named after the cue, created at scene root rather
        // than under this object.
        GameObject gameObject = new GameObject(musicName);
        return gameObject.AddComponent<MusicPlayer>();
    }

    /// <summary>
    /// サウンドソースコンポーネント破棄
    /// </summary>
    /// <param name="player"></param>
    void DestroySoundSource(MusicPlayer player)
    {
        if (null != player)
        {
            // The whole GameObject is destroyed immediately, so null checks on the player later in
            // the same frame already see it as gone.
            player.Stop();
            DestroyImmediate(player.gameObject);
        }
    }

    /// <summary>
    /// キューシートの読み込み状態
    /// </summary>
    public enum PlaybackState
    {
        /// <summary>
        /// None: loose files; Set: archive bind pending; End: bind attempt finished.
        /// </summary>
        None = 0,
        Set = 1,
        End = 2,
    }

    public delegate void PlaybackCallback();

    /// <summary>
    /// Fade length used by StopSEGroup's fadeout; StopAllSE takes its own time instead.
    /// </summary>
    private const float SE_FADEOUT_TIME = 2f;

    private string m_cueSheetName;
    private string m_acfPath;
    private string m_acbPath;
    private string m_awbPath;
    private string m_cpkPath;
    /// <summary>
    /// SEs keyed by the ids PlaySE returns. Fading SEs are removed from here and held only in
    /// m_SEFadeoutTarget.
    /// </summary>
    private Dictionary<uint, MusicPlayer> m_se;
    private uint m_seId;
    private Dictionary<uint, MusicPlayer> m_voice;
    private uint m_voiceId;
    /// <summary>
    /// m_mainBGM is the current BGM; m_crossBGM holds the outgoing track during a crossfade, or one
    /// left over from it.
    /// </summary>
    private MusicPlayer m_mainBGM;
    private MusicPlayer m_crossBGM;
    /// <summary>
    /// Stored volumes used by the fades; only the volume setters and Clear write them, unlike the
    /// volume getters, which read the session.
    /// </summary>
    private float m_bgmVolume;
    private float m_seVolume;
    private float m_voiceVolume;
    private PlaybackState m_cueSheetType;
    private CriFsBinder m_binder;
    private uint m_bindId;
    private bool m_crossFade;
    private float m_fadeTime;
    /// <summary>
    /// One timer shared by crossfade, damped stop, fade-in and fade-out; starting any of them
    /// resets it to 0.
    /// </summary>
    private float m_time;
    /// <summary>
    /// Delay in seconds before the new BGM starts fading in during a crossfade.
    /// </summary>
    private float m_fadeInTime;
    private bool m_bgmStop;
    /// <summary>
    /// Enables the SE fade in Update; StopSEFadeTarget turns it off.
    /// </summary>
    private bool m_ControlSge;
    private float m_seTime;
    private float m_seFadeTime;
    private bool m_fadeOut;
    private bool m_fadeIn;
    private CriAtomExAcb m_acb;

    /// <summary>
    /// Length of StopBGM's damped stop, in the seconds that Update accumulates from Time.deltaTime.
    /// </summary>
    private readonly float DEFAULT_DAMPER_TIME = 3f;
    private List<MusicPlayer> m_SEFadeoutTarget = new List<MusicPlayer>();
    /// <summary>
    /// Scratch list that LateUpdate refills for each of its two passes.
    /// </summary>
    private List<uint> m_delKeyList = new List<uint>();
}
