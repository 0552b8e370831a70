/*
 * Replays the pre-race strategy screen for each case of a JSON input. SetRace fills RaceManager's
 * static race, horse, jockey and rating data and sets the tutorial phase. Build assembles an
 * inactive presenter whose views are wired by field name. Run shows the screen, opens the
 * running-style box, presses the listed toggles or buttons, and prints the comment, the toggles
 * that are on and every horse's style after each press. Because SetRace writes shared statics,
 * each case runs it after Stage.Reset and before Build. Comment, Toggles, Card and Show find
 * children by the names Build gives them.
 */
using System;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Newtonsoft.Json.Linq;
using Turf;
using Turf.EnumExtensions;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J11: before a race, the race card and the user horse's running style (StrategySelectPresenter
    /// with its RunningStyleBoxView).
    /// </summary>
    public static class StrategyJob
    {
        public const string Name = "strategy";
        public const string About = "J11: race card and running style pick (StrategySelectPresenter, RunningStyleBoxView)";

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "strategy.json");
            foreach (var item in input["cases"])
            {
                // user_horse is either an index into the input's horses or null, meaning no user
                // horse.
                Stage.Print("== user horse: " + (item["user_horse"].Type == JTokenType.Null ? "none" : (string)input["horses"][(int)item["user_horse"]]["Name"]) + ", tutorial " + ((bool)item["tutorial"] ? "running" : "ended"));
                Stage.Reset();
                // The race data goes into RaceManager before Build, so the presenter reads this
                // case's data when it wakes.
                SetRace(input, (int?)item["user_horse"], (bool)item["tutorial"]);
                var presenter = Build();
                presenter.gameObject.SetActive(true);
                // Half a second of frames passes after activation before the first printout.
                Host.Run(0.5f);
                Show(presenter);
                var box = presenter.GetComponentInChildren<RunningStyleBoxView>(true);
                Stage.Print("open the box:");
                // Box opened after the presenter is shown, with its own half second before the
                // comment is read.
                box.gameObject.SetActive(true);
                Host.Run(0.5f);
                Stage.Print("  " + Comment(box));
                foreach (string pick in item["picks"])
                {
                    Stage.Print("press " + pick + ":");
                    Press(box, pick);
                    Host.Step();
                    // Every horse's RunningStyle in RaceManager.HorseParams is printed after each
                    // press, showing whether the pick has reached the race data yet.
                    Stage.Print("  " + Comment(box) + " | toggles " + Toggles(box) + " | horses " + string.Join(" ", RaceManager.HorseParams.Select(h => h.RunningStyle.ToStr())));
                }
                box.gameObject.SetActive(false);
                // The card is hidden first, so the next printout shows whether ViewRaceCard turns
                // it back on.
                presenter.transform.Find("RaceCard").gameObject.SetActive(false);
                Stage.Print("ViewRaceCard:");
                presenter.ViewRaceCard();
                Show(presenter);
            }
        }

        /// <summary>
        /// RaceManager's race from the input, with the given horse (by index) as the user's, and the
        /// tutorial running or ended.
        /// </summary>
        public static void SetRace(JObject input, int? userHorse, bool tutorial)
        {
            var horses = (JArray)input["horses"];
            RaceManager.RaceParam = input["race"].ToObject<RaceParam>();
            RaceManager.HorseParams = horses.Select(h => h.ToObject<RaceHorseParam>()).ToArray();
            RaceManager.JockeyParams = horses.Select(h => h["jockey"].ToObject<JockeyParam>()).ToArray();
            // Each horse's ratings become an array, with each int cast to Rating.
            RaceManager.Ratings = horses.Select(h => h["ratings"].Select(r => (Rating)(int)r).ToArray()).ToArray();
            if (userHorse != null)
            {
                // The chosen index is marked UserHorse. An index outside the horse array throws.
                RaceManager.HorseParams[userHorse.Value].UserHorse = true;
            }
            ((TutorialManagerState)TutorialManager.Instance).Phase = tutorial ? TutorialPhase.Race : TutorialPhase.None;
        }

        /// <summary>
        /// The scene, inactive until the caller shows it: the presenter (a popup) holding the race
        /// card (hidden), the jockey and race views, and the running-style box (closed) whose first
        /// child is its popup with one toggle and one recommendation marker per style, 大逃げ to 最後方.
        /// </summary>
        public static StrategySelectPresenter Build()
        {
            var root = Stage.Go("StrategySelect");
            root.SetActive(false);
            root.AddComponent<PopupAnimation>();

            var card = Stage.Add<RaceCardView>("RaceCard", root.transform);
            card.gameObject.SetActive(false);
            // The entry is a template under the hidden card; Card later lists only active entries,
            // so this template is left out.
            var entry = Stage.Add<RaceCardEntryView>("Entry", card.transform);
            foreach (var field in new[] { "horseNumber", "horseName", "jockeyName", "runningStyle", "popularityRank" })
            {
                // Each field name also names its Text child, so Card can read all entry texts
                // without knowing their order.
                Stage.Set(entry, field, Stage.Text(field, entry.transform));
            }
            Stage.Set(card, "entryTemplate", entry);

            var jockey = Stage.Add<JockeyInfoView>("JockeyInfo", root.transform);
            Stage.Set(jockey, "jockeyName", Stage.Text("Name", jockey.transform));
            Stage.Set(jockey, "rank", Stage.Text("Rank", jockey.transform));
            var race = Stage.Add<RaceParamView>("RaceInfo", root.transform);
            Stage.Set(race, "raceName", Stage.Text("Name", race.transform));
            Stage.Set(race, "course", Stage.Text("Course", race.transform));

            var boxObject = Stage.Go("RunningStyleBox", root.transform);
            boxObject.SetActive(false);
            var popup = Stage.Add<PopupAnimation>("Popup", boxObject.transform);
            var group = popup.gameObject.AddComponent<ToggleGroup>();
            // The styles are RunningStyle values 1 to 6 in order. ToStr gives each toggle its
            // object name, which lets Press find a toggle from an enum name and lets Toggles print
            // the names.
            var styles = Enumerable.Range(1, 6).Select(i => ((RunningStyle)i).ToStr()).ToArray();
            var toggles = styles.Select(s => Stage.Add<Toggle>(s, popup.transform)).ToList();
            // All toggles share one ToggleGroup, so turning one on turns the others off.
            toggles.ForEach(t => t.group = group);
            // Marker objects are named after their style with the "おすすめ" suffix and start
            // disabled. Toggles lists the enabled ones with the suffix removed.
            var markers = styles.Select(s => Stage.Add<Image>(s + "おすすめ", popup.transform)).ToList();
            markers.ForEach(m => m.enabled = false);
            var box = boxObject.AddComponent<RunningStyleBoxView>();
            Stage.Set(box, "runningStyleToggle", toggles);
            Stage.Set(box, "recommendedRunningStyles", markers);
            Stage.Set(box, "comment", Stage.Text("Comment", popup.transform));

            // The presenter goes on the root, which is also the PopupAnimation's object.
            var presenter = root.AddComponent<StrategySelectPresenter>();
            Stage.Set(presenter, "raceCard", card);
            Stage.Set(presenter, "info", jockey);
            Stage.Set(presenter, "raceInfo", race);
            Stage.Set(presenter, "runningStyleBox", box);
            return presenter;
        }

        /// <summary>
        /// Taps a style's toggle (by RunningStyle name), or the box's submit or cancel button.
        /// </summary>
        public static void Press(RunningStyleBoxView box, string pick)
        {
            if (pick == "submit")
            {
                box.OnSubmit();
            }
            else if (pick == "cancel")
            {
                box.OnCancel();
            }
            else
            {
                // The input gives a RunningStyle member name. Enum.Parse, which throws on an
                // unknown name, turns it into the enum value, and ToStr turns that into the
                // toggle's object name under the popup, which is child 0 of the box.
                box.transform.GetChild(0).Find(((RunningStyle)Enum.Parse(typeof(RunningStyle), pick)).ToStr()).GetComponent<Toggle>().OnSubmit();
            }
        }

        public static string Comment(RunningStyleBoxView box)
        {
            // Reads the popup's Comment text, removes line breaks, and wraps it in 「」 so the whole
            // comment prints on one line.
            return "「" + box.transform.GetChild(0).Find("Comment").GetComponent<Text>().text.Replace("\n", "") + "」";
        }

        /// <summary>
        /// The styles whose toggle is on, and the recommended one.
        /// </summary>
        public static string Toggles(RunningStyleBoxView box)
        {
            var popup = box.transform.GetChild(0);
            // The on toggles come first, then the enabled marker images with their suffix removed,
            // in brackets.
            return string.Join(" ", popup.GetComponentsInChildren<Toggle>(true).Where(t => t.isOn).Select(t => t.name))
                + " (おすすめ " + string.Join(" ", popup.GetComponentsInChildren<Image>(true).Where(i => i.enabled && !(i is Text)).Select(i => i.name.Replace("おすすめ", ""))) + ")";
        }

        public static string Card(StrategySelectPresenter presenter)
        {
            var card = presenter.transform.Find("RaceCard");
            // Only active entries are listed, one per horse, each as its texts joined by spaces;
            // the inactive template is left out.
            return string.Join(" / ", card.GetComponentsInChildren<RaceCardEntryView>(true).Where(e => e.gameObject.activeSelf)
                .Select(e => string.Join(" ", e.GetComponentsInChildren<Text>(true).Select(t => t.text))));
        }

        private static void Show(StrategySelectPresenter presenter)
        {
            var root = presenter.transform;
            // Prints whether the card is shown, followed by its entries.
            Stage.Print("  card" + (root.Find("RaceCard").gameObject.activeSelf ? " (shown)" : " (hidden)") + ": " + Card(presenter));
            Stage.Print("  jockey: " + string.Join(" ", root.Find("JockeyInfo").GetComponentsInChildren<Text>(true).Select(t => t.text))
                + " | race: " + string.Join(" ", root.Find("RaceInfo").GetComponentsInChildren<Text>(true).Select(t => t.text))
                + " | box: " + Toggles(presenter.GetComponentInChildren<RunningStyleBoxView>(true)));
        }
    }
}
