using UniRx;
using VELBEVEX.AssetBundle;

namespace Drabelor
{
    public static class AssetBundleLoader
    {
        /// <summary>
        /// Loads an asset by its path: the folder part is the bundle, the last part the asset, so
        /// "texture/home/stall" is "stall" from the "texture/home" bundle.
        /// </summary>
        public static IObservable<T> LoadAsObservable<T>(string path) where T : UnityEngine.Object
        {
            var slash = path.LastIndexOf('/');
            return AssetLoader.OnLoadAsObservable<T>(path.Substring(0, slash), path.Substring(slash + 1));
        }
    }
}
