/*
 * Plays the year's best horse screen and then the story it leads to, for each case in the JSON
 * input. Run stores the case's year and result on the user and refills RaceHorses. It registers
 * builders with Host so that loading "Conversation" and "YearHorse" builds those scenes by hand.
 * Run then steps until the screen shows and its effect turns on, presses next, and plays story
 * lines until the controller ends. Finally it unloads Conversation and prints whether the result
 * was cleared and the YearHorse scene unloaded.
 */
using System;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Drabelor.UserData;
using Newtonsoft.Json.Linq;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using YearHorseData = VELBEVEX.Network.UserForwardWeeks.ResponseBody.BasicData.YearHorseData;

namespace Example
{
    /// <summary>
    /// J19: the year's best horse screen (YearHorsePresenter, YearHorseView) over the story.
    /// </summary>
    public static class YearHorseJob
    {
        public const string Name = "year-horse";
        public const string About = "J19: the year's best horse, then the YearHorse2 story event";

        /// <summary>
        /// The YearHorse scene's objects, as the scene would hold them.
        /// </summary>
        public class Scene
        {
            public YearHorsePresenter Presenter;
            public TextMeshProUGUI HorseName;
            public TextMeshProUGUI Year;
            public GameObject Effect;
            public Button Next;
        }

        /// <summary>
        /// Builds the YearHorse scene, its pictures loaded from the texture paths.
        /// </summary>
        public static Scene Build(string[] textures)
        {
            var s = new Scene();
            var root = Stage.Go("YearHorse");
            // Components added to an inactive object don't get Awake or OnEnable until it is
            // activated, so the presenter and view start only after Stage.Set has wired their
            // fields.
            root.SetActive(false);
            s.Presenter = root.AddComponent<YearHorsePresenter>();
            var view = Stage.Add<YearHorseView>("View", root.transform);
            s.HorseName = Stage.Add<TextMeshProUGUI>("HorseName", view.transform);
            s.Year = Stage.Add<TextMeshProUGUI>("Year", view.transform);
            s.Effect = Stage.Go("Effect", view.transform);
            // The effect starts off; Run measures how long it takes to turn on.
            s.Effect.SetActive(false);
            s.Next = Stage.Button("Next", view.transform);
            // The button calls the presenter's OnNext directly.
            s.Next.onClick.AddListener(s.Presenter.OnNext);
            Stage.Set(view, "horseNameText", s.HorseName);
            Stage.Set(view, "yearText", s.Year);
            Stage.Set(view, "effectObj", s.Effect);
            Stage.Set(view, "nextButton", s.Next.gameObject);
            Stage.Set(s.Presenter, "view", view);
            foreach (var path in textures)
            {
                // Each loader is named after the last part of its path, for example "ui/year/bg"
                // becomes "bg". A path without a slash keeps its whole text, because LastIndexOf
                // returns -1.
                Stage.Set(Stage.Add<TextureLoader>(path.Substring(path.LastIndexOf('/') + 1), root.transform), "path", path);
            }
            root.SetActive(true);
            return s;
        }

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "year-horse.json");
            Stage.Reset();
            VELBEVEX.AssetBundle.AssetLoader.Release();
            var game = GameController.Instance;
            StoryJob.Scene story = null;
            Scene year = null;
            // Registered once; story is reassigned each time the Conversation scene is loaded.
            Host.RegisterScene("Conversation", () => story = StoryJob.Build());
            foreach (var item in input["cases"])
            {
                Stage.Print("year " + item["year"] + ", best horse id " + item["result"]["horse_id"] + ":");
                game.User.Progress.Years = (int)item["year"];
                // JsonUtility fills only the fields of YearHorseData whose names match the input's
                // keys.
                game.User.YearHorseResult = JsonUtility.FromJson<YearHorseData>(item["result"].ToString());
                game.RaceHorses.Clear();
                foreach (var horse in item["horses"])
                {
                    game.RaceHorses.Add(new Horse { HorseParam = new Turf.RaceHorseParam { HorseId = (int)horse["id"], Name = (string)horse["name"] } });
                }
                // Registered again for each case, so the builder uses this case's textures.
                Host.RegisterScene("YearHorse", () =>
                {
                    year = Build(item["textures"].Select(t => (string)t).ToArray());
                    Stage.Print("  current horse: " + game.RaceHorses.CurrentHorseParam.Name + "; textures loading: " + TextureLoader.LoadingCount + ", screen " + Shown(year));
                });
                SceneManager.LoadScene("Conversation", LoadSceneMode.Additive);
                SceneManager.LoadScene("YearHorse", LoadSceneMode.Additive);
                // A scene loaded with LoadScene is ready only on the next frame, so one step is
                // needed before the builders have run.
                Host.Step();
                // Waits, with a limit of 600, for the presenter to show the screen.
                Host.RunUntil(() => year.Presenter.gameObject.activeSelf, 600);
                Stage.Print("  at " + Time.time.ToString("0.00") + " s: screen " + Shown(year) + ": " + year.HorseName.text + ", year " + year.Year.text + "; effect " + (year.Effect.activeSelf ? "on" : "off"));
                // Kept so the next print can show how long after the screen appeared the effect
                // came on.
                var shownAt = Time.time;
                Host.RunUntil(() => year.Effect.activeSelf, 600);
                Stage.Print("  at " + Time.time.ToString("0.00") + " s (" + (Time.time - shownAt).ToString("0.00") + " s later): effect on");
                Stage.Print("  next pressed");
                year.Next.OnSubmit();
                Stage.Print("  next button " + (year.Next.gameObject.activeSelf ? "shown" : "hidden"));
                // story was set when Conversation loaded, so it is ready by the time next is
                // pressed.
                Stage.Print("  story event " + story.Controller.EventId + ", line " + story.Controller.MessageId + ":");
                while (!story.Controller.IsEnd)
                {
                    // Plays the latest logged line and waits for its animation to end before
                    // OnNext moves to the next one.
                    StoryJob.PlayLine(story, story.Controller.Logs.Last(), -1);
                    Host.RunUntil(() => !story.View.IsPlayingAnim, 600);
                    story.Controller.OnNext();
                }
                Stage.Print("  story ended; the Conversation scene unloads");
                SceneManager.UnloadSceneAsync("Conversation");
                // UnloadSceneAsync finishes over later frames; three steps let the unload and what
                // follows it run before the state is printed.
                Host.Step(3);
                Stage.Print("  YearHorseResult " + (game.User.YearHorseResult == null ? "cleared" : "kept") + ", YearHorse scene " + (SceneManager.GetSceneByName("YearHorse").isLoaded ? "loaded" : "unloaded"));
            }
        }

        private static string Shown(Scene year)
        {
            return year.Presenter.gameObject.activeSelf ? "shown" : "hidden";
        }
    }
}
