/*
 * Contract for a full-screen fader tied to scene changes. The FadeOut and
 * FadeOutWithLoadingAnimation overloads either take a target scene, optional asset bundle names
 * and an all-download flag, which are then readable through NextSceneName, BundleNames and
 * IsAllDownload, or return an observable to subscribe to. The FadeIn variants return DOTween
 * Sequences.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UniRx;

namespace Drabelor.UI
{
    public interface IScreenFader
    {
        Sequence FadeIn();

        Sequence FadeInKeepIcon();

        void FadeOut(string nextSceneName, string[] bundlenames = null, bool isAllDownload = false);

        IObservable<Unit> FadeOut();

        bool IsFading { get; }

        bool IsOut { get; }

        bool IsAllDownload { get; }

        string NextSceneName { get; }

        void NextScene();

        AsyncOperation LoadSceneAsync(string nextSceneName, string[] bundlenames = null);

        void LoadScene(string nextSceneName, string[] bundlenames = null);

        string[] BundleNames { get; }

        /// <summary>
        /// EpisodeViewer表示用.
        /// </summary>
        /// <returns>The out.</returns>
        IObservable<Unit> FadeOutWithLoadingAnimation();

        /// <summary>
        /// EpisodeViewer表示用.
        /// </summary>
        void FadeOutWithLoadingAnimation(string nextSceneName, string[] bundlenames = null, bool isAllDownload = false);
    }
}
