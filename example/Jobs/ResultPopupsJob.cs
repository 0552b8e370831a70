/*
 * Builds the post-race result popups from scratch and plays each through JSON-scripted cases,
 * printing the texts at fixed moments. Popup<T> is the shared builder; EventPoint, EventReward and
 * ExpAndPrize add the fields each kind needs, and Gauge wires a level gauge's value and level
 * texts. Run resets the stage for every case, calls Show, waits until the popup is open, then
 * samples texts as time advances. Text and Texts read texts by child name, including inactive
 * ones. Each case counts how many times the observable returned by Show emits, to show how submit
 * presses close the popup.
 */
using System;
using System.Linq;
using Drabelor.UI;
using Newtonsoft.Json.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J18: the popups after a race: event points, event rewards, experience and prize money.
    /// </summary>
    public static class ResultPopupsJob
    {
        public const string Name = "result-popups";
        public const string About = "J18: the event point, event reward and experience/prize popups after a race";

        /// <summary>
        /// A hidden popup with its submit button, a text per named field and a texture to load
        /// (path) before it opens.
        /// </summary>
        public static T Popup<T>(string texture, params string[] texts) where T : TextDialog
        {
            // A stale loader from an earlier engine would hold a destroyed object.
            VELBEVEX.AssetBundle.AssetLoader.Release();
            // The game object is named after the popup type and starts inactive; Run waits for it
            // to become active as its sign that the popup opened.
            var go = Stage.Go(typeof(T).Name);
            go.SetActive(false);
            var popup = go.AddComponent<T>();
            Stage.Set(popup, "submitButton", Stage.Button("Submit", go.transform));
            // The title image carries a TextureLoader whose path field is set to the texture
            // argument.
            Stage.Set(Stage.Add<Image>("Title", go.transform).gameObject.AddComponent<TextureLoader>(), "path", texture);
            foreach (var field in texts)
            {
                // Each name is both the popup's field and the child's name, which is how Text
                // finds it later.
                Stage.Set(popup, field, Stage.Text(field, go.transform));
            }
            return popup;
        }

        public static EventPointPopup EventPoint()
        {
            return Popup<EventPointPopup>("texture/event/wp_title", "title", "wp", "margin", "marginBonus", "specialBonus", "totalWp", "nextWp");
        }

        public static EventRewardPopup EventReward()
        {
            var popup = Popup<EventRewardPopup>("texture/event/reward_title", "title", "wp");
            // Run prints only WpRewardItemView objects that are active in the hierarchy.
            var scroll = Stage.Add<InfiniteScrollView>("Scroll", popup.transform);
            var item = Stage.Add<WpRewardItemView>("Item", scroll.transform);
            Stage.Set(item, "itemName", Stage.Text("Name", item.transform));
            Stage.Set(item, "num", Stage.Text("Num", item.transform));
            Stage.Set(scroll, "itemTemplate", item.gameObject);
            Stage.Set(popup, "scroll", scroll);
            return popup;
        }

        public static ExpAndPrizePopup ExpAndPrize()
        {
            // The texture is the same one the event point popup uses.
            var popup = Popup<ExpAndPrizePopup>("texture/event/wp_title", "gotMoney", "hasMoney", "beforeAp", "afterAp");
            Stage.Set(popup, "userExpGauge", Gauge<UserExpGauge>(popup.transform));
            // Both gauges are added, but Run calls Single on the active gauges, which throws
            // unless exactly one of them is active after Show.
            Stage.Set(popup, "onlineGauge", Gauge<RankPtMarkerGauge>(popup.transform));
            return popup;
        }

        private static T Gauge<T>(Transform parent) where T : RangesBasedLevelGaugeBase
        {
            var gauge = Stage.Add<T>(typeof(T).Name, parent);
            Stage.Set(gauge, "valueText", Stage.Text("Value", gauge.transform));
            Stage.Set(gauge, "levelText", Stage.Text("Level", gauge.transform));
            return gauge;
        }

        public static string Text(Component popup, string name)
        {
            // includeInactive is true, so texts under inactive objects are found. First throws
            // when no child has the name, and with duplicate names the first in hierarchy order
            // wins.
            return popup.GetComponentsInChildren<Text>(true).First(t => t.name == name).text;
        }

        /// <summary>
        /// The named texts as the screen shows them.
        /// </summary>
        public static string Texts(Component popup, params string[] names)
        {
            // When wp reads 120, Texts(popup, "wp") gives: wp "120"; several names are joined with
            // commas.
            return string.Join(", ", names.Select(n => n + " \"" + Text(popup, n) + "\"").ToArray());
        }

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "result-popups.json");
            foreach (var p in input["eventPoint"])
            {
                Stage.Reset();
                Stage.Print("== EventPointPopup: " + (string)p["case"]);
                var popup = EventPoint();
                var closed = 0;
                // closed counts the emissions of the observable returned by Show.
                popup.Show((int)p["userOrder"], (string)p["title"], (string)p["eventName"], (int)p["wp"], (int)p["totalWp"], (int)p["margin"], (int)p["marginBonus"], (float)p["specialBonus"], (int)p["nextWp"])
                    .Subscribe(_ => closed++);
                // The popup counts as opened once its game object is active, and 60 is the limit
                // passed to RunUntil.
                Host.RunUntil(() => popup.gameObject.activeSelf, 60);
                Stage.Print("opened at " + Time.time.ToString("0.00") + " s: " + Texts(popup, "title", "wp", "margin", "marginBonus", "specialBonus", "totalWp", "nextWp"));
                // The three paced runs sum to 0.9, 1.5 and 2.2 s after the opening print, which is
                // what the labels show.
                Host.Run(0.9f, paced: true);
                Stage.Print("at 0.9 s: " + Texts(popup, "totalWp", "nextWp"));
                Host.Run(0.6f, paced: true);
                Stage.Print("at 1.5 s: " + Texts(popup, "totalWp", "nextWp"));
                Host.Run(0.7f, paced: true);
                Stage.Print("at 2.2 s: " + Texts(popup, "totalWp", "nextWp"));
                // Submit is pressed twice in a row, so closed shows how many close events a double
                // press gives.
                popup.SubmitButton.OnSubmit();
                popup.SubmitButton.OnSubmit();
                Host.Run(0.5f);
                Stage.Print("submit pressed twice: closed event " + closed + " time(s), popup " + HomeJob.Shown(popup.gameObject));
            }

            Stage.Reset();
            var r = input["eventReward"];
            Stage.Print("== EventRewardPopup");
            var rewardPopup = EventReward();
            var rewardClosed = 0;
            rewardPopup.Show(r.ToObject<EventReward_>()).Subscribe(_ => rewardClosed++);
            // The reward popup counts as open only when it is active and no longer playing.
            Host.RunUntil(() => !rewardPopup.IsPlaying && rewardPopup.IsActive, 60);
            Stage.Print("open: " + Texts(rewardPopup, "title", "wp"));
            foreach (var item in rewardPopup.GetComponentsInChildren<WpRewardItemView>().Where(i => i.gameObject.activeInHierarchy))
            {
                Stage.Print("  " + Texts(item, "Name", "Num"));
            }
            rewardPopup.SubmitButton.OnSubmit();
            Host.Run(0.5f);
            Stage.Print("submit: closed event " + rewardClosed + " time(s), popup " + HomeJob.Shown(rewardPopup.gameObject));

            foreach (var e in input["expAndPrize"])
            {
                Stage.Reset();
                Stage.Print("== ExpAndPrizePopup: " + (string)e["case"]);
                var popup = ExpAndPrize();
                // totalMoney is read as a long and levels as an int array, matching the parameter
                // types of Show.
                popup.Show((long)e["totalMoney"], (int)e["gotPrize"], e["levels"].ToObject<int[]>(), (int)e["firstLevel"], (int)e["nowParam"], (int)e["targetParam"], (bool)e["online"]);
                popup.SetLevelUpAP((int)e["beforeAP"], (int)e["afterAP"]);
                Host.RunUntil(() => !popup.IsPlaying && popup.IsActive, 60);
                var gauge = popup.GetComponentsInChildren<RangesBasedLevelGaugeBase>().Single();
                Stage.Print("open: " + Texts(popup, "gotMoney", "hasMoney", "beforeAp", "afterAp") + "; " + gauge.name + " level " + gauge.Level.Value + " value " + Text(gauge, "Value")
                    + ", ranges " + string.Join(" ", gauge.LevelRanges.Select(x => x.Min + "-" + x.Max).ToArray()) + "; submit " + (popup.SubmitButton.interactable ? "on" : "off"));
                Host.Run(1.1f);
                Stage.Print("at 1.1 s: " + Texts(popup, "gotMoney", "hasMoney") + "; level " + gauge.Level.Value + " value " + Text(gauge, "Value"));
                // Submit becoming interactable marks the end of the sequence, with 300 as the
                // limit passed to RunUntil.
                Host.RunUntil(() => popup.SubmitButton.interactable, 300);
                Stage.Print("submit on at " + Time.time.ToString("0.00") + " s: " + Texts(popup, "gotMoney", "hasMoney") + "; level " + gauge.Level.Value + " value " + Text(gauge, "Value"));
            }
        }
    }
}
