// Stand-in for the Unity engine: the one class here that Unity does not have. The host program
// (the example, the tests) steps frames through it, registers how a scene is built (scenes are
// not written), presses input buttons and resets the engine between runs. Each frame runs, in
// Unity's order: scene loads, Start, Update, coroutines, LateUpdate, end of frame, Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> DestroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
        internal static readonly List<Action> FrameStartActions = new List<Action>();
        internal static readonly HashSet<Animator> Animators = new HashSet<Animator>();
        internal static readonly Dictionary<string, float> StateLengths = new Dictionary<string, float>();
        internal static readonly Dictionary<string, string> StatesAfter = new Dictionary<string, string>();

        /// <summary>What a player would see or hear outside the texts: sounds, animator triggers,
        /// scene loads.</summary>
        public static event Action<string> Traced;

        internal static void Trace(string text)
        {
            Traced?.Invoke(text);
        }

        /// <summary>Game time that each frame adds (Time.deltaTime).</summary>
        public static float FrameTime { get; set; } = 1f / 60f;

        /// <summary>Registers what loading the named scene builds.</summary>
        public static void RegisterScene(string sceneName, Action build)
        {
            SceneBuilders[sceneName] = build;
        }

        /// <summary>Gives animator states of this name a clip of the seconds: such a state ends by
        /// itself and goes on to the state after it ("Default" unless named), as a state with an
        /// exit time does.</summary>
        public static void RegisterStateLength(string state, float seconds, string after = "Default")
        {
            StateLengths[state] = seconds;
            StatesAfter[state] = after;
        }

        /// <summary>Makes Input.GetButtonDown(button) true during the next frame.</summary>
        public static void Press(string button)
        {
            Input.Pressed.Add(button);
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) StepOne();
        }

        /// <summary>Steps frames until the game time has moved on by the given seconds. With paced,
        /// each frame also waits out its real time, for code that reads the wall clock.</summary>
        public static void Run(float seconds, bool paced = false)
        {
            var start = Time.time;
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (Time.time < start + seconds - FrameTime / 2)
            {
                StepOne();
                var wait = (int)((Time.time - start) * 1000 - clock.ElapsedMilliseconds);
                if (paced && wait > 0) System.Threading.Thread.Sleep(wait);
            }
        }

        /// <summary>Steps frames until the condition holds; false if it did not within maxFrames.
        /// With paced, each frame also waits out its real time, for what runs on the wall clock
        /// (downloads, server calls).</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 100000, bool paced = false)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            var start = Time.time;
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                StepOne();
                var wait = (int)((Time.time - start) * 1000 - clock.ElapsedMilliseconds);
                if (paced && wait > 0) System.Threading.Thread.Sleep(wait);
            }
            return condition();
        }

        /// <summary>Destroys every object and scene and sets game time back to zero.</summary>
        public static void Reset()
        {
            foreach (var go in GameObject.All.Where(g => g.transform.parent == null).ToArray()) go.DestroyNow();
            GameObject.All.Clear();
            Behaviours.Clear();
            Coroutines.Clear();
            DestroyQueue.Clear();
            SceneBuilders.Clear();
            FrameStartActions.Clear();
            Animators.Clear();
            StateLengths.Clear();
            StatesAfter.Clear();
            Traced = null;
            Input.Pressed.Clear();
            Input.Down.Clear();
            Time.Reset();
            SceneManager.Reset();
            Resources.Reset();
            Random.InitState(0);
        }

        internal static void ReportException(Exception e)
        {
            Debug.LogException(e);
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            if (!Behaviours.Contains(behaviour)) Behaviours.Add(behaviour);
        }

        internal static void Unregister(MonoBehaviour behaviour)
        {
            Behaviours.Remove(behaviour);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        private static void StepOne()
        {
            Time.Advance(FrameTime);
            Input.Down.Clear();
            Input.Down.UnionWith(Input.Pressed);
            Input.Pressed.Clear();

            foreach (var action in FrameStartActions.ToArray())
            {
                FrameStartActions.Remove(action);
                action();
            }

            foreach (var b in Behaviours.ToArray())
            {
                if (!b.started && b.isActiveAndEnabled) b.RunStart();
            }
            foreach (var b in Behaviours.ToArray())
            {
                if (b.started && b.isActiveAndEnabled) b.SendMessageNow("Update");
            }
            ResumeCoroutines(false);
            foreach (var animator in Animators.ToArray())
            {
                if (animator.Evaluate()) Animators.Remove(animator);
            }
            foreach (var b in Behaviours.ToArray())
            {
                if (b.started && b.isActiveAndEnabled) b.SendMessageNow("LateUpdate");
            }
            ResumeCoroutines(true);

            var due = DestroyQueue.Where(p => p.Value <= Time.time).ToList();
            foreach (var pair in due)
            {
                DestroyQueue.Remove(pair);
                pair.Key.DestroyNow();
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co == null) return;
            co.Finish();
            Coroutines.Remove(co);
        }

        internal static void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in Coroutines.Where(c => c.Stack.FirstOrDefault() == routine).ToArray()) StopCoroutine(co);
        }

        internal static void StopCoroutinesOf(MonoBehaviour owner)
        {
            foreach (var co in Coroutines.Where(c => c.Owner == owner).ToArray()) StopCoroutine(co);
        }

        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var co in Coroutines.ToArray())
            {
                if (co.IsDone || !Coroutines.Contains(co)) continue;
                if (co.Owner == null || !co.Owner.gameObject.activeInHierarchy)
                {
                    StopCoroutine(co);
                    continue;
                }
                if (co.Waiting is WaitForEndOfFrame != endOfFrame) continue;
                if (co.StartedFrame == Time.frameCount && co.Waiting == null) continue;
                if (!IsReady(co.Waiting)) continue;
                Advance(co);
            }
        }

        private static bool IsReady(object waiting)
        {
            switch (waiting)
            {
                case null: return true;
                case WaitForSeconds w: return Time.time >= w.ResumeAt;
                case WaitForEndOfFrame _: return true;
                case Coroutine other: return other.IsDone;
                case CustomYieldInstruction custom: return !custom.keepWaiting;
                case AsyncOperation op: return op.isDone;
                default: return true;
            }
        }

        // Runs the coroutine until its next yield; a yielded IEnumerator runs nested at once.
        private static void Advance(Coroutine co)
        {
            co.Waiting = null;
            co.StartedFrame = Time.frameCount;
            while (co.Stack.Count > 0)
            {
                var top = co.Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    ReportException(e);
                    co.Finish();
                    Coroutines.Remove(co);
                    return;
                }
                if (co.IsDone)
                {
                    // Stopped from inside its own step.
                    return;
                }
                if (!moved)
                {
                    co.Stack.Pop();
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    co.Stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds w) w.ResumeAt = Time.time + w.Seconds;
                co.Waiting = current;
                if (current is CustomYieldInstruction c && !c.keepWaiting && !(current is WWW))
                {
                    continue;
                }
                return;
            }
            co.Finish();
            Coroutines.Remove(co);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Each step sets this to the fixed Host.FrameTime, not to measured real time as in Unity.
        /// </summary>
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get { return deltaTime; } }
        public static float time { get; private set; }
        public static float unscaledTime { get { return time; } }
        private static readonly System.Diagnostics.Stopwatch Clock = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>Real time, as in Unity: the wall clock since the program started.</summary>
        public static float realtimeSinceStartup { get { return (float)Clock.Elapsed.TotalSeconds; } }
        /// <summary>
        /// This is the same as time and is never reset when a scene loads, unlike Unity, which
        /// restarts it at each level load.
        /// </summary>
        public static float timeSinceLevelLoad { get { return time; } }
        public static int frameCount { get; private set; }
        /// <summary>
        /// Nothing in this stub reads the scale, so deltaTime, time and WaitForSeconds stay
        /// unscaled, unlike Unity, where the scale multiplies them.
        /// </summary>
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float step)
        {
            deltaTime = step;
            time += step;
            frameCount++;
        }

        internal static void Reset()
        {
            deltaTime = 0;
            time = 0;
            frameCount = 0;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal object Waiting;
        internal int StartedFrame;
        internal bool IsDone { get; private set; }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.Owner = owner;
            this.Stack.Push(routine);
        }

        internal void Finish()
        {
            this.IsDone = true;
            this.Stack.Clear();
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        internal float ResumeAt;

        public WaitForSeconds(float seconds) { this.Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return this.keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !this.predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return this.predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        private bool done;

        public bool isDone { get { return this.done; } }
        /// <summary>
        /// Progress jumps from 0 to 1 in this stub, unlike Unity, which reports values in between
        /// while the operation runs.
        /// </summary>
        public float progress { get { return this.done ? 1f : 0f; } }
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            this.done = true;
            this.completed?.Invoke(this);
        }
    }
}
