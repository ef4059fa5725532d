/*
 * A static front end over two Music components. One sits on a "Music" GameObject and plays
 * background music, jingles and sound effects. The other sits on a "StoryVoice" GameObject and
 * plays voice cues from one installed bank at a time. Every wrapper returns early, or returns 0 or
 * false, while its component is null, so InstallMusic must run before BGM or SE calls have any
 * effect, and a voice install must run before voice calls do. Numeric ids become cue names through
 * zero-padded formatting, and enum members become cue names through their names. The playback ids
 * returned by the Play methods feed StopSEDirect, PitchSEDirect and StopVoice.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// All sound state lives in the static fields below, so the singleton instance only adds the Awake
/// and Start hooks.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    /// <summary>
    /// Handed to Music as the completion callback. Null is accepted, as PlaySE(uint, bool) shows.
    /// </summary>
    public delegate void VoiceCallback();

    /// <summary>
    /// InstallVoice uses the member's name as the bank name, so ElnotecBV_00 requests
    /// ElnotecBV_00.acb and ElnotecBV_00.awb.
    /// </summary>
    public enum VoiceCategory
    {
        ElnotecToitu,
        TElnotecAV_00,
        ElnotecBV_00,
        ElnotecEV_00,
        ElnotecMV_00,
    }

    /// <summary>
    /// Created once by InstallMusic and never set back to null. UninstallMusic keeps the component,
    /// and a later InstallMusic reuses it.
    /// </summary>
    private static Music music;
    /// <summary>
    /// Created once by InstallStoryVoice. A CriAtom component is added only to the music object,
    /// not to this one.
    /// </summary>
    private static Music storyVoice;
    /// <summary>
    /// Holds the name that was requested, which can differ from the bank actually loaded after the
    /// fallback. Starts null until Start sets it to empty.
    /// </summary>
    private static string currentVoiceFile;

    public static void InstallVoice(VoiceCategory category, Action onInstalled)
    {
        InstallStoryVoice(category.ToString(), onInstalled);
    }

    public static void StopAllVoice()
    {
        if (null == storyVoice)
        {
            return;
        }

        storyVoice.StopAllVoice();
    }

    public static void StopSEDirect(uint playbackId)
    {
        if (null == music)
        {
            return;
        }

        music.StopSEDirect(playbackId);
    }

    public static float VoiceLenght(string cueName)
    {
        if (null == storyVoice)
        {
            return 0f;
        }

        // Turns MusicTime's result into a float by way of its string form. Returns 0 when no voice
        // object exists yet.
        return float.Parse(storyVoice.MusicTime(cueName).ToString());
    }

    public static void PauseAllSE()
    {
        if (null == music)
        {
            return;
        }

        music.PauseAllSE();
    }

    public static void PlayCrossBGM(uint bgmId, bool loop = true, float fadeTime = 3.0f, float delay = 0.0f, bool restart = false)
    {
        if (null == music)
        {
            return;
        }

        // Passes true as the second argument, where PlayBGM passes false. For example, bgmId 7
        // gives "bgm007", while 1234 gives "bgm1234" because the "000" format only pads and never
        // truncates.
        music.PlayBGM("bgm" + bgmId.ToString("000"), true, loop, fadeTime, delay, restart);
    }

    public static bool IsCueExists(string cueName)
    {
        if (null == storyVoice)
        {
            return false;
        }

        return storyVoice.IsCueExists(cueName);
    }

    public static void InstallMusic(bool useBundled = false)
    {
        // The GameObject and its two components are made on the first call only. Later calls go
        // straight to Install again.
        if (null == music)
        {
            GameObject musicObject = new GameObject("Music");

            music = musicObject.AddComponent<Music>();
            musicObject.AddComponent<CriAtom>();
        }

        string soundPath = Path.Combine(NumberFormatter.CPCAOICKGIA(), "sound");

        // The relative folder "sound" replaces the combined path when useBundled is true or when
        // HasSoundFiles finds any of the three files missing.
        if (useBundled || !HasSoundFiles(soundPath))
        {
            soundPath = "sound";
        }

        music.Install("Elnotec", soundPath, "ElnotecToitu.acf", "ElnotecToitu.acb", "ElnotecToitu.awb", null, null);
    }

    private static bool IsSoundEnabled
    {
        get
        {
            return true;
        }
    }

    public static void SetVolume()
    {
        if (null != music)
        {
            music.BgmVolume = music.BgmVolume;
            music.SeVolume = music.SeVolume;
        }

        if (null != storyVoice)
        {
            storyVoice.VoiceVolume = storyVoice.VoiceVolume;
        }
    }

    public static void StopBGM(bool immediate = false)
    {
        if (null == music)
        {
            return;
        }

        music.StopBGM(immediate);
    }

    public static void StopAllSE(bool immediate = false, float fadeTime = 3.0f)
    {
        if (null == music)
        {
            return;
        }

        music.StopAllSE(immediate, fadeTime);
    }

    public static void InstallEventStoryVoice(uint eventId, uint storyId, string fileName, Action onInstalled)
    {
        // For eventId 12, storyId 3 and fileName "v01", Path.Combine joins "voice/event/12/3" and
        // "v01" with the platform separator, giving "voice/event/12/3/v01" on Unix-style systems.
        string directory = "voice/event/" + eventId.ToString() + "/" + storyId.ToString();

        fileName = Path.Combine(directory, fileName);

        InstallStoryVoice(fileName, onInstalled);
    }

    public static void ResumeAllSE()
    {
        if (null == music)
        {
            return;
        }

        music.ResumeAllSE();
    }

    public static uint PlaySE(uint seId, VoiceCallback onFinished, bool loop = false)
    {
        if (!IsSoundEnabled)
        {
            return 0u;
        }

        if (null == music)
        {
            return 0u;
        }

        // Pads to four digits, so seId 42 plays "se_0042".
        return music.PlaySE("se_" + seId.ToString("0000"), onFinished, loop);
    }

    public static void InstallCardStoryVoice(uint cardId, string fileName, Action onInstalled)
    {
        string directory = "voice/card/" + cardId.ToString();

        fileName = Path.Combine(directory, fileName);

        InstallStoryVoice(fileName, onInstalled);
    }

    public static void InstallMainStoryVoice(uint chapterId, uint storyId, string fileName, Action onInstalled)
    {
        string directory = "voice/main/" + chapterId.ToString() + "/" + storyId.ToString();

        fileName = Path.Combine(directory, fileName);

        InstallStoryVoice(fileName, onInstalled);
    }

    public static uint PlayStoryVoice(string cueName, VoiceCallback onFinished = null)
    {
        return PlayVoiceInternal(cueName, onFinished);
    }

    public static uint PlayVoiceName(string voiceName, VoiceCallback onFinished = null)
    {
        return PlayVoiceInternal(voiceName, onFinished);
    }

    public static uint PlayMenuVoice(int voiceId, VoiceCallback onFinished = null)
    {
        // Pads to three digits, so voiceId 5 plays "mv_005".
        string cueName = "mv_" + voiceId.ToString("000");

        return PlayVoiceInternal(cueName, onFinished);
    }

    public static void InstallStoryVoice(string fileName, Action onInstalled)
    {
        // The voice object is created before the name check, so it exists even when the install is
        // skipped.
        if (null == storyVoice)
        {
            GameObject voiceObject = new GameObject("StoryVoice");
            storyVoice = voiceObject.AddComponent<Music>();
        }

        // onInstalled is handed only to Install, so a repeated name returns here without the
        // callback being called.
        if (fileName == currentVoiceFile)
        {
            return;
        }

        // Set before Install finishes loading, so a second request for the same name made during
        // loading also returns at the check above.
        currentVoiceFile = fileName;

        string soundPath = Path.Combine(NumberFormatter.CPCAOICKGIA(), "sound");

        // A missing .acb in the downloaded sound folder makes the load fall back to the shared
        // ElnotecAV_00 bank. currentVoiceFile still keeps the requested name.
        if (!DataStorage.ODBCJBMOJPM(Path.Combine(soundPath, fileName + ".acb")))
        {
            fileName = "ElnotecAV_00";
        }

        // The ElnotecToitu.acf file is always taken from soundPath, while the .acb and .awb names
        // follow fileName after any fallback.
        storyVoice.Install(fileName, soundPath, "ElnotecToitu.acf", fileName + ".acb", fileName + ".awb", null, onInstalled);
    }

    public static uint PlaySE(string cueName, VoiceCallback onFinished, bool loop = false)
    {
        if (!IsSoundEnabled)
        {
            return 0u;
        }

        if (null == music)
        {
            return 0u;
        }

        return music.PlaySE(cueName, onFinished, loop);
    }

    public static void ResumeAllVoice()
    {
        if (null == storyVoice)
        {
            return;
        }

        storyVoice.ResumeAllVoice();
    }

    public static void PauseAllVoice()
    {
        if (null == storyVoice)
        {
            return;
        }

        storyVoice.PauseAllVoice();
    }

    public static void ChangeVolumeCrossBGM(float volume)
    {
        if (null == music)
        {
            return;
        }

        music.SetCrossVolume(volume);
    }

    public static void UninstallStoryVoice()
    {
        if (null != storyVoice)
        {
            storyVoice.Uninstall();
            // Clearing the name lets the next InstallStoryVoice with the same name load again. The
            // storyVoice object itself is kept.
            currentVoiceFile = string.Empty;
        }
    }

    public static void FadeOutVolumeBGM(float fadeTime = 2f)
    {
        if (null == music)
        {
            return;
        }

        music.FadeOutVolumeBGM(fadeTime);
    }

    public static uint PlayBattleVoice(int voiceId, VoiceCallback onFinished = null)
    {
        string cueName = "bv_" + voiceId.ToString("000");

        return PlayVoiceInternal(cueName, onFinished);
    }

    /// <summary>
    /// Every voice play path ends here and returns the playback id that StopVoice accepts, or 0
    /// when no voice object exists.
    /// </summary>
    private static uint PlayVoiceInternal(string cueName, VoiceCallback onFinished = null)
    {
        if (!IsSoundEnabled || null == storyVoice)
        {
            return 0u;
        }

        return storyVoice.PlayVoice(cueName, onFinished, false);
    }

    public static void StopSEGroup(uint groupId, bool immediate = false)
    {
        if (null == music)
        {
            return;
        }

        music.StopSEGroup(groupId, immediate);
    }

    /// <summary>
    /// After Start or UninstallStoryVoice this also returns true for string.Empty, because both set
    /// currentVoiceFile to empty.
    /// </summary>
    public static bool CheckVoiceFileName(string fileName)
    {
        if (fileName == currentVoiceFile)
        {
            return true;
        }

        return false;
    }

    void Start()
    {
        // Start sets the field to empty rather than leaving it null, so the field is empty until a
        // voice install sets a name.
        currentVoiceFile = string.Empty;
    }

    public static void UninstallMusic()
    {
        // BGM and all SE are stopped without the immediate flag (SE with a 3-second fade) before
        // Uninstall. The music field stays non-null, so later calls still reach the component.
        if (null != music)
        {
            music.StopBGM(false);
            music.StopAllSE(false, 3f);
            music.Uninstall();
        }
    }

    public static void PlayJingle(uint jingleId)
    {
        if (!IsSoundEnabled)
        {
            return;
        }

        if (null == music)
        {
            return;
        }

        // Uses the same arguments as PlayBGM(uint), with only the prefix changed, so jingleId 3
        // plays "jingle003".
        music.PlayBGM("jingle" + jingleId.ToString("000"), false, true, 3f, 0f, false);
    }

    public static uint PlayBattleVoice(string cueName, VoiceCallback onFinished = null)
    {
        return PlayVoiceInternal(cueName, onFinished);
    }

    private static bool HasSoundFiles(string directory)
    {
        // All three files must pass the check. The && operator stops at the first one that fails.
        return DataStorage.ODBCJBMOJPM(Path.Combine(directory, "ElnotecToitu.acf")) && DataStorage.ODBCJBMOJPM(Path.Combine(directory, "ElnotecToitu.awb")) && DataStorage.ODBCJBMOJPM(Path.Combine(directory, "ElnotecToitu.acb"));
    }

    /// <summary>
    /// The new modifier hides the base Awake, so the base.Awake call is what keeps the singleton
    /// setup running.
    /// </summary>
    new void Awake()
    {
        base.Awake();
    }

    public static uint PlaySE(uint seId, bool loop = false)
    {
        // The cast selects the uint overload that takes a VoiceCallback, rather than the generic
        // enum overload.
        return PlaySE(seId, (VoiceCallback)null, loop);
    }

    public static void PitchSEDirect(uint playbackId, float pitch)
    {
        if (null == music)
        {
            return;
        }

        music.PitchSEDirect(playbackId, pitch);
    }

    public static void StopVoice(uint playbackId)
    {
        if (null == storyVoice)
        {
            return;
        }

        storyVoice.StopVoiceDirect(playbackId);
    }

    public static void PlayBGM(uint bgmId)
    {
        if (!IsSoundEnabled)
        {
            return;
        }

        if (null == music)
        {
            return;
        }

        // No crossfade flag, looping on, a 3-second fade, no delay and no restart, the same values
        // PlayCrossBGM gets from its defaults apart from the crossfade flag.
        music.PlayBGM("bgm" + bgmId.ToString("000"), false, true, 3.0f, 0.0f, false);
    }

    public static void PlayBGM(BuildConfig.SceneId bgmId)
    {
        // The enum's numeric value becomes the BGM number, so a member whose value is 12 plays
        // "bgm012".
        PlayBGM((uint)bgmId);
    }

    public static void FadeInVolumeBGM(float fadeTime = 2f)
    {
        if (null == music)
        {
            return;
        }

        music.FadeInVolumeBGM(fadeTime);
    }

    /// <summary>SE named by an enum member: the member's name is the cue played.</summary>
    public enum SEID { LOGIN_BONUS, BANNER_PROMOTION, BANNER_CLOSE_PROMOTION, VOICE_STORY, se_develop_finisher }
    /// <summary>
    /// As with SEID, members of these enums play as cues named after the member when passed to
    /// PlaySE&lt;T&gt;.
    /// </summary>
    public enum SoundFile { CMN_OK, CMN_CANCEL }
    public enum ButtonType { Common, Select, Back }
    public enum eSE { CMN_POSITIVE, CMN_POPUP_NEGATIVE_CLOSE, CMN_DEFAULT_BUTTON }
    public enum SEIndex { ION_DECIDE }
    public enum SoundCueFlag { popup_select, decide_menu }
    public enum SeKey { FEAT_EVOLUTION_START }
    public enum Category { STORY_VOICE }

    public static uint PlaySE<T>(T se, bool loop = false) where T : struct, Enum
    {
        // Enum.ToString gives the member name. An undefined value gives its digits, which then go
        // out as the cue name.
        return PlaySE(se.ToString(), null, loop);
    }

    /// <summary>
    /// This goes through PlaySE&lt;T&gt;, so the SeKey member name is the cue played, with no loop.
    /// </summary>
    public static uint SePlayScenario(SeKey se) => PlaySE(se);

    public static void StopAllSoundEffects(bool immediate, float fadeTime) => StopAllSE(immediate, fadeTime);

    public static void PlayBgmByType(BuildConfig.SceneId bgmId) => PlayBGM(bgmId);

    /// <summary>true resumes the paused BGM, false pauses it.</summary>
    public static void PauseBgm(bool resume)
    {
        if (null == music)
        {
            return;
        }

        // Calls either ResumeBGM or PauseBGM on the same music component, depending on the flag.
        if (resume) music.ResumeBGM(); else music.PauseBGM();
    }

    /// <summary>Voice by category (the story voice bank) or by cue name.</summary>
    public static uint PlayVoice(Category category, string cueName, VoiceCallback onFinished = null) => PlayStoryVoice(cueName, onFinished);
    /// <summary>
    /// Both PlayVoiceName and PlayStoryVoice end in PlayVoiceInternal, so these overloads play from
    /// whichever voice bank is currently installed.
    /// </summary>
    public static uint PlayVoice(string cueName, VoiceCallback onFinished = null) => PlayVoiceName(cueName, onFinished);
    public static uint PlayVoice(string cueName, int priority, VoiceCallback onFinished) => PlayVoiceName(cueName, onFinished);

}
