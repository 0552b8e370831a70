// Stand-in for DOTween (DG.Tweening), not its code: the entry points the game calls (DOTween.Init,
// DOTween.Sequence, DOTween.To), the callback type, the eases it names, and the one script that
// steps every running tween by Time.deltaTime once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        InOutSine,
        InOutQuad,
    }

    public static class DOTween
    {
        public static void Init()
        {
            TweenRunner.Ensure();
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            return new ValueTweener<int>(null, getter, setter, endValue, duration,
                (a, b, t) => (int)Math.Round(a + (b - a) * (double)t), (a, b) => a + b);
        }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return new ValueTweener<float>(null, getter, setter, endValue, duration,
                (a, b, t) => a + (b - a) * t, (a, b) => a + b);
        }
    }

    // Made on demand and again after Host.Reset (or anything else) destroys it; the running tweens
    // go with it.
    internal sealed class TweenRunner : MonoBehaviour
    {
        private static TweenRunner instance;
        private readonly List<Tween> tweens = new List<Tween>();

        internal static TweenRunner Ensure()
        {
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            return instance;
        }

        internal static void Add(Tween tween)
        {
            Ensure().tweens.Add(tween);
        }

        private void Update()
        {
            foreach (var tween in this.tweens.ToArray())
            {
                // A tween put in a Sequence is stepped by the Sequence.
                if (tween.Sequence != null || tween.IsDone)
                {
                    this.tweens.Remove(tween);
                    continue;
                }
                // A tween waits out the frame it is made in.
                if (tween.CreatedFrame == Time.frameCount) continue;
                tween.Elapsed += Time.deltaTime;
                try
                {
                    tween.Goto(tween.Elapsed);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    tween.Kill();
                }
                if (tween.IsDone) this.tweens.Remove(tween);
            }
        }
    }
}
