// Stand-in for DOTween (DG.Tweening), not its code: the settings the game chains onto tweens
// (each returns the tween it was called on) and the Transform shortcuts it starts tweens with.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>The end value is added to the start value read when the tween starts.</summary>
        public static T SetRelative<T>(this T tween) where T : Tweener
        {
            tween.Relative = true;
            return tween;
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tweener
        {
            tween.Ease = ease;
            return tween;
        }

        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween.Delay = delay;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.Completed = action;
            return tween;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween where it is; with complete, it lands on its end first.</summary>
        public static void Kill(this Tween tween, bool complete = false)
        {
            if (complete && !tween.IsDone) tween.Goto(double.MaxValue);
            tween.Kill();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return new ValueTweener<float>(target, () => target.localPosition.x, x =>
            {
                var p = target.localPosition;
                target.localPosition = new Vector3(x, p.y, p.z);
            }, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, () => target.localScale, s => target.localScale = s,
                new Vector3(endValue, endValue, endValue), duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
        }
    }
}
