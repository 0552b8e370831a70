/*
 * Drives the home screen's visuals. Initialize builds the banner list from a pool, enables the
 * stall buttons by horse count, and shows the banner area and story badge. Later calls fill in the
 * user ID and name, attach a scene camera to linkImage, and swap the stall, mare stall and
 * background sprites from asset bundles. Each sprite loader returns an observable whose Do step
 * performs the swap, so nothing changes until a caller subscribes. Errors still reach that
 * subscriber, because the empty error handler only observes them.
 */
#region
using UnityEngine;
using UniRx;
using System.Linq;
using VELBEVEX.Network;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
#endregion

namespace Drabelor.UI
{
    /// <summary>
    /// Bind Home Screen views.
    /// </summary>
    public class HomeView : MonoBehaviour, IHomeView
    {
        #region fields
        [SerializeField] TextMesh uid;

        [SerializeField] TextMesh userName;

        [SerializeField] Transform linkImage;

        [SerializeField] CreateFarmNameTexture createFarmNameTexture;

        [SerializeField] Image stallImage;

        [SerializeField] private Image mareStallImage = null;
        [SerializeField]
        Image homeBgImage = null;

        [SerializeField] GameObject broodmareSaleObj;

        [SerializeField] GameObject homeOfficeChara;

        /// <summary>
        /// バナー親
        /// </summary>
        [SerializeField]
        Transform bannerContent = null;

        /// <summary>
        /// バナー生成template
        /// </summary>
        [SerializeField]
        GameObject bannerTemplate = null;

        /// <summary>
        /// バナー用スクロールビュー
        /// </summary>
        [SerializeField]
        SlideObjectView nannerScrolle = null;

        /// <summary>
        /// バナー配置エリア
        /// </summary>
        [SerializeField]
        GameObject bannerArea = null;

        /// <summary>
        /// 物語バッジ
        /// </summary>
        [SerializeField] Text storyBadgeText = null;

        [SerializeField] Button eventButton;

        [SerializeField]
        private ScrollRect scroll = null;
        #endregion

        #region 表示非表示
        /// <summary>
        /// イベントボタン表示
        /// </summary>
        public bool EventButtonVisible { set { eventButton.gameObject.SetActive(value); } }

        public IObservable<Unit> OnEventClick { get { return eventButton.OnClickAsObservable(); } }
        #endregion
        #region private fields
        /// <summary>
        /// Path of the last background SeasonChange loaded successfully. It starts null and is set
        /// only inside the load's Do step, so a failed load leaves it as it was and the same path
        /// can be retried.
        /// </summary>
        string bgImagePath;
        /// <summary>
        /// Created in Initialize and used by CreateList to spawn banners, so Initialize has to run
        /// before any banner is created.
        /// </summary>
        PoolManager pool;
        #endregion

        public void Initialize(int mareHorseCount, int smallHorseCount, List<BannerParam> bannerParams, bool storyBadge)
        {
            pool = new PoolManager(transform);
            // The template is hidden and moved up one level in the hierarchy, so only the spawned
            // copies remain under its former parent.
            bannerTemplate.SetActive(false);
            bannerTemplate.transform.SetParent(bannerTemplate.transform.parent.parent);

            // Stall buttons sit on the parents of the stall images and are clickable only when
            // there is at least one horse of that kind; for example, mareHorseCount 0 disables the
            // mare stall button.
            mareStallImage.transform.parent.GetComponent<Button>().interactable = mareHorseCount > 0;
            stallImage.transform.parent.GetComponent<Button>().interactable = smallHorseCount > 0;

            CreateList(bannerParams);
            // Called after CreateList so the scroll view is set up once the banners exist.
            nannerScrolle.SetObjs();

            // Banners are shown only once the tutorial manager reports that the tutorial has
            // ended.
            bannerArea.SetActive(TutorialManager.Instance.Ends());

            // Without a story badge the text is cleared and its parent object is hidden.
            storyBadgeText.text = storyBadge ? "!" : string.Empty;
            storyBadgeText.transform.parent.gameObject.SetActive(storyBadge);
        }

        public void SetUserId(string id)
        {
            uid.text = "<color=yellow>UID : " + id + "</color>";
        }

