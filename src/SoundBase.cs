/*
 * Wraps an AudioSource that the component adds to its own GameObject, and tracks a play, stop,
 * pause and clip-clearing request in one bit set. Play sets the play bit and starts the clip. Stop
 * swaps that for a stop bit and arms a timer. Update advances the timer each frame, and
 * UpdateVolume halts the source once the timer completes. Pause and OnApplicationPause set pause
 * bits that make Update skip its work.
 */
using UnityEngine;

public class SoundBase : MonoBehaviour {
    /// <summary>
    /// Created in Awake and destroyed by Release; afterwards it is null, and every public method
    /// checks for that.
    /// </summary>
    UnityEngine.AudioSource _Audio;
    /// <summary>
    /// Elapsed seconds of the current timer; it is compared against _EndTime as the ratio _Time /
    /// _EndTime.
    /// </summary>
    float _Time = 0f;
    /// <summary>
    /// Duration of the timer. Play or Stop with time &lt;= 0 sets both fields to 1, so the ratio is
    /// already 1. For example, Stop(2f) sets 0 and 2, and the stop completes after Update has added
    /// two seconds.
    /// </summary>
    float _EndTime = 0f;
    /// <summary>
    /// Bit set of PlaybackFlags values; zero means idle, as IsWait reports.
    /// </summary>
    uint _CallFlag = 0;

    void Awake() {
        _Time      = 0f;
        _EndTime   = 0f;
        _CallFlag  = 0;
        _Audio     = gameObject.AddComponent<UnityEngine.AudioSource>();
    }

    void Start() {}

    void Update() {
        if (_CallFlag == (uint)PlaybackFlags.NONE) {
            return;
        }

        // Checks the pause bits, so while they are set the timer does not advance.
        if (NumberFormatter.IsOn(_CallFlag, (uint)PlaybackFlags.APPLICATION_PAUSE | (uint)PlaybackFlags.CALL_PAUSE)) {
            return;
        }

        // The source has stopped on its own while a play was requested, as when a non-looping clip
        // ends. Stop(0f) then finishes at once and keeps any clip-clearing request.
        if (NumberFormatter.IsOn(_CallFlag, (uint)PlaybackFlags.CALL_PLAY) && !_Audio.isPlaying) {
            Stop(0f, NumberFormatter.IsOn(_CallFlag, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL));
            return;
        }

        _Time += UnityEngine.Time.deltaTime;
        // Clamped so the ratio in UpdateVolume never goes past 1.
        if (_Time > _EndTime) {
            _Time = _EndTime;
        }

        UpdateVolume();
    }

    public void Pause(bool flag) {
        if (flag) {
            NumberFormatter.SetOn(ref _CallFlag, (uint)PlaybackFlags.CALL_PAUSE);
            
            // Only touches the source when a play or pending stop is in progress.
            if (NumberFormatter.IsOn(_CallFlag, (uint)PlaybackFlags.CALL_PLAY | (uint)PlaybackFlags.CALL_STOP)) {
                _Audio.Pause();
            }

        }
        else {
            NumberFormatter.SetOff(ref _CallFlag, (uint)PlaybackFlags.CALL_PAUSE);
            
            if (NumberFormatter.IsOn(_CallFlag, (uint)PlaybackFlags.CALL_PLAY | (uint)PlaybackFlags.CALL_STOP)) {
                UpdateVolume();
                _Audio.Play();
            }
        }        
    }

    public void Stop(float time = 0f, bool is_stop = false) {
        if (!NumberFormatter.IsOn(_CallFlag, (uint)PlaybackFlags.CALL_PLAY)) {
            return;
        }

        NumberFormatter.SetOn(ref _CallFlag, (uint)PlaybackFlags.CALL_STOP);
        NumberFormatter.SetOff(ref _CallFlag, (uint)PlaybackFlags.CALL_PLAY);

        if (is_stop) {
            NumberFormatter.SetOn(ref _CallFlag, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL);
        }

        // When paused, Update would not advance the timer, so the stop completes immediately
        // instead.
        if (time <= 0f ||
            NumberFormatter.IsOn(_CallFlag, (uint)PlaybackFlags.CALL_PAUSE)) {
            _Time    = 1f;
            _EndTime = 1f;
        }
        else {
            _Time    = 0f;
            _EndTime = time;
        }

        UpdateVolume();
    }

