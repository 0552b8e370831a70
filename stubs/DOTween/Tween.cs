// Stand-in for DOTween (DG.Tweening), not its code: Tween, Tweener and Sequence over game time.
// A tween starts (reading its start value) once its delay is over, moves its target with its
// ease, lands exactly on its end value on its last step and then fires OnComplete. A tween whose
// target has been destroyed stops without completing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        // Slack for game time summed frame by frame, so a 2 s tween ends on the frame at 2 s.
        internal const double Epsilon = 1e-5;

        internal readonly int CreatedFrame = Time.frameCount;
        internal UnityEngine.Object Target;
        internal Sequence Sequence;
        internal double Elapsed;
        internal float Delay;
        internal TweenCallback Completed;
        private bool begun;
        private bool complete;
        private bool killed;

        internal Tween()
        {
            TweenRunner.Add(this);
        }

        internal bool IsDone { get { return this.complete || this.killed; } }

        /// <summary>How long the tween moves, its delay left out.</summary>
        internal abstract double Length { get; }

        internal void Kill()
        {
            this.killed = true;
        }

        /// <summary>Moves the tween to the given time since it was started, its delay included.</summary>
        internal void Goto(double time)
        {
            if (this.IsDone || time < this.Delay - Epsilon) return;
            if (!ReferenceEquals(this.Target, null) && this.Target == null)
            {
                this.Kill();
                return;
            }
            if (!this.begun)
            {
                this.begun = true;
                this.Begin();
            }
            bool last = time >= this.Delay + this.Length - Epsilon;
            this.Render(last ? this.Length : time - this.Delay, last);
            if (!last) return;
            this.complete = true;
            this.Completed?.Invoke();
        }

        protected abstract void Begin();

        protected abstract void Render(double position, bool last);
    }

    public abstract class Tweener : Tween
    {
        internal readonly float Duration;
        internal Ease? Ease;
        internal bool Relative;

        internal Tweener(UnityEngine.Object target, float duration)
        {
            this.Target = target;
            this.Duration = duration;
        }

        internal override double Length { get { return this.Duration; } }

        // Without SetEase a tween eases out (quadratic), as DOTween's default does.
        internal float Eased(float t)
        {
            switch (this.Ease)
            {
                case DG.Tweening.Ease.InOutSine:
                    return (float)(1 - Math.Cos(Math.PI * t)) / 2;
                case DG.Tweening.Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Func<T> getter;
        private readonly Action<T> setter;
        private readonly T endValue;
        private readonly Func<T, T, float, T> lerp;
        private readonly Func<T, T, T> add;
        private T from;
        private T to;

        internal ValueTweener(UnityEngine.Object target, Func<T> getter, Action<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add)
            : base(target, duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.lerp = lerp;
            this.add = add;
        }

        protected override void Begin()
        {
            this.from = this.getter();
            this.to = this.Relative ? this.add(this.from, this.endValue) : this.endValue;
        }

        protected override void Render(double position, bool last)
        {
            this.setter(last ? this.to : this.lerp(this.from, this.to, this.Eased((float)(position / this.Duration))));
        }
    }

    /// <summary>Append puts a tween after everything before it, Join starts it with the item
    /// before it, AppendCallback calls back once everything before it is done.</summary>
    public sealed class Sequence : Tween
    {
        private readonly List<Item> items = new List<Item>();
        private Item[] byEnd;
        private double length;
        private double lastStart;

        internal Sequence() { }

        internal override double Length { get { return this.length; } }

        public Sequence Append(Tween tween)
        {
            return this.Add(new Item { Start = this.length, Tween = tween });
        }

        public Sequence Join(Tween tween)
        {
            return this.Add(new Item { Start = this.lastStart, Tween = tween });
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            return this.Add(new Item { Start = this.length, Callback = callback });
        }

        private Sequence Add(Item item)
        {
            item.End = item.Start;
            if (item.Tween != null)
            {
                item.Tween.Sequence = this;
                item.End += item.Tween.Delay + item.Tween.Length;
            }
            this.items.Add(item);
            this.lastStart = item.Start;
            this.length = Math.Max(this.length, item.End);
            return this;
        }

        // Items are visited in the order they finish (ties in the order they were added), so
        // their callbacks fire in that order even when one frame passes several of them.
        protected override void Begin()
        {
            this.byEnd = this.items.OrderBy(i => i.End).ToArray();
        }

        protected override void Render(double position, bool last)
        {
            foreach (var item in this.byEnd)
            {
                if (item.Done || (!last && position < item.Start - Epsilon)) continue;
                if (item.Tween == null)
                {
                    item.Done = true;
                    item.Callback?.Invoke();
                    continue;
                }
                item.Tween.Goto((last ? item.End : position) - item.Start);
                item.Done = item.Tween.IsDone;
            }
        }

        private sealed class Item
        {
            public double Start;
            public double End;
            public Tween Tween;
            public TweenCallback Callback;
            public bool Done;
        }
    }
}
