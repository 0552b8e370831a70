/*
 * Static shortcuts that pass every call to the ScreenFaderBehaviour singleton, so callers need no
 * reference to it.
 */
using DG.Tweening;

namespace Drabelor.UI
{
    /// <summary>
    /// The screen fader, called as ScreenFader.FadeIn() or ScreenFader.Instance.FadeIn().
    /// </summary>
    public static class ScreenFader
    {
        public static IScreenFader Instance
        {
            // The singleton is read on every call, so each call goes to whichever instance it
            // holds at that moment.
            get { return SingletonMonoBehaviour<ScreenFaderBehaviour>.Instance; }
        }

        public static bool IsFading
        {
            get { return Instance.IsFading; }
        }

        public static Sequence FadeIn()
        {
            return Instance.FadeIn();
        }

        public static void FadeOut(string nextSceneName, string[] bundlenames = null, bool isAllDownload = false)
        {
            Instance.FadeOut(nextSceneName, bundlenames, isAllDownload);
        }
    }
}