    public bool IsWait() {
        return _CallFlag == (uint)PlaybackFlags.NONE;
    }

    /// <summary>
    /// Its only effect is to finish a pending stop: when the ratio reaches 1 it stops the source,
    /// optionally clears the clip, and drops both stop bits.
    /// </summary>
    public void UpdateVolume() {
        if (_Audio != null) {
            float percent = _Time / _EndTime;

            if (percent >= 1f && NumberFormatter.IsOn(_CallFlag, (uint)PlaybackFlags.CALL_STOP)) {
                _Audio.Stop();

                if (NumberFormatter.IsOn(_CallFlag, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL)) {
                    _Audio.clip = null;
                }

                NumberFormatter.SetOff(ref _CallFlag, (uint)PlaybackFlags.CALL_STOP | (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL);
            }
        }
    }

    /// <summary>
    /// Only sets the bit that makes Update return early; the source itself is not paused here.
    /// </summary>
    void OnApplicationPause(bool flag) {
        if (flag) {
            NumberFormatter.SetOn(ref _CallFlag, (uint)PlaybackFlags.APPLICATION_PAUSE);
        }
        else {
            NumberFormatter.SetOff(ref _CallFlag, (uint)PlaybackFlags.APPLICATION_PAUSE);
        }
    }

    public void Release() {
        if (_Audio != null) {
            // Returns early unless a play bit is set; otherwise the stop completes at once.
            Stop(0f, false);

            _Audio.clip = null;
            Destroy(_Audio);
            _Audio = null;
        }
    }

    /// <summary>
    /// Plays the clip that is already set again.
    /// </summary>
    /// <param name="time">Second</param>
    /// <param name="is_loop">Is loop</param>
    public void Play(AudioChannel channel, float time = 0f, bool is_loop = false, bool is_stop = false) {
        if (_Audio != null) {
            // Reuses the assigned clip. If that clip is null, the other overload returns without
            // doing anything.
            Play(channel, _Audio.clip, time, is_loop, is_stop);
        }
    }

    public bool IsPlaying() {
        if (_Audio == null) {
            return false;
        }

        return _Audio.isPlaying;
    }

    /// <summary>
    /// Call this method when the person plays music.
    /// If music is already playing it will stop the music and play new music.
    /// </summary>
    /// <param name="clip">New music</param>
    /// <param name="time">Second</param>
    /// <param name="is_loop">Is loop</param>
    public void Play(AudioChannel channel, UnityEngine.AudioClip clip, float time = 0f, bool is_loop = false, bool is_stop = false) {
        if (_Audio == null || clip == null) {
            return;
        }

        // A new play replaces any pending stop and clears a stale clip-clearing request.
        NumberFormatter.SetOn(ref _CallFlag, (uint)PlaybackFlags.CALL_PLAY);
        NumberFormatter.SetOff(ref _CallFlag, (uint)PlaybackFlags.CALL_STOP);

        if (is_stop) {
            NumberFormatter.SetOn(ref _CallFlag, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL);
        }
        else {
            NumberFormatter.SetOff(ref _CallFlag, (uint)PlaybackFlags.STOP_END_AUDIO_CLIP_NULL);
        }

        if (time <= 0f) {
            _Time    = 1f;
            _EndTime = 1f;
        }
        else {
            _Time    = 0f;
            _EndTime = time;
        }

        // CALL_STOP was just cleared, so this call cannot stop the source.
        UpdateVolume();

        _Audio.clip = clip;
        _Audio.loop = is_loop;

        // While paused, the clip is assigned but not started; Pause(false) starts it later.
        if (!NumberFormatter.IsOn(_CallFlag, (uint)PlaybackFlags.CALL_PAUSE)) {
            _Audio.Play();
        }
    }

    /// <summary>
    /// Single-bit values, so several can be combined in _CallFlag.
    /// </summary>
    enum PlaybackFlags {
        NONE,
        CALL_PLAY                   = 1 << 0,
        CALL_STOP                   = 1 << 1,
        CALL_PAUSE                  = 1 << 2,
        STOP_END_AUDIO_CLIP_NULL    = 1 << 3,        
        APPLICATION_PAUSE           = 1 << 4,
    }
} // class SoundBase
