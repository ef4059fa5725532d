// Stand-in for Unity's Animator, Animation, ParticleSystem (and its renderer) and AudioSource: they keep what the scripts set
// and play nothing; an animation counts as finished at once, so code that waits for one goes on (an Animator goes to the
// state a transition the host gave names).
using System.Collections.Generic;
using UnityEngine.Experimental.Director;

namespace UnityEngine.Experimental.Director
{
    // Unity 5's base of Animator.
    public class DirectorPlayer : Behaviour
    {
        public void Stop() { }
    }
}

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string stateName;
        public int fullPathHash { get; internal set; }
        public float normalizedTime { get; internal set; }
        public bool IsName(string name) => stateName != null && (name == stateName || name.EndsWith("." + stateName) || Animator.StringToHash(name) == fullPathHash);
    }

    public class Animator : DirectorPlayer
    {
        readonly Dictionary<int, AnimatorStateInfo> layers = new Dictionary<int, AnimatorStateInfo>();
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();

        // Deterministic name hash (FNV-1a), so a hash taken once matches the same name later.
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "") h = (h ^ c) * 16777619;
                return (int)h;
            }
        }

        public void Play(string stateName) => Play(stateName, -1);
        public void Play(string stateName, int layer, float normalizedTime = 0f)
        {
            string full = stateName.Contains(".") ? stateName : "Base Layer." + stateName;
            layers[layer < 0 ? 0 : layer] = new AnimatorStateInfo { stateName = stateName, fullPathHash = StringToHash(full), normalizedTime = 1f };
        }
        public void Play(int stateNameHash) => Play(stateNameHash, -1);
        public void Play(int stateNameHash, int layer, float normalizedTime = 0f) =>
            layers[layer < 0 ? 0 : layer] = new AnimatorStateInfo { fullPathHash = stateNameHash, normalizedTime = 1f };

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            layers.TryGetValue(layerIndex, out var info) ? info : new AnimatorStateInfo { normalizedTime = 1f };

        // The controller's transitions (asset data the host gives): a trigger, or a bool set true, leads to the named state.
        public readonly Dictionary<string, string> transitions = new Dictionary<string, string>();
        public void SetTrigger(string name) { parameters[StringToHash(name)] = true; Follow(name); }
        public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; if (value) Follow(name); }
        void Follow(string name) { if (transitions.TryGetValue(name, out var state)) Play(state); }
        public bool GetBool(string name) => parameters.TryGetValue(StringToHash(name), out var v) && v is bool b && b;
    }

    public sealed class Animation : Behaviour
    {
        public bool isPlaying => false;
    }

    [RequireComponent(typeof(ParticleSystemRenderer))]   // as the engine adds it with the system
    public sealed class ParticleSystem : Component
    {
        public struct MainModule
        {
            internal ParticleSystem ps;
            public float duration => ps.duration;
        }
        float duration = 5f;
        public MainModule main => new MainModule { ps = this };
        public bool isPlaying => false;
        public void Play() { }
        public void Stop() { }
    }

    public sealed class ParticleSystemRenderer : Renderer { }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying => false;
        public void Play() { }
        public void Pause() { }
        public void Stop() { }
    }
}
