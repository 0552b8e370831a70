/*
 * Plays the training result screen for each case in the JSON input and prints what it shows as it
 * counts up. Each case resets the game, stores the case's horse and training effect, and builds
 * the scene by hand, wiring private fields by name through Stage.Set. Run then advances the host
 * in fixed time steps and prints the parameter texts on each step, through
 * TrainingJob.PrintChanged. Show reads the texts back by child name, so the names Build gives and
 * the names Show looks up must stay the same.
 */
using System.Collections.Generic;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Newtonsoft.Json.Linq;
using Turf;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J9: the training result (TrainingResultPresenter): the values from before training count up
    /// to the new ones, with a cut-in for each raised ability level.
    /// </summary>
    public static class TrainingResultJob
    {
        public const string Name = "training-result";
        public const string About = "J9: the training result (TrainingResultPresenter): values count to their new levels, cut-ins";

        /// <summary>
        /// The order here is shared by the gauges, the view's fields of the same names, the cut-in
        /// sprites and the parts Show prints, so each name must also be a field of
        /// HorseParametersView.
        /// </summary>
        public static readonly string[] Abilities = { "speed", "stamina", "guts", "agility", "temper", "gate" };

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "training-result.json");
            foreach (var scenario in input["cases"])
            {
                Stage.Print("== " + (string)scenario["name"]);
                // Resets before Start so nothing from the previous case's horse, effect or scene
                // is carried into this one.
                TrainingJob.Reset();
                var presenter = Start(scenario);
                // Read only after Start, because Start is what stores this case's horse and
                // training effect on the game.
                var horse = GameController.Instance.RaceHorses.CurrentHorse;
                var effect = GameController.Instance.ForTraining.TrainingEffect;
                // Holds the parts printed at the previous step and starts empty before step 0.
                var shown = new string[0];
                // Fifteen steps: step 0 runs two frame times so the new presenter can start, then
                // 14 steps of 0.25 s each cover 3.5 s of the count-up.
                for (var step = 0; step <= 14; step++)
                {
                    Host.Run(step == 0 ? Host.FrameTime * 2 : 0.25f);
                    // Cut-ins made from the template are named "Cutin(Clone)". Renaming each one
                    // after its sprite, that is after its ability, keeps the template and cut-ins
                    // already renamed out of later passes.
                    foreach (var cutin in presenter.GetComponentsInChildren<TrainingEffectView>().Where(e => e.gameObject.name == "Cutin(Clone)"))
                    {
                        cutin.gameObject.name = "cut-in " + cutin.GetComponent<Image>().sprite.name;
                    }
                    // Finds the view by the name "Parameters" that Build gave it.
                    shown = TrainingJob.PrintChanged(shown, Show(presenter.transform.Find("Parameters")));
                }
                // Prints the horse's values once the steps are done, so they can be set against
                // the last texts shown.
                Stage.Print("  horse now: speed " + horse.HorseParam.Speed + ", weight " + horse.HorseParam.Weight + ", DiffDiffWeight " + effect.DiffDiffWeight);
            }
        }

        /// <summary>
        /// The game's state for one case (the horse after training, the training effect) and the
        /// result scene over it.
        /// </summary>
        public static TrainingResultPresenter Start(JToken scenario)
        {
            TrainingJob.Game(scenario["horse"]);
            // The training effect is stored before Build, so the presenter finds it as soon as the
            // scene exists.
            GameController.Instance.ForTraining.TrainingEffect = scenario["effect"].ToObject<DifferenceHorseParameters>();
            return Build();
        }

        /// <summary>
        /// The result scene: the parameters view (a gauge per ability, levels every 20 points, the
        /// distance gauge, name, weight, its change, condition and arrow) and the cut-in template
        /// with one flame sprite per ability.
        /// </summary>
        public static TrainingResultPresenter Build()
        {
            var root = Stage.Go("TrainingResult");
            var presenter = root.AddComponent<TrainingResultPresenter>();
            var view = Stage.Add<HorseParametersView>("Parameters", root.transform);
            foreach (var ability in Abilities)
            {
                var gauge = Stage.Add<HorseParameterLevelGauge>(ability, view.transform);
                Stage.Set(gauge, "valueText", Stage.Text("Value", gauge.transform));
                Stage.Set(gauge, "levelText", Stage.Text("Level", gauge.transform));
                // Five ranges, each 20 wide: 0–20, 20–40, 40–60, 60–80 and 80–100.
                Stage.Set(gauge, "levelRanges", Enumerable.Range(0, 5).Select(i => FloatRange.Create(i * 20, i * 20 + 20)).ToList());
                gauge.FirstLevel = 1;
                Stage.Set(view, ability, gauge);
            }
            var distance = Stage.Add<DistAdjustGauge>("distance", view.transform);
            Stage.Set(distance, "rangeText", Stage.Text("Range", distance.transform));
            Stage.Set(view, "distAdjust", distance);
            // Each text is named after the view field it fills, and Show looks them up by these
            // same names.
            foreach (var field in new[] { "horseName", "weight", "diffWeight", "condition", "conditionArrow" })
            {
                Stage.Set(view, field, Stage.Text(field, view.transform));
            }
            Stage.Set(presenter, "horseParamView", view);
            var cutin = Stage.Add<TrainingEffectView>("Cutin", root.transform);
            // The cut-in template needs an Image and an Animator. Run reads the Image's sprite
            // name to label each cut-in.
            Stage.Set(cutin, "image", cutin.gameObject.AddComponent<Image>());
            Stage.Set(cutin, "animator", cutin.gameObject.AddComponent<Animator>());
            Stage.Set(presenter, "effectView", cutin);
            // One sprite per ability, named after it and in Abilities order, so the sprite on a
            // cut-in tells which ability it belongs to.
            Stage.Set(presenter, "paramUpEffectImages", Abilities.Select(a => new Sprite { name = a }).ToList());
            return presenter;
        }

        /// <summary>
        /// What the parameters view shows, one part each.
        /// </summary>
        public static string[] Show(Transform view)
        {
            var parts = new List<string> { (string)text(view, "horseName") };
            // One part per ability, in Abilities order, for example "speed 45 lv3".
            parts.AddRange(Abilities.Select(a => a + " " + text(view.Find(a), "Value") + " lv" + text(view.Find(a), "Level")));
            parts.Add("distance " + text(view.Find("distance"), "Range"));
            parts.Add("weight " + text(view, "weight") + " (" + text(view, "diffWeight") + ")");
            parts.Add("condition " + text(view, "condition") + text(view, "conditionArrow"));
            return parts.ToArray();
        }

        /// <summary>
        /// Transform.Find returns null for a missing child, so a name that doesn't match what Build
        /// created ends in a NullReferenceException.
        /// </summary>
        private static string text(Transform parent, string name)
        {
            return parent.Find(name).GetComponent<Text>().text;
        }
    }
}
