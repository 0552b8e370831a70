/*
 * Keeps one fader that survives scene loads and fades its own CanvasGroup alpha over half a
 * second. IsFading is true from the start of a fade until its last step. FadeOut records the next
 * scene's name and loads that scene only after the curtain is fully down.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Drabelor.UI
{
    /// <summary>
    /// A black curtain over every scene: FadeIn lifts it, FadeOut lowers it and then loads the next
    /// scene.
    /// </summary>
    public class ScreenFaderBehaviour : SingletonMonoBehaviour<ScreenFaderBehaviour>, IScreenFader
    {
        private const float Duration = 0.5f;

        private CanvasGroup curtain;

        public bool IsFading { get; private set; }

        public string NextSceneName { get; private set; }

        void Awake()
        {
            DontDestroyOnLoad(this.gameObject);
            // The CanvasGroup is added at run time, so its alpha starts at the component's default
            // of 1 and the fades act on everything under this object.
            this.curtain = this.gameObject.AddComponent<CanvasGroup>();
        }

        /// <summary>
        /// Each fade starts from the curtain's alpha at that moment and still takes the full half
        /// second. If two fades overlap, both run, and the first one to end clears IsFading.
        /// </summary>
        private Sequence fade(float alpha)
        {
            this.IsFading = true;
            return DOTween.Sequence()
                .Append(DOTween.To(() => this.curtain.alpha, a => this.curtain.alpha = a, alpha, Duration))
                .AppendCallback(() => this.IsFading = false);
        }

        public Sequence FadeIn()
        {
            return this.fade(0f);
        }

        public void FadeOut(string nextSceneName, string[] bundlenames = null, bool isAllDownload = false)
        {
            this.NextSceneName = nextSceneName;
            // The scene loads from the sequence's last callback, so loading starts only once alpha
            // has reached 1.
            this.fade(1f).AppendCallback(() => SceneManager.LoadScene(nextSceneName));
        }

        public Sequence FadeInKeepIcon()
        {
            throw new NotSupportedException();
        }

        public IObservable<Unit> FadeOut()
        {
            throw new NotSupportedException();
        }

        public bool IsOut { get; private set; }

        public bool IsAllDownload { get; private set; }

        public void NextScene()
        {
            throw new NotSupportedException();
        }

        public AsyncOperation LoadSceneAsync(string nextSceneName, string[] bundlenames)
        {
            throw new NotSupportedException();
        }

        public void LoadScene(string nextSceneName, string[] bundlenames)
        {
            throw new NotSupportedException();
        }

        public string[] BundleNames { get; private set; }

        public IObservable<Unit> FadeOutWithLoadingAnimation()
        {
            throw new NotSupportedException();
        }

        public void FadeOutWithLoadingAnimation(string nextSceneName, string[] bundlenames, bool isAllDownload)
        {
            throw new NotSupportedException();
        }
    }
}
