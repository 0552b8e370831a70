using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// Loads the sprite of its Image from the asset bundles, by path. LoadingCount counts the loads
    /// still running anywhere.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class TextureLoader : MonoBehaviour
    {
        [SerializeField]
        private string path;

        public static int LoadingCount { get; private set; }

        public void LoadSprite(string path, bool nativeSize)
        {
            this.path = path;
            this.load().Subscribe(_ => { }, _ => { });
        }

        private IObservable<Unit> load()
        {
            var image = this.GetComponent<Image>();
            LoadingCount++;
            var loading = AssetBundleLoader.LoadAsObservable<Sprite>(this.path)
                .Do(sprite => image.sprite = sprite, err => Debug.LogError("TextureLoader: " + err.Message))
                .Finally(() => LoadingCount--)
                .Share();
            return loading.AsUnitObservable();
        }

        /// <summary>
        /// Starts every loader under the transform on its own path.
        /// </summary>
        public static void LoadAllChildren(Transform root)
        {
            LoadAllChildrenAsObservable(root).Subscribe(_ => { }, _ => { });
        }

        /// <summary>
        /// Starts every loader under the transform and emits once all have finished.
        /// </summary>
        public static IObservable<Unit> LoadAllChildrenAsObservable(Transform root)
        {
            var loads = root.GetComponentsInChildren<TextureLoader>(true)
                .Where(l => !string.IsNullOrEmpty(l.path))
                .Select(l => l.load().Catch((Exception _) => Observable.ReturnUnit()))
                .ToArray();
            return loads.Length == 0 ? Observable.ReturnUnit() : Observable.WhenAll(loads);
        }
    }
}
