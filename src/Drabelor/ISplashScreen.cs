namespace Drabelor
{
    /// <summary>
    /// FadeIn emits long values, not Unit, so callers typing the subscription must use long.
    /// </summary>
    public interface ISplashScreen
    {
        /// <summary> スプラッシュスクリーンを閉じる演出 </summary>
        UniRx.IObservable<long> FadeIn();
    }
}
