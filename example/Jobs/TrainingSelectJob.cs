/*
 * Plays the training select menu for each case in the JSON input. The menu scene is built by hand,
 * initialized with the case's start values and watched through a subscriber on RunSelect. An
 * optional trainer recommendation and the case's taps are then applied. Every case ends with a
 * fixed Initialize(Turf, Single, Breezing) and a tap on Parallel. After each step Show prints the
 * toggles that are on, the three selected values, the two masks and the trainer's talk. Toggles
 * are named after enum values, so tap names and the input strings must be exact enum names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drabelor.UI;
using Newtonsoft.Json.Linq;
using Turf.Training;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J7: the training menu, three toggle groups (course, run, strength) and the trainer's talk.
    /// </summary>
    public static class TrainingSelectJob
    {
        public const string Name = "training-select";
        public const string About = "J7: the training menu (TrainingSelectView): toggles, masks, the trainer's talk";

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "training-select.json");
            foreach (var scenario in input["cases"])
            {
                Stage.Print("== " + (string)scenario["name"]);
                Stage.Reset();
                var view = Build();
                var start = scenario["start"];
                // start holds three enum names, in the order course, run, strength.
                view.Initialize(Parse<Course>(start[0]), Parse<Turf.Training.Run>(start[1]), Parse<Strength>(start[2]));
                // Prints every RunSelect value it receives, and any completion, until the
                // subscription is disposed at the end of the case.
                var subscriber = view.RunSelect.Subscribe(run => Stage.Print("  subscriber: RunSelect = " + run), () => Stage.Print("  subscriber: RunSelect completed"));
                Show(view, "Initialize(" + string.Join(", ", start.Select(s => (string)s).ToArray()) + ")");
                // The recommendation is optional; cases without it go straight to their taps.
                if (scenario["recommend"] != null)
                {
                    var recommend = scenario["recommend"];
                    view.SetTrainerSelect(Parse<Course>(recommend[0]), Parse<Turf.Training.Run>(recommend[1]), Parse<Strength>(recommend[2]));
                    // Lets a frame pass before the state is printed.
                    Host.Step();
                    Show(view, "SetTrainerSelect(" + string.Join(", ", recommend.Select(s => (string)s).ToArray()) + ")");
                }
                foreach (string name in scenario["taps"])
                {
                    Tap(view, name);
                    Show(view, "tap " + name);
                }
                // The same second Initialize ends every case, showing how the view resets after
                // the taps and what one more tap then does.
                view.Initialize(Course.Turf, Turf.Training.Run.Single, Strength.Breezing);
                Tap(view, "Parallel");
                Show(view, "Initialize(Turf, Single, Breezing) again, tap Parallel");
                // Disposed at the end of each case, so a menu from an earlier case never prints
                // subscriber lines during a later case.
                subscriber.Dispose();
            }
        }

        /// <summary>
        /// The menu as its scene holds it: the talk, three toggle groups of one toggle per value
        /// (in enum order), the masks over the run and strength groups, and the training button.
        /// </summary>
        public static TrainingSelectView Build()
        {
            var root = Stage.Go("TrainingSelect");
            var view = root.AddComponent<TrainingSelectView>();
            Stage.Set(view, "charaTalk", Stage.Text("CharaTalk", root.transform));
            Group<Course>(view, "course", root.transform);
            Group<Turf.Training.Run>(view, "run", root.transform);
            Group<Strength>(view, "strength", root.transform);
            foreach (var mask in new[] { "runMask", "strengthMask" })
            {
                var go = Stage.Go(mask, root.transform);
                // Both masks start inactive; Masked reports their activeSelf.
                go.SetActive(false);
                Stage.Set(view, mask, go);
            }
            Stage.Set(view, "trainingButton", Stage.Button("TrainingButton", root.transform));
            return view;
        }

        /// <summary>
        /// Creates the group field+"Select" and the list field+"Items" on the view, for example
        /// courseSelect and courseItems. There is one toggle per enum name except "None", in
        /// Enum.GetNames order, which follows the constants' values.
        /// </summary>
        private static void Group<T>(TrainingSelectView view, string field, Transform parent)
        {
            var group = Stage.Add<ToggleGroup>(field + "Select", parent);
            var items = Enum.GetNames(typeof(T)).Where(n => n != "None").Select(n =>
            {
                var toggle = Stage.Add<Toggle>(n, group.transform);
                // Joining the group makes the toggles exclusive, so turning one on turns the
                // others in its group off.
                toggle.group = group;
                return toggle;
            }).ToList();
            Stage.Set(view, field + "Select", group);
            Stage.Set(view, field + "Items", items);
        }

        public static T Parse<T>(JToken value)
        {
            // Enum.Parse is case-sensitive and throws ArgumentException for a name the enum
            // doesn't have.
            return (T)Enum.Parse(typeof(T), (string)value);
        }

        /// <summary>
        /// Taps the toggle of that name, as a player would, and lets a frame pass.
        /// </summary>
        public static void Tap(TrainingSelectView view, string name)
        {
            // Searches all three groups, so a name used in two enums always finds the first match
            // in the hierarchy. First throws InvalidOperationException when no toggle has the
            // name. Toggle.OnSubmit flips the toggle as a submit would.
            view.GetComponentsInChildren<Toggle>().First(t => t.name == name).OnSubmit();
            Host.Step();
        }

        public static string Talk(TrainingSelectView view)
        {
            return view.transform.Find("CharaTalk").GetComponent<Text>().text;
        }

        public static bool Masked(TrainingSelectView view, string mask)
        {
            return view.transform.Find(mask).gameObject.activeSelf;
        }

        private static void Show(TrainingSelectView view, string what)
        {
            // Lists the on toggles by name, in hierarchy order.
            var on = string.Join(" ", view.GetComponentsInChildren<Toggle>().Where(t => t.isOn).Select(t => t.name).ToArray());
            Stage.Print(what + ":");
            Stage.Print("  on: " + on + " | selected " + view.CourseSelect.Value + " " + view.RunSelect.Value + " " + view.StrengthSelect.Value
                + " | masks: run " + (Masked(view, "runMask") ? "on" : "off") + ", strength " + (Masked(view, "strengthMask") ? "on" : "off"));
            Stage.Print("  talk: " + Talk(view));
        }
    }
}
