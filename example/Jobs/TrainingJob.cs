using System;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Drabelor.UserData;
using Newtonsoft.Json.Linq;
using Turf;
using Turf.Training;
using Course = Turf.Training.Course;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J8: the training run (TrainingPresenter): the horses, the gate, the jockey, the running
    /// sounds, and the fade to the result after 10 s or on Fire1.
    /// </summary>
    public static class TrainingJob
    {
        public const string Name = "training";
        public const string About = "J8: the training run (TrainingPresenter): horses, gate, jockey, sounds, fade to the result";

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "training.json");
            foreach (var scenario in input["cases"])
            {
                Stage.Print("== " + (string)scenario["name"]);
                Reset();
                var presenter = Start(input["horse"], scenario);
                var presses = scenario["fire1"].Select(t => (float)t).ToList();
                var shown = new string[0];
                Host.RunUntil(() =>
                {
                    if (presses.Count > 0 && Time.time >= presses[0] - Host.FrameTime / 2)
                    {
                        Stage.Print("  " + Time.time.ToString("0.00") + "s Fire1");
                        Host.Press("Fire1");
                        presses.RemoveAt(0);
                    }
                    // Nothing to show before the first frame, nor once the result scene is in.
                    if (presenter != null && Time.time > 0)
                    {
                        shown = PrintChanged(shown, Show(presenter));
                    }
                    return Time.time > 12f;
                });
            }
        }

        /// <summary>
        /// The game's state for one case (the horse, the course, the run, the comment, the club)
        /// and the training scene over it.
        /// </summary>
        public static TrainingPresenter Start(JToken horse, JToken scenario)
        {
            Game(horse);
            var training = GameController.Instance.ForTraining;
            training.Course = TrainingSelectJob.Parse<Course>(scenario["course"]);
            training.Run = TrainingSelectJob.Parse<Turf.Training.Run>(scenario["run"]);
            training.TrainersComment = (string)scenario["comment"];
            var club = (Club)GameController.Instance.Club;
            club.Id = (int)scenario["club"]["id"];
            club.ClubName = (string)scenario["club"]["name"];
            return Build();
        }

        /// <summary>
        /// Stage.Reset, with the game time before each sound, animation and scene load: resetting
        /// the host again drops Stage's untimed trace printer and keeps its log printer.
        /// </summary>
        public static void Reset()
        {
            Stage.Reset();
            Host.Reset();
            Host.Traced += text => Stage.Print("  " + Time.time.ToString("0.00") + "s [" + text + "]");
        }

        /// <summary>
        /// The game's state: the current horse (fields as RaceHorseParam names them) and how far
        /// its distance gauge reaches.
        /// </summary>
        public static Horse Game(JToken horse)
        {
            new GameObject("GameController").AddComponent<GameController>();
            var current = new Horse { HorseParam = horse.ToObject<RaceHorseParam>(), DistanceMaxTop = (int)horse["DistanceMaxTop"] };
            ((RaceHorses)GameController.Instance.RaceHorses).Add(current);
            return current;
        }

        /// <summary>
        /// The training scene: the horses' parent with a horse template, the start gate, the horse
        /// position with its animation, the camera, the jockey pop-up, the club effect and the
        /// trainer's comment. The result scene it fades to is empty.
        /// </summary>
        public static TrainingPresenter Build()
        {
            var root = Stage.Go("Training");
            var presenter = root.AddComponent<TrainingPresenter>();
            var horses = Stage.Add<HorseObject>("Horses", root.transform);
            var template = Stage.Go("Horse", horses.transform);
            template.SetActive(false);
            Stage.Set(horses, "horseTemplate", template);
            Stage.Set(presenter, "horseObjects", horses);
            var gate = Stage.Go("StartGate", root.transform);
            gate.SetActive(false);
            Stage.Set(presenter, "startGate", gate);
            var horsePos = Stage.Add<Animation>("HorsePos", root.transform);
            horsePos.transform.position = new Vector3(0, 0, -20);
            Stage.Set(presenter, "horsePosAnim", horsePos);
            Stage.Set(presenter, "horsePos", horsePos.gameObject);
            Stage.Set(presenter, "cameraAnimator", Stage.Add<Animator>("Camera", root.transform));
            Stage.Set(presenter, "jockeyPopObj", Stage.Go("JockeyPop", root.transform).transform);
            var clubEffect = Stage.Add<TrainingClubEffectView>("ClubEffect", root.transform);
            Stage.Set(clubEffect, "clubName", Stage.Text("ClubName", clubEffect.transform));
            Stage.Set(presenter, "clubEffectView", clubEffect);
            Stage.Set(presenter, "trainersComment", Stage.Text("TrainersComment", root.transform));
            Host.RegisterScene("TrainingResult", () => { });
            return presenter;
        }

        /// <summary>
        /// Prints, after the game time, the parts of the screen that differ from those shown before.
        /// </summary>
        public static string[] PrintChanged(string[] shown, string[] now)
        {
            var changed = now.Where((part, i) => i >= shown.Length || shown[i] != part).ToArray();
            if (changed.Length > 0)
            {
                Stage.Print("  " + Time.time.ToString("0.00") + "s " + string.Join(", ", changed));
            }
            return now;
        }

        /// <summary>
        /// What the screen shows, one part each.
        /// </summary>
        public static string[] Show(TrainingPresenter presenter)
        {
            var root = presenter.transform;
            var horses = root.Find("Horses").GetComponentsInChildren<Transform>().Where(t => t.parent == root.Find("Horses")).Select(t => t.gameObject.name).ToArray();
            var gate = root.Find("StartGate");
            var club = root.Find("ClubEffect");
            var group = presenter.GetComponent<CanvasGroup>();
            return new[]
            {
                "comment \"" + root.Find("TrainersComment").GetComponent<Text>().text + "\"",
                "camera speed " + root.Find("Camera").GetComponent<Animator>().speed,
                "horses [" + string.Join(", ", horses) + "]",
                "gate " + (gate.gameObject.activeSelf ? "at " + gate.position : "off"),
                "club effect " + (club.gameObject.activeSelf ? "\"" + club.Find("ClubName").GetComponent<Text>().text + "\"" : "off"),
                "jockey scale " + root.Find("JockeyPop").localScale.x,
                "input " + (group == null || group.interactable ? "on" : "off"),
                ScreenFader.IsFading ? "fading" : "fade done",
            };
        }
    }
}
