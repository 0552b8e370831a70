using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
    /// <summary>
    /// One banner: its image, loaded from the asset bundles.
    /// </summary>
    public class BannerView : MonoBehaviour
    {
        [SerializeField]
        private Image image;

        public void LoadBanner(BannerParam param)
        {
            AssetBundleLoader.LoadAsObservable<Sprite>(param.ImagePath)
                .Subscribe(sprite => this.image.sprite = sprite, err => Debug.LogError("BannerView: " + err.Message))
                .AddTo(this);
        }
    }
}