        public void SetUserName(string name)
        {
            userName.text = name;
            // The farm name texture is rebuilt after the text changes so it shows the new name.
            createFarmNameTexture.initialize();
        }

        public void SetLinked(GameObject[] rootObjs)
        {
            // Looks up the root object named exactly HorseCamera, and First throws if none
            // matches. The camera then follows linkImage.
            var camera = rootObjs.Where(x => x.name == "HorseCamera").Select(x => x.GetComponent<LinkedWithTransform>()).First();
            camera.Target = linkImage.transform;
            camera.Ratio = 0.061f;
        }

        /// <summary>
        /// 牧場・厩舎 SetStallLevel
        /// </summary>
        /// <param name="assetPath">画像Path</param>
        public IObservable<Unit> SetStallLevel(string assetPath)
        {
            return AssetBundleLoader.LoadAsObservable<Sprite>(assetPath)
                .Do(asset =>
                {
                    // Each load assigns a fresh Instantiate copy, so the previous sprite is
                    // destroyed first to keep copies from piling up across calls.
                    if (stallImage.sprite != null)
                    {
                        GameObject.Destroy(stallImage.sprite);
                        stallImage.sprite = null;
                    }

                    stallImage.sprite = GameObject.Instantiate<Sprite>(asset);

                    Debug.Log("<color=yellow>SetStallLevel succeeded.</color>");
                }, msg =>
                {
                })
                .AsUnitObservable();
        }

        /// <summary>
        /// SetMareStallLevel
        /// </summary>
        /// <param name="assetPath">画像Path</param>
        public IObservable<Unit> SetMareStallLevel(string assetPath)
        {
            return AssetBundleLoader.LoadAsObservable<Sprite>(assetPath)
                .Do(asset =>
                {
                    // Same destroy-then-assign step as SetStallLevel, applied to the mare stall
                    // image.
                    if (mareStallImage.sprite != null)
                    {
                        GameObject.Destroy(mareStallImage.sprite);
                        mareStallImage.sprite = null;
                    }

                    mareStallImage.sprite = GameObject.Instantiate<Sprite>(asset);

                    Debug.Log("<color=yellow>SetMareStallLevel succeeded.</color>");
                }, msg =>
                {
                })
                .AsUnitObservable();
        }

        /// <summary>
        /// 季節画像差し替え
        /// </summary>
        /// <param name="assetPath">画像Path</param>
        public IObservable<Unit> SeasonChange(string assetPath)
        {
            // Calling twice with the same path loads only once: the second call returns a single
            // Unit at once without touching the bundle.
            if (assetPath == bgImagePath) return Observable.ReturnUnit();

            return AssetBundleLoader.LoadAsObservable<Sprite>(assetPath)
                .Do(asset =>
                {
                    if (homeBgImage.sprite != null)
                    {
                        GameObject.Destroy(homeBgImage.sprite);
                        homeBgImage.sprite = null;
                    }

                    homeBgImage.sprite = GameObject.Instantiate<Sprite>(asset);
                    bgImagePath = assetPath;
                    Debug.Log("<color=yellow>SeasonChnage succeeded.</color>");
                }, msg =>
                {
                })
                .AsUnitObservable();
        }

        public void SetActiveBroodmareSale(bool active)
        {
            this.broodmareSaleObj.SetActive(active);
        }

        public bool HomeOfficeChara { set { homeOfficeChara.SetActive(value); } }

        public void DisableScroll()
        {
            scroll.enabled = false;
        }

        /// <summary>
        /// 一覧生成
        /// </summary>
        void CreateList(List<BannerParam> bannerList)
        {
            // A null list hides the banner container and spawns nothing; an empty list also hides
            // it, through the Count check below.
            if (null == bannerList)
            {
                bannerContent.gameObject.SetActive(false);
                return;
            }

            bannerContent.gameObject.SetActive(bannerList.Count > 0);
            bannerList.ForEach(param =>
            {
                // Copies come from the hidden template, so each one is activated before its
                // BannerView loads the banner for that parameter.
                var banner = pool.Spawn(bannerTemplate, bannerContent);
                banner.SetActive(true);
                var view = banner.GetComponent<BannerView>();
                view.LoadBanner(param);
            });
        }
    }
}
