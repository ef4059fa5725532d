// Stand-in for DOTween (Demigiant, namespace DG.Tweening): the members src calls — Transform.DOLocalMove and
// OnComplete. Tweens run over the engine stand-in's simulated time, driven from a hidden "[DOTween]" object's
// Update; each eases (DOTween's default OutQuad) from the start value, sets its end value when its time is up,
// then fires OnComplete. A tween whose target was destroyed is killed, as DOTween's safe mode does.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal Object target;
        internal float duration, elapsed;
        internal System.Action<float> apply;
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween
    {
        internal Tweener(Object target, float duration, System.Action<float> apply)
        {
            this.target = target; this.duration = duration; this.apply = apply;
            DOTweenComponent.Add(this);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return new Tweener(target, duration, k => target.localPosition = Vector3.Lerp(start, endValue, k));
        }
    }

    /// <summary>The hidden runner that updates every live tween once a frame.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent instance;

        internal static void Add(Tween t)
        {
            tweens.Add(t);
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
        }

        void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.target == null) { tweens.Remove(t); continue; }
                t.elapsed += Time.deltaTime;
                float k = t.duration <= 0f ? 1f : Mathf.Clamp01(t.elapsed / t.duration);
                t.apply(k >= 1f ? 1f : k * (2f - k)); // OutQuad
                if (k >= 1f)
                {
                    tweens.Remove(t);
                    t.onComplete?.Invoke();
                }
            }
        }
    }
}
