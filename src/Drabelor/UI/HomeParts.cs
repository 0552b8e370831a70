using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor
{
    /// <summary>
    /// A banner on the home screen: the image it shows.
    /// </summary>
    [Serializable]
    public class BannerParam
    {
        public int Id;
        public string ImagePath;
    }
}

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

    /// <summary>
    /// Shows the objects under its content one at a time, moving on to the next every interval.
    /// </summary>
    public class SlideObjectView : MonoBehaviour
    {
        [SerializeField]
        private Transform content;
        [SerializeField]
        private float interval = 5f;

        private List<GameObject> objs = new List<GameObject>();
        private int current;
        private float shownAt;

        /// <summary>
        /// Takes the active objects under the content as the ones to show, the first one first.
        /// </summary>
        public void SetObjs()
        {
            this.objs = this.content.Cast<Transform>().Select(t => t.gameObject).Where(g => g.activeSelf).ToList();
            this.current = 0;
            this.show();
        }

        void Update()
        {
            if (this.objs.Count > 1 && Time.time - this.shownAt >= this.interval)
            {
                this.current = (this.current + 1) % this.objs.Count;
                this.show();
            }
        }

        private void show()
        {
            this.shownAt = Time.time;
            for (int i = 0; i < this.objs.Count; i++)
            {
                this.objs[i].SetActive(i == this.current);
            }
        }
    }

    /// <summary>
    /// Makes the texture of the farm's name for the sign in the 3D farm, from the name text.
    /// </summary>
    public class CreateFarmNameTexture : MonoBehaviour
    {
        [SerializeField]
        private TextMesh farmName;

        public Texture2D Texture { get; private set; }

        public void initialize()
        {
            this.Texture = new Texture2D(256, 64) { name = this.farmName.text };
            Debug.Log("CreateFarmNameTexture: made the texture of " + this.farmName.text);
        }
    }

    /// <summary>
    /// Follows the target's position, scaled by Ratio, each frame: a camera that moves with a
    /// scrolled image.
    /// </summary>
    public class LinkedWithTransform : MonoBehaviour
    {
        public Transform Target { get; set; }

        public float Ratio { get; set; }

        void LateUpdate()
        {
            if (this.Target != null)
            {
                this.transform.position = this.Target.position * this.Ratio;
            }
        }
    }
}
