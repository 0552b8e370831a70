/*
 * A static entry point that forwards loading to the SoundManagerBehaviour singleton. PlayButtonSe
 * loads the button sound, plays it, and disposes the handle once the clip's length has passed.
 * SoundHandle wraps one AudioSource; disposing it destroys the object that holds the source. The
 * extensions add chained looping and delayed play on any handle.
 */
using System;
using UniRx;
using UnityEngine;

namespace Drabelor.Sound
{
    /// <summary>
    /// The sound manager, called as SoundManager.LoadSE(..) or SoundManager.Instance.LoadSE(..).
    /// </summary>
    public static class SoundManager
    {
        /// <summary>
        /// ボタン音
        /// </summary>
        private const string ButtonSe = "se01";

        /// <summary>
        /// Each access reads SingletonMonoBehaviour&lt;SoundManagerBehaviour&gt;.Instance, so every
        /// call below goes to that one behaviour.
        /// </summary>
        public static ISoundManager Instance
        {
            get { return SingletonMonoBehaviour<SoundManagerBehaviour>.Instance; }
        }

        public static ISoundHandle LoadSE(string path)
        {
            return Instance.LoadSE(path);
        }

        public static IObservable<ISoundHandle> LoadSEAsync(string path)
        {
            return Instance.LoadSEAsync(path);
        }

        public static void PlayButtonSe()
        {
            // Every press loads a new handle, so quick presses play overlapping copies, each with
            // its own holder object.
            var se = Instance.LoadSE(ButtonSe);
            se.Play();
            // The timer waits the clip's length in seconds, e.g. 1 second for the blank
            // placeholder clip, then disposes the handle. Dispose destroys the holder object, so
            // each press leaves nothing behind once its sound ends.
            Observable.Timer(TimeSpan.FromSeconds(se.Length)).Subscribe(_ => se.Dispose());
        }
    }

    public static class SoundHandleExtensions
    {
        public static ISoundHandle SetLoop(this ISoundHandle handle, bool loop)
        {
            // Returns the same handle so calls can chain, as in handle.SetLoop(true).Play().
            handle.IsLoop = loop;
            return handle;
        }

        /// <summary>
        /// Plays after the delay in seconds.
        /// </summary>
        public static void Play(this ISoundHandle handle, float delay)
        {
            // The timer's subscription is not kept, so the delayed play cannot be cancelled. If
            // the handle is disposed first, Play finds the source destroyed and does nothing.
            Observable.Timer(TimeSpan.FromSeconds(delay)).Subscribe(_ => handle.Play());
        }
    }

    /// <summary>
    /// One loaded sound; disposing it stops the sound and lets it go.
    /// </summary>
    public class SoundHandle : ISoundHandle
    {
        private readonly AudioSource source;

        public SoundHandle(AudioSource source)
        {
            this.source = source;
        }

        public void Play()
        {
            // Unity's == treats a destroyed source as null, so Play and Stop do nothing after
            // Dispose.
            if (this.source != null)
            {
                this.source.Play();
            }
        }

        public void Stop()
        {
            if (this.source != null)
            {
                this.source.Stop();
            }
        }

        public void Dispose()
        {
            if (this.source != null)
            {
                this.source.Stop();
                // Destroying the holder GameObject removes the AudioSource with it; Unity destroys
                // the object at the end of the frame.
                UnityEngine.Object.Destroy(this.source.gameObject);
            }
        }

        public float Length
        {
            // Length and IsLoop read the source without the null check, so they need a live source
            // with a clip.
            get { return this.source.clip.length; }
        }

        public bool IsPlaying
        {
            // False once the handle is disposed, because the destroyed source compares equal to
            // null.
            get { return this.source != null && this.source.isPlaying; }
        }

        public bool IsLoop
        {
            get { return this.source.loop; }
            set { this.source.loop = value; }
        }

        public void Pause()
        {
            throw new NotSupportedException();
        }

        public void Resume()
        {
            throw new NotSupportedException();
        }

        public void Prepare()
        {
            throw new NotSupportedException();
        }

        public bool IsPrefer { get; set; }

        public IReadOnlyReactiveProperty<Status> Status { get; private set; }

        public float Volume { get; set; }
    }
}
