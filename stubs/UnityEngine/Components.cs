// Stand-in for the Unity engine (AudioSource, Animator, Animation, TextMesh, Font, Canvas,
// CanvasGroup): not Unity's code. Audio plays for its clip's length in game time. An Animator has
// no graph here: a trigger moves it to the state of that name on its next update, and the state
// holds until the next one, or for its length where the host gave one. What a player would see
// or hear is also told to Host.Traced.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        private float startedAt = float.NegativeInfinity;
        private bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        /// <summary>
        /// Reads 0 once paused or stopped, while Unity keeps the playback position during a pause.
        /// </summary>
        public float time { get { return this.isPlaying ? Time.time - this.startedAt : 0f; } }

        public bool isPlaying
        {
            get
            {
                if (!this.playing || this.clip == null || Time.time < this.startedAt) return false;
                // Game time adds up float frame times (60 frames of 1/60 s give 0.9999997 s), so a
                // clip counts as over within the same slack as a timer of its length.
                return this.loop || Time.time - this.startedAt < this.clip.length - 1e-4f;
            }
        }

        public void Play() { this.PlayDelayed(0f); }

        public void PlayDelayed(float delay)
        {
            this.playing = true;
            this.startedAt = Time.time + delay;
            Host.Trace("sound " + (this.clip == null ? "(none)" : this.clip.name) + (this.loop ? " (loop)" : string.Empty) + (delay > 0 ? " after " + delay + "s" : string.Empty));
        }

        public void PlayOneShot(AudioClip clip)
        {
            Host.Trace("sound " + clip.name);
        }

        public void Stop()
        {
            if (this.isPlaying) Host.Trace("sound " + (this.clip == null ? "(none)" : this.clip.name) + " stopped");
            this.playing = false;
        }

        public void Pause() { this.playing = false; }
    }

    public struct AnimatorStateInfo
    {
        internal string Name;

        public int shortNameHash { get { return Animator.StringToHash(this.Name ?? string.Empty); } }
        /// <summary>
        /// Same as shortNameHash here, while Unity's full path hash also covers the layer name.
        /// </summary>
        public int fullPathHash { get { return this.shortNameHash; } }
        /// <summary>
        /// Seconds since the state began here, not Unity's fraction of the state's length.
        /// </summary>
        public float normalizedTime { get; internal set; }

        /// <summary>
        /// Only the bare state name matches, while Unity also accepts the layer-qualified path.
        /// </summary>
        public bool IsName(string name) { return name == this.Name; }
    }

    public sealed class Animator : Behaviour
    {
        private readonly List<string> triggers = new List<string>();
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        private string state = "Default";
        private float stateStarted;

        public float speed { get; set; } = 1f;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = 17;
                foreach (var c in name) hash = hash * 31 + c;
                return hash;
            }
        }

        public void SetTrigger(string name)
        {
            if (!this.triggers.Contains(name)) this.triggers.Add(name);
            Host.Trace("animator " + this.gameObject.name + ": " + name);
            Host.Animators.Add(this);
        }

        public void ResetTrigger(string name) { this.triggers.Remove(name); }

        public void SetBool(string name, bool value)
        {
            this.parameters[name] = value;
            if (value) Host.Trace("animator " + this.gameObject.name + ": " + name + " on");
        }

        public bool GetBool(string name) { object v; return this.parameters.TryGetValue(name, out v) && (bool)v; }

        public void SetInteger(string name, int value) { this.parameters[name] = value; }

        public void SetFloat(string name, float value) { this.parameters[name] = value; }

        public void Play(string stateName)
        {
            this.state = stateName;
            this.stateStarted = Time.time;
        }

        /// <summary>
        /// layerIndex is ignored, while Unity returns that layer's state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { Name = this.state, normalizedTime = Time.time - this.stateStarted };
        }

        // The animator moves on once a frame, after scripts have set their triggers.
        internal bool Evaluate()
        {
            if (this.destroyed) return true;
            if (!this.isActiveAndEnabled) return false;
            if (this.triggers.Count > 0) this.Play(this.triggers.Last());
            this.triggers.Clear();
            float length;
            if (!Host.StateLengths.TryGetValue(this.state, out length)) return true;
            if (Time.time - this.stateStarted < length) return false;
            this.Play(Host.StatesAfter[this.state]);
            return true;
        }
    }

    public sealed class AnimationState
    {
        public string name { get; set; }
        public float time { get; set; }
        public float length { get; set; }
        public float speed { get; set; } = 1f;
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> states = new List<AnimationState>();
        private bool playing;

        public bool isPlaying { get { return this.playing; } }

        public bool Play() { this.playing = true; return true; }

        /// <summary>
        /// The name is ignored, and isPlaying stays true until Stop, while Unity's turns false when
        /// a clip ends.
        /// </summary>
        public bool Play(string animation) { this.playing = true; return true; }

        public void Stop() { this.playing = false; }

        public void Sample() { }

        public IEnumerator GetEnumerator() { return this.states.GetEnumerator(); }
    }

    public sealed class Font : Object
    {
        public int fontSize { get; set; } = 20;
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
    }

    public sealed class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool blocksRaycasts { get; set; } = true;
        public bool interactable { get; set; } = true;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Gives any camera, while Unity returns the first enabled one tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }
}
