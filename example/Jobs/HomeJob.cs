/*
 * Builds a home scene by hand, wires its parts into HomeView's private fields, and drives the view
 * through IHomeView for each case in home.json. After each case it prints what the scene shows.
 * Each case resets the stage and builds a fresh scene, sets the tutorial phase, then makes the
 * Initialize, user, linking and visibility calls before stepping two frames. The stall, mare stall
 * and season loads are observables. Await steps frames until each one ends, plus one more frame so
 * destroyed copies are gone before the sprite is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Newtonsoft.Json.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using VELBEVEX.AssetBundle;

namespace Example
{
    /// <summary>
    /// J16: the home screen bound by HomeView, its banners, badge, stall and season images.
    /// </summary>
    public static class HomeJob
    {
        public const string Name = "home";
        public const string About = "J16: the home screen (stalls, banners, story badge, user, season images)";

        /// <summary>
        /// The objects the home scene holds, with HomeView's fields set.
        /// </summary>
        public class Scene
        {
            /// <summary>
            /// The scene keeps every part so Run can read back what HomeView did to it after the
            /// calls.
            /// </summary>
            public HomeView View;
            public Button MareStall, Stall, EventButton;
            public Image MareStallImage, StallImage, SeasonImage;
            public GameObject BannerArea, BannerContent, BannerTemplate, StoryBadge, BroodmareSale, OfficeChara, HorseCamera;
            public Text StoryBadgeText;
            public TextMesh Uid, UserName;
            public CreateFarmNameTexture FarmName;
            public ScrollRect Scroll;
            public Transform LinkImage;
        }

        public static Scene Build()
        {
            // A stale loader from an earlier engine would hold a destroyed object.
            AssetLoader.Release();
            var s = new Scene();
            var root = Stage.Go("Home");
            s.Uid = Stage.Go("Uid", root.transform).AddComponent<TextMesh>();
            s.UserName = Stage.Go("UserName", root.transform).AddComponent<TextMesh>();
            s.FarmName = Stage.Add<CreateFarmNameTexture>("FarmName", root.transform);
            // The farm name texture is built on the user name TextMesh, and Run prints its
            // Texture's name after SetUserName.
            Stage.Set(s.FarmName, "farmName", s.UserName);
            s.LinkImage = Stage.Go("LinkImage", root.transform).transform;
            s.Stall = Stage.Button("StallButton", root.transform);
            s.StallImage = Stage.Add<Image>("StallImage", s.Stall.transform);
            s.MareStall = Stage.Button("MareStallButton", root.transform);
            s.MareStallImage = Stage.Add<Image>("MareStallImage", s.MareStall.transform);
            s.SeasonImage = Stage.Add<Image>("HomeBg", root.transform);
            s.BroodmareSale = Stage.Go("BroodmareSale", root.transform);
            s.OfficeChara = Stage.Go("OfficeChara", root.transform);
            s.EventButton = Stage.Button("EventButton", root.transform);
            s.Scroll = Stage.Add<ScrollRect>("Scroll", root.transform);
            s.StoryBadge = Stage.Go("StoryBadge", root.transform);
            s.StoryBadgeText = Stage.Text("Text", s.StoryBadge.transform);
            s.BannerArea = Stage.Go("BannerArea", root.transform);
            var viewport = Stage.Go("Viewport", s.BannerArea.transform);
            s.BannerContent = Stage.Go("Content", viewport.transform);
            // The template starts under Content, so Run's banner listing includes it along with
            // whatever HomeView adds there.
            s.BannerTemplate = Stage.Go("Banner", s.BannerContent.transform);
            // BannerView is given the template's own Image, the component Run reads back on each
            // banner.
            Stage.Set(s.BannerTemplate.AddComponent<BannerView>(), "image", s.BannerTemplate.AddComponent<Image>());
            // SlideObjectView gets the Content transform and is handed to HomeView below as
            // nannerScrolle.
            var slide = Stage.Set(viewport.AddComponent<SlideObjectView>(), "content", s.BannerContent.transform);
            // HorseCamera has no parent under Home; SetLinked in Run hands it to the view, and Run
            // then prints its LinkedWithTransform target and ratio.
            s.HorseCamera = new GameObject("HorseCamera");
            s.HorseCamera.AddComponent<LinkedWithTransform>();

            s.View = root.AddComponent<HomeView>();
            // The keys are HomeView's private field names as it spells them, each set by
            // Stage.Set.
            foreach (var field in new Dictionary<string, object>
            {
                { "uid", s.Uid }, { "userName", s.UserName }, { "linkImage", s.LinkImage }, { "createFarmNameTexture", s.FarmName },
                { "stallImage", s.StallImage }, { "mareStallImage", s.MareStallImage }, { "homeBgImage", s.SeasonImage },
                { "broodmareSaleObj", s.BroodmareSale }, { "homeOfficeChara", s.OfficeChara }, { "bannerContent", s.BannerContent.transform },
                { "bannerTemplate", s.BannerTemplate }, { "nannerScrolle", slide }, { "bannerArea", s.BannerArea },
                { "storyBadgeText", s.StoryBadgeText }, { "eventButton", s.EventButton }, { "scroll", s.Scroll },
            })
            {
                Stage.Set(s.View, field.Key, field.Value);
            }
            return s;
        }

        /// <summary>
        /// Waits for the load to end and its frame to close; the error it ended with, or null.
        /// </summary>
        public static string Await(UniRx.IObservable<Unit> load)
        {
            // done, not error, marks the end, because a successful load leaves error null.
            bool done = false;
            string error = null;
            load.Subscribe(_ => done = true, e => { error = e.Message; done = true; });
            // At most 60 frames; a load still running after that gives "still loading".
            Host.RunUntil(() => done, 60);
            // A copy destroyed on the way goes at the end of the frame.
            Host.Step();
            return done ? error : "still loading";
        }

        public static void Run(string[] args)
        {
            // Each case gets a reset stage and a new scene, so nothing one case sets carries into
            // the next.
            foreach (var input in Stage.Json(args, "home.json")["cases"])
            {
                Stage.Reset();
                Stage.Print("== " + (string)input["case"]);
                var s = Build();
                // The phase name goes through Enum.Parse; a name that isn't a TutorialPhase throws
                // and stops the run.
                TutorialManager.Instance.Phase = (TutorialPhase)Enum.Parse(typeof(TutorialPhase), (string)input["tutorial"]);
                // A JSON null passes null banners to Initialize, not an empty list.
                var banners = input["banners"].Type == JTokenType.Null ? null : input["banners"].ToObject<List<BannerParam>>();
                IHomeView view = s.View;
                view.Initialize((int)input["mares"], (int)input["smallHorses"], banners, (bool)input["storyBadge"]);
                view.SetUserId((string)input["userId"]);
                view.SetUserName((string)input["userName"]);
                view.SetLinked(new[] { new GameObject("Light"), s.HorseCamera });
                view.EventButtonVisible = (bool)input["eventButton"];
                view.SetActiveBroodmareSale((bool)input["broodmareSale"]);
                view.HomeOfficeChara = (bool)input["officeChara"];
                // Two frames pass before anything is read back.
                Host.Step(2);

                Stage.Print("stall buttons: mare " + (s.MareStall.interactable ? "on" : "off") + ", small horse " + (s.Stall.interactable ? "on" : "off"));
                Stage.Print("banner area " + Shown(s.BannerArea) + ", content " + Shown(s.BannerContent) + ", template " + Shown(s.BannerTemplate) + " under " + s.BannerTemplate.transform.parent.name);
                foreach (Transform banner in s.BannerContent.transform)
                {
                    Stage.Print("  " + banner.name + ": " + Sprite(banner.GetComponent<Image>()) + ", " + Shown(banner.gameObject));
                }
                Stage.Print("story badge \"" + s.StoryBadgeText.text + "\" " + Shown(s.StoryBadge));
                Stage.Print("uid \"" + s.Uid.text + "\", name \"" + s.UserName.text + "\", farm name texture \"" + s.FarmName.Texture.name + "\"");
                var link = s.HorseCamera.GetComponent<LinkedWithTransform>();
                Stage.Print("HorseCamera follows " + link.Target.name + " at ratio " + link.Ratio);
                Stage.Print("event button " + Shown(s.EventButton.gameObject) + ", broodmare sale " + Shown(s.BroodmareSale) + ", office character " + Shown(s.OfficeChara));

                foreach (string path in input["stalls"])
                {
                    // If a sprite was there, Unity's == null tells after the load whether that
                    // object was destroyed. ReferenceEquals only tells whether there was one at
                    // all.
                    var before = s.StallImage.sprite;
                    var error = Await(view.SetStallLevel(path));
                    Stage.Print("stall " + path + ": " + (error ?? Sprite(s.StallImage)) + (ReferenceEquals(before, null) ? "" : ", previous copy destroyed: " + (before == null ? "yes" : "no")));
                }
                Stage.Print("mare stall " + input["mareStall"] + ": " + (Await(view.SetMareStallLevel((string)input["mareStall"])) ?? Sprite(s.MareStallImage)));
                foreach (string path in input["seasons"])
                {
                    var before = s.SeasonImage.sprite;
                    var error = Await(view.SeasonChange(path));
                    // "kept" means SeasonChange left the very same sprite object in place.
                    Stage.Print("season " + path + ": " + (error ?? (ReferenceEquals(before, s.SeasonImage.sprite) ? "kept " : "") + Sprite(s.SeasonImage)));
                }
                view.DisableScroll();
                Stage.Print("scroll " + (s.Scroll.enabled ? "enabled" : "disabled"));
            }
        }

        public static string Shown(GameObject go)
        {
            // activeInHierarchy, so an object under a hidden parent prints as hidden even when it
            // is active itself.
            return go.activeInHierarchy ? "shown" : "hidden";
        }

        public static string Sprite(Image image)
        {
            // Unity's == also counts a destroyed sprite as null.
            return image.sprite == null ? "no sprite" : image.sprite.name;
        }
    }
}
