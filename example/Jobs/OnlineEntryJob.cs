/*
 * Builds the online race screen by hand and plays each case of online-entry.json through it, using
 * the server from TackJob. A case sets the user's AP and online horses, chooses races, presses a
 * horse and submits, then follows the before-race view to the paddock. Build wires every part into
 * private fields and registers itself for the "OnlineRace" scene, so each load of that scene makes
 * a new Screen and replaces Current. Press submits a button and steps 15 frames. The printing
 * helpers read texts back by child name, so they depend on the names Build gives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Drabelor.UserData;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J12: choosing an online horse, entering it in an official race (OnlineHorseSelectPresenter),
    /// and waiting in the before-race view (OnlineRaceEntryView) until the paddock opens.
    /// </summary>
    public static class OnlineEntryJob
    {
        public const string Name = "online-entry";
        public const string About = "J12: online horse select, official race entry and the wait for the paddock, with the server stand-in";

        /// <summary>
        /// The parts of the screen that the player looks at and presses.
        /// </summary>
        public sealed class Screen
        {
            public OnlineHorseSelectPresenter Presenter;
            public OnlineRaceSelectPresenter RaceSelect;
            /// <summary>
            /// HorseSelect's content: it holds the template and the horse views the list shows.
            /// </summary>
            public Transform List;
            public CancelableDialog Dialog;
            public OnlineHorseParametersView DialogHorse;
            public OnlineRaceEntryView BeforeRace;
            public Button Back;
            public Text EntryState;
            public Text RaceName;
            public Text Header;
        }

        /// <summary>
        /// The screen built last, by the job or by loading the "OnlineRace" scene.
        /// </summary>
        public static Screen Current { get; private set; }

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "online-entry.json");
            // Each case gets its own stage, server, screen and AP.
            foreach (var c in input["cases"])
            {
                Stage.Print("== AP " + c["actionPoint"]);
                Stage.Reset();
                // A new server per case, disposed when the case ends, including by the early
                // continue.
                using (var server = TackJob.Server())
                {
                    // Race times count from now and are set before the screen is built, so later
                    // prints show the seconds left.
                    var races = Races(input);
                    Setup(input, (int)c["actionPoint"]);
                    var screen = Build();
                    Host.Step(2);
                    // The list is printed after two frames, along with whether the template object
                    // is active.
                    Stage.Print("list: " + string.Join(" | ", Horses(screen)) + "; template shown " + screen.List.Find("Template").gameObject.activeSelf);
                    foreach (var t in c["tries"])
                    {
                        // Each try is [race name, horse number]; the name must be a key of races.
                        var race = races[(string)t[0]];
                        screen.RaceSelect.Select(race);
                        Stage.Print("choose " + race.RaceParam.Name + " (" + race.RaceParam.RaceMode + ", closes in " + Seconds(race.EntryCloseTime) + "): " + string.Join(" | ", Horses(screen)));
                        Stage.Print("press horse " + t[1] + " and submit:");
                        Enter(screen, (int)t[1]);
                        // Waits, at most 300 frames, for a popup, the before-race view or a second
                        // loaded scene, then steps 15 more frames before printing.
                        Host.RunUntil(() => TackJob.PopupText() != null || screen.BeforeRace.gameObject.activeSelf || SceneManager.sceneCount > 1, 300, true);
                        Host.Step(15);
                        TackJob.PrintRequests(server);
                        if (TackJob.PopupText() != null)
                        {
                            Stage.Print("  popup: " + TackJob.PopupText());
                            // Dismisses the popup so the next try starts again from the list.
                            TackJob.PopupButton("OK");
                        }
                    }
                    // No entry got through: press back and go on to the next case.
                    if (!screen.BeforeRace.gameObject.activeSelf)
                    {
                        Stage.Print("back:");
                        Press(screen.Back);
                        continue;
                    }
                    Stage.Print("entered: tickets " + string.Join(", ", GameController.Instance.OnlineHorses.Select(h => h.Value.HorseParam.Name + " " + h.Value.RemainderRaceCount))
                        + "; header " + screen.Header.text + "; " + screen.EntryState.text);
                    Stage.Print("before the race: " + BeforeRace(screen));
                    Stage.Print("press the button now:");
                    // Pressed while the view is open, before waiting for the button to become
                    // interactable; the requests this causes are printed next.
                    Press(screen.BeforeRace.transform.Find("Submit").GetComponent<Button>());
                    TackJob.PrintRequests(server);
                    // Waits, at most 600 paced frames, until the before-race submit button becomes
                    // interactable.
                    Host.RunUntil(() => screen.BeforeRace.transform.Find("Submit").GetComponent<Button>().interactable, 600, true);
                    Stage.Print("the paddock opens: " + BeforeRace(screen));
                    Stage.Print("back:");
                    Press(screen.Back);
                    // Current changes only when Build runs again, which loading the OnlineRace
                    // scene does. The wait ends on that, 1.5 more seconds run, and then the new
                    // screen is used.
                    Host.RunUntil(() => Current != screen, 120, true);
                    Host.Run(1.5f, true);
                    screen = Current;
                    Stage.Print("the screen again: " + BeforeRace(screen));
                    Stage.Print("to the paddock:");
                    Press(screen.BeforeRace.transform.Find("Submit").GetComponent<Button>());
                    // Ends once the active scene is no longer OnlineRace, after at most 300
                    // frames.
                    Host.RunUntil(() => SceneManager.GetActiveScene().name != "OnlineRace", 300, true);
                    TackJob.PrintRequests(server);
                }
            }
        }

        /// <summary>
        /// The races of the input, their times in seconds from now.
        /// </summary>
        public static Dictionary<string, OnlineRaceParam> Races(JObject input)
        {
            // One now for every race, so their times keep the spacing the input gives; e.g.
            // entryClose 30 and paddock 60 put the paddock 30 s after the close.
            var now = DateTime.Now;
            // Keyed by race name; two races with the same name make ToDictionary throw.
            return input["races"].ToDictionary(r => (string)r["name"], r => new OnlineRaceParam
            {
                RaceParam = new Turf.RaceParam
                {
                    RaceId = (int)r["id"],
                    Name = (string)r["name"],
                    Course = (Turf.Course)Enum.Parse(typeof(Turf.Course), (string)r["course"]),
                    Weather = (Turf.Weather)Enum.Parse(typeof(Turf.Weather), (string)r["weather"]),
                    AgeCondition = (Turf.AgeCondition)Enum.Parse(typeof(Turf.AgeCondition), (string)r["age"]),
                    GenderCondition = Turf.GenderCondition.None,
                },
                EntryCloseTime = now.AddSeconds((double)r["entryClose"]),
                EntryPaddockTime = now.AddSeconds((double)r["paddock"]),
                StartTime = now.AddSeconds((double)r["start"]),
                EndTime = now.AddSeconds((double)r["end"]),
            });
        }

        /// <summary>
        /// The user's online horses and AP.
        /// </summary>
        public static void Setup(JObject input, int actionPoint)
        {
            var game = GameController.Instance;
            var user = (User)game.User;
            user.ActionPoint = actionPoint;
            // The AP maximum is 30 whatever AP the case sets.
            user.ActionPointMax = 30;
            foreach (var h in input["horses"])
            {
                ((OnlineHorses)game.OnlineHorses).Add((int)h["id"], OnlineHorse(h));
            }
        }

        public static OnlineHorse OnlineHorse(JToken h)
        {
            return new OnlineHorse
            {
                OnlineHorseId = (int)h["id"],
                RemainderRaceCount = (int)h["tickets"],
                HorseParam = new Turf.RaceHorseParam
                {
                    Name = (string)h["name"],
                    Age = (int)h["age"],
                    Gender = (Turf.Gender)Enum.Parse(typeof(Turf.Gender), (string)h["gender"]),
                    DistanceMin = 1600,
                    DistanceMax = 2400,
                    Weight = 480,
                },
            };
        }

        /// <summary>
        /// The scene's screen: the race, the list of horses with its template, the entry dialog, the
        /// before-race view, back, the header and the shared popup. The presenter sits on an object of
        /// its own beside them. Loading the "OnlineRace" scene builds it again.
        /// </summary>
        public static Screen Build()
        {
            // Registered on every Build, so each load of the scene builds a fresh screen and sets
            // Current.
            Host.RegisterScene("OnlineRace", () => Build());
            var screen = new Screen();
            PopupJob.Build();
            var header = Stage.Add<HeaderController>("Header");
            Stage.Set(header, "actionPoint", screen.Header = Stage.Text("AP", header.transform));
            var root = Stage.Go("OnlineRace");
            // root stays inactive while it is wired, so the components on it don't run their Awake
            // and OnEnable until every field is set at the end.
            root.SetActive(false);
            var race = Race("Race", root.transform);
            screen.RaceName = race.transform.Find("raceName").GetComponent<Text>();
            screen.RaceSelect = Stage.Add<OnlineRaceSelectPresenter>("RaceSelect", root.transform);
            var select = Stage.Add<ScrollRect>("HorseSelect", root.transform);
            // The same object is the list and the ScrollRect's content, cast to RectTransform.
            screen.List = select.content = (RectTransform)Stage.Go("Content", select.transform).transform;
            // The template is the list's first child and is handed to the presenter below as
            // horseViewTemplate.
            var template = HorseView("Template", screen.List);

            screen.Dialog = Stage.Add<CancelableDialog>("EntryDialog", root.transform);
            screen.Dialog.gameObject.SetActive(false);
            screen.DialogHorse = HorseView("Horse", screen.Dialog.transform);
            Stage.Set(screen.Dialog, "submitButton", Stage.Button("Submit", screen.Dialog.transform));
            Stage.Set(screen.Dialog, "cancelButton", Stage.Button("Cancel", screen.Dialog.transform));
            var detailButton = Stage.Button("Detail", screen.Dialog.transform);
            var detail = Stage.Add<OnlineHorseDetailPresenter>("HorseDetail", root.transform);
            detail.gameObject.SetActive(false);
            Stage.Set(detail, "view", HorseView("Horse", detail.transform));
            Stage.Set(detail, "closeButton", Stage.Button("Close", detail.transform));

            screen.BeforeRace = Stage.Add<OnlineRaceEntryView>("BeforeRace", root.transform);
            screen.BeforeRace.gameObject.SetActive(false);
            // Each name is both the Text child's name and the private field it fills, which lets
            // BeforeRace read the texts back by name.
            foreach (var text in new[] { "charaComment", "buttonTextEnable", "buttonTextDisable", "title", "timeTitle", "text" })
            {
                Stage.Set(screen.BeforeRace, text, Stage.Text(text, screen.BeforeRace.transform));
            }
            Stage.Set(screen.BeforeRace, "submitButton", Stage.Button("Submit", screen.BeforeRace.transform));
            var countDown = Stage.Add<CountDownText>("CountDown", screen.BeforeRace.transform);
            // The Text is on the CountDown object itself, where BeforeRace reads it.
            Stage.Set(countDown, "text", countDown.gameObject.AddComponent<Text>());
            Stage.Set(screen.BeforeRace, "countDown", countDown);
            Stage.Set(screen.BeforeRace, "closeObjectOnOpen", select.gameObject);

            screen.Back = Stage.Button("Back", root.transform);
            screen.EntryState = Stage.Text("EntryState", root.transform);
            var presenter = screen.Presenter = Stage.Add<OnlineHorseSelectPresenter>("Presenter", root.transform);
            Stage.Set(presenter, "onlineRace", race);
            Stage.Set(presenter, "horseViewTemplate", template);
            Stage.Set(presenter, "entryDialog", screen.Dialog);
            Stage.Set(presenter, "horseViewInDialog", screen.DialogHorse);
            Stage.Set(presenter, "horseSelect", select);
            Stage.Set(presenter, "observable", screen.RaceSelect);
            Stage.Set(presenter, "beforeStartView", screen.BeforeRace);
            Stage.Set(presenter, "backButton", screen.Back);
            Stage.Set(presenter, "entryState", screen.EntryState);
            // A bare Animator with no controller assigned fills pageSwitcher.
            Stage.Set(presenter, "pageSwitcher", root.AddComponent<Animator>());
            Stage.Set(presenter, "detail", detail);
            Stage.Set(presenter, "detailButton", detailButton);
            root.SetActive(true);
            // Sets Current as it returns, so a Build run by a scene load replaces the screen Run
            // holds.
            return Current = screen;
        }

        public static OnlineRaceItem Race(string name, Transform parent)
        {
            var race = Stage.Add<OnlineRaceItem>(name, parent);
            Stage.Set(race, "raceName", Stage.Text("raceName", race.transform));
            Stage.Set(race, "startTime", Stage.Text("startTime", race.transform));
            return race;
        }

        /// <summary>
        /// An online horse's view: gauges, texts, its button and the may-not-enter mark.
        /// </summary>
        public static OnlineHorseParametersView HorseView(string name, Transform parent)
        {
            var view = Stage.Add<OnlineHorseParametersView>(name, parent);
            // Each gauge name is both the child object's name and the view field it fills.
            foreach (var gauge in new[] { "speed", "stamina", "guts", "agility", "temper", "gate" })
            {
                Stage.Set(view, gauge, Stage.Add<HorseParameterLevelGauge>(gauge, view.transform));
            }
            var distance = Stage.Add<DistAdjustGauge>("distAdjust", view.transform);
            Stage.Set(distance, "rangeText", distance.gameObject.AddComponent<Text>());
            Stage.Set(view, "distAdjust", distance);
            foreach (var text in new[] { "horseName", "weight", "diffWeight", "condition", "conditionArrow", "number", "remainderEntryCount" })
            {
                Stage.Set(view, text, Stage.Text(text, view.transform));
            }
            Stage.Set(view, "button", Stage.Button("Button", view.transform));
            var cannotEnter = Stage.Go("CannotEnter", view.transform);
            // CannotEnter starts hidden; Show adds "may not enter" only once the view has turned
            // it on.
            cannotEnter.SetActive(false);
            Stage.Set(view, "cannotEnter", cannotEnter);
            return view;
        }

        /// <summary>
        /// "No. name, tickets n" as the view shows it, marked when the horse may not enter.
        /// </summary>
        public static string Show(OnlineHorseParametersView view)
        {
            Func<string, string> text = name => view.transform.Find(name).GetComponent<Text>().text;
            // text("distAdjust") reads the rangeText Text on the DistAdjustGauge's own object.
            return "No." + text("number") + " " + text("horseName") + " " + text("distAdjust") + ", tickets " + text("remainderEntryCount")
                + (view.transform.Find("CannotEnter").gameObject.activeSelf ? ", may not enter" : string.Empty);
        }

        public static IEnumerable<string> Horses(Screen screen)
        {
            // GetComponentsInChildren skips inactive objects, so a hidden template isn't listed
            // among the horses.
            return screen.List.GetComponentsInChildren<OnlineHorseParametersView>().Select(Show);
        }

        /// <summary>
        /// Presses the horse numbered so in the list, then submit in the dialog it opens.
        /// </summary>
        public static void Enter(Screen screen, int number)
        {
            // number counts from 1 over the active views in hierarchy order; a number past the end
            // makes ElementAt throw.
            var view = screen.List.GetComponentsInChildren<OnlineHorseParametersView>().ElementAt(number - 1);
            Press(view.transform.Find("Button").GetComponent<Button>());
            Stage.Print("  dialog: " + Show(screen.DialogHorse));
            // The dialog's horse is printed before submit, as the press on the horse left it.
            Press(screen.Dialog.transform.Find("Submit").GetComponent<Button>());
        }

        public static void Press(Button button)
        {
            button.OnSubmit();
            // Fifteen frames pass so the presenters can react before the caller reads the screen.
            Host.Step(15);
        }

        public static string BeforeRace(Screen screen)
        {
            var view = screen.BeforeRace.transform;
            Func<string, string> text = name => view.Find(name).GetComponent<Text>().text;
            // The countdown part is added only while the CountDown object is active.
            var countDown = view.Find("CountDown").gameObject.activeSelf ? " " + text("timeTitle") + " " + view.Find("CountDown").GetComponent<Text>().text : string.Empty;
            return screen.RaceName.text + ": 「" + text("charaComment") + "」 [" + text("title") + "] " + text("text") + countDown + "; button " + text("buttonTextEnable")
                + (view.Find("Submit").GetComponent<Button>().interactable ? " (enabled)" : " (disabled)");
        }

        private static string Seconds(DateTime time)
        {
            // Rounded seconds from now, negative once the time has passed; e.g. a close 29.6 s
            // away prints "30 s".
            return Math.Round((time - DateTime.Now).TotalSeconds) + " s";
        }
    }
}
