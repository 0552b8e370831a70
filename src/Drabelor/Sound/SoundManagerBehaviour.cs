/*
 * Loads each sound effect into a new child object with its own AudioSource and wraps that source
 * in a SoundHandle. The manager persists across scene loads, and the children persist with it, so
 * handles outlive scene changes. LoadSEAsync gives the same handle as LoadSE, already loaded.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Drabelor.Sound
{
    /// <summary>
    /// Plays the game's sounds, each through a handle of its own. The clips are Resources/Sound/
    /// (name) assets; a name with none is a one-second blank placeholder, since the recordings are
    /// not here.
    /// </summary>
    public class SoundManagerBehaviour : SingletonMonoBehaviour<SoundManagerBehaviour>, ISoundManager
    {
        void Awake()
        {
            // Keeps the manager, and with it every child holding a source, alive when a new scene
            // loads.
            DontDestroyOnLoad(this.gameObject);
        }

        public ISoundHandle LoadSE(string path)
        {
            // The fallback clip is named after the path and has 44100 samples on one channel at
            // 44100 Hz. Its length is therefore one second, the time PlayButtonSe waits before
            // disposing.
            var clip = Resources.Load<AudioClip>("Sound/" + path) ?? AudioClip.Create(path, 44100, 1, 44100, false);
            // A new holder is created on every call and nothing reuses it, so each handle owns its
            // object until Dispose.
            var holder = new GameObject(path);
            // Parenting under the manager is what lets the holder survive scene loads too.
            holder.transform.SetParent(this.transform);
            var source = holder.AddComponent<AudioSource>();
            source.clip = clip;
            return new SoundHandle(source);
        }

        public IObservable<ISoundHandle> LoadSEAsync(string path)
        {
            // The sound is loaded synchronously when this method is called; Observable.Return then
            // emits that handle to each subscriber.
            return Observable.Return(this.LoadSE(path));
        }

        public ISoundHandle LoadVoice(string path)
        {
            throw new NotSupportedException();
        }

        public IDisposable PlayBGM(string path)
        {
            throw new NotSupportedException();
        }

        public IObservable<ISoundHandle> LoadVoiceAsync(string path)
        {
            throw new NotSupportedException();
        }

        public IObservable<ISoundHandle[]> LoadVoiceAsync(IEnumerable<string> path)
        {
            throw new NotSupportedException();
        }

        public void StopSE()
        {
            throw new NotSupportedException();
        }

        public void StopVoice()
        {
            throw new NotSupportedException();
        }

        public void StopBGM()
        {
            throw new NotSupportedException();
        }

        public bool IsPlayingSE { get; private set; }

        public bool IsPlayingVoice { get; private set; }

        public bool IsPlayingBGM { get; private set; }
    }
}
