/*
 * Tests the training selection view, the training run presenter and the result job by calling them
 * through the Stage, Host and job helper classes. Each test first resets shared state with
 * Stage.Reset or Host.Reset. It then feeds in taps or Fire1 presses and moves time forward with
 * Host.Step or Host.Run. Text lines from Host.Traced are filtered by prefix or suffix to record
 * scene loads, sounds and cut-in times. The last test round-trips a sample horse through
 * DifferenceHorseParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drabelor;
using Example;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Turf;
using Turf.Training;
using UniRx;
using UnityEngine;
using Xunit;
using Course = Turf.Training.Course;

namespace Tests
{
    /// <summary>
    /// J7 training menu, J8 training run, J9 training result.
    /// </summary>
    public class TrainingTests
    {
        /// <summary>
        /// Expected talk text while the current selection differs from the trainer's pick.
        /// </summary>
        private const string Opening = "どの調教を行うか指示をお願いします。";
        /// <summary>
        /// Expected talk text while course, run and strength all equal the trainer's pick.
        /// </summary>
        private const string Recommended = "今ならこの調教がおすすめですね。";

        [Fact]
        public void SelectJobTurnsTapsIntoValuesAndANewInitializeCutsOffOldSubscribers()
        {
            // Stage.Reset comes first in each view test, so a view or subscriber from an earlier
            // test cannot affect this one.
            Stage.Reset();
            var view = TrainingSelectJob.Build();
            view.Initialize(Course.Dirt, Turf.Training.Run.Single, Strength.Strong);
            var runs = new List<string>();
            // The subscriber records every run value and adds "completed" when the stream ends.
            // The assertion below expects the initial Single to be delivered as soon as it
            // subscribes.
            view.RunSelect.Subscribe(run => runs.Add(run.ToString()), () => runs.Add("completed"));
            Assert.Equal(Opening, TrainingSelectJob.Talk(view));
            TrainingSelectJob.Tap(view, "Slope");
            TrainingSelectJob.Tap(view, "Parallel");
            TrainingSelectJob.Tap(view, "Strongest");
            // A tuple is used so all three selections are checked in one comparison.
            Assert.Equal((Course.Slope, Turf.Training.Run.Parallel, Strength.Strongest), (view.CourseSelect.Value, view.RunSelect.Value, view.StrengthSelect.Value));

            // Calling Initialize again is expected to complete the old RunSelect stream. The
            // Parallel tap after it changes the value but is not recorded, which gives exactly
            // Single, Parallel, completed.
            view.Initialize(Course.Turf, Turf.Training.Run.Single, Strength.Breezing);
            TrainingSelectJob.Tap(view, "Parallel");
            Assert.Equal(Turf.Training.Run.Parallel, view.RunSelect.Value);
            Assert.Equal(new[] { "Single", "Parallel", "completed" }, runs);
        }

        [Fact]
        public void GateAndPoolAloneMaskRunAndStrength()
        {
            Stage.Reset();
            var view = TrainingSelectJob.Build();
            view.Initialize(Course.Pool, Turf.Training.Run.Single, Strength.Breezing);
            // Pool already masks the run row straight after Initialize, before any tap.
            Assert.True(TrainingSelectJob.Masked(view, "runMask"));
            foreach (Course course in Enum.GetValues(typeof(Course)))
            {
                TrainingSelectJob.Tap(view, course.ToString());
                // Only Gate and Pool mask both rows. Tapping through the enum in order checks that
                // each other course clears the masks again.
                var masked = course == Course.Gate || course == Course.Pool;
                Assert.Equal((masked, masked), (TrainingSelectJob.Masked(view, "runMask"), TrainingSelectJob.Masked(view, "strengthMask")));
            }
        }

        [Fact]
        public void RecommendationTalkShowsOnlyWhileAllThreeMatchIt()
        {
            Stage.Reset();
            var view = TrainingSelectJob.Build();
            view.Initialize(Course.Turf, Turf.Training.Run.Single, Strength.Breezing);
            TrainingSelectJob.Tap(view, "Dirt");
            Assert.Equal(Opening, TrainingSelectJob.Talk(view));
            // The talk switches to Recommended with no further taps, so the test expects this call
            // to also make the pick the current selection. Host.Step lets the change reach the
            // talk.
            view.SetTrainerSelect(Course.Slope, Turf.Training.Run.Parallel, Strength.Strongest);
            Host.Step();
            Assert.Equal(Recommended, TrainingSelectJob.Talk(view));
            // Strong no longer matches Strongest, so the opening talk returns. Tapping Strongest
            // restores the recommendation.
            TrainingSelectJob.Tap(view, "Strong");
            Assert.Equal(Opening, TrainingSelectJob.Talk(view));
            TrainingSelectJob.Tap(view, "Strongest");
            Assert.Equal(Recommended, TrainingSelectJob.Talk(view));
        }

        [Fact]
        public void TrainingJobHoldsTheCameraForTheHorsesThenFadesToTheResultOnce()
        {
            var input = Stage.Json(new string[0], "training.json");
            Stage.Reset();
            var loads = new List<string>();
            // Only traces starting with "scene" are kept, so a second load of the result scene
            // would show up.
            Host.Traced += text => { if (text.StartsWith("scene")) loads.Add(text); };
            var presenter = TrainingJob.Start(input["horse"], input["cases"][0]);
            Host.Step();
            // Skip(1).Take(3) checks entries one to three after the first frame. The camera speed
            // is still 0 and only the first horse is placed.
            Assert.Equal(new[] { "camera speed 0", "horses [アオカゼ]", "gate at (0.00, 0.00, -12.32)" }, TrainingJob.Show(presenter).Skip(1).Take(3));
            Host.Run(0.1f);
            // Fire1 is pressed partway through the first two seconds. After 2 seconds in total the
            // full state is shown, with both horses, the club effect, input on and the fade
            // finished.
            Host.Press("Fire1");
            Host.Run(1.9f);
            Assert.Equal(string.Join(", ", "comment \"併せ馬で負けん気を引き出しましょう。\"", "camera speed 1", "horses [アオカゼ, サンプルホース]",
                "gate at (0.00, 0.00, -12.32)", "club effect \"青風クラブ\"", "jockey scale 0", "input on", "fade done"), string.Join(", ", TrainingJob.Show(presenter)));
            Host.Run(0.2f);
            // Entry five is the jockey scale. It goes from 0 to 1 within the next 0.2 seconds.
            Assert.Equal("jockey scale 1", TrainingJob.Show(presenter)[5]);
            // Two more presses follow, yet only one scene load is expected.
            Host.Press("Fire1");
            Host.Run(0.2f);
            Host.Press("Fire1");
            Host.Run(1f);
            Assert.Equal(new[] { "scene TrainingResult loaded" }, loads);
        }

        [Fact]
        public void RunningSoundsPlayInTheirWindowPerCourse()
        {
            var horse = Stage.Json(new string[0], "training.json")["horse"];
            // Each entry gives the sound id, the second its loop starts and the second it stops.
            // For example Gate starts at 2 and stops at 4, and Pool uses se11 until 11.
            var expected = new Dictionary<Course, string>
            {
                { Course.Turf, "se39 (loop) 0, se39 stopped 5" },
                { Course.Dirt, "se39 (loop) 0, se39 stopped 5" },
                { Course.Woodchips, "se39 (loop) 0, se39 stopped 5" },
                { Course.Slope, "se39 (loop) 0, se39 stopped 10" },
                { Course.Gate, "se39 (loop) 2, se39 stopped 4" },
                { Course.Pool, "se11 (loop) 0, se11 stopped 11" },
            };
            foreach (var pair in expected)
            {
                // The host is reset for each course because the expected seconds count from zero.
                Host.Reset();
                var sounds = new List<string>();
                // Substring(6) drops the six-character "sound " prefix. Time.time is then rounded
                // to whole seconds.
                Host.Traced += text => { if (text.StartsWith("sound ")) sounds.Add(text.Substring(6) + " " + Time.time.ToString("0")); };
                TrainingJob.Start(horse, JObject.FromObject(new { course = pair.Key.ToString(), run = "Single", comment = "", club = new { id = 0, name = "" } }));
                // Running 11 seconds covers the latest stop, Pool at 11.
                Host.Run(11f);
                // The course name is prefixed on both sides, so a failure names which course
                // broke.
                Assert.Equal(pair.Key + ": " + pair.Value, pair.Key + ": " + string.Join(", ", sounds));
            }
        }

        [Fact]
        public void ResultJobCountsFromTheOldValuesAndSpacesTheCutIns()
        {
            var input = Stage.Json(new string[0], "training-result.json");
            Stage.Reset();
            var cutins = new List<float>();
            Host.Traced += text => { if (text.EndsWith("DoEffect")) cutins.Add(Time.time); };
            var view = TrainingResultJob.Start(input["cases"][0]).transform.Find("Parameters");
            Host.Step(2);
            // After two steps the view still shows the values from before training, for example
            // speed 57 and gate 38 lv2.
            Assert.Equal("アオカゼ, speed 57 lv3, stamina 45 lv3, guts 55 lv3, agility 40 lv3, temper 59 lv3, gate 38 lv2, distance 1400-1600m, weight 482kg (-2), condition 55↑",
                string.Join(", ", TrainingResultJob.Show(view)));
            Host.Run(3f);
            // After 3 seconds the values have counted up, for example speed 57 to 62, which also
            // lifts it to lv4.
            Assert.Equal("アオカゼ, speed 62 lv4, stamina 48 lv3, guts 55 lv3, agility 40 lv3, temper 61 lv4, gate 42 lv3, distance 1400-1800m, weight 486kg (+2), condition 60↑",
                string.Join(", ", TrainingResultJob.Show(view)));
            Assert.Equal(3, cutins.Count);
            // Zip pairs each cut-in time with the one before it, so every gap must be about half a
            // second.
            Assert.All(cutins.Skip(1).Zip(cutins, (next, previous) => next - previous), gap => Assert.InRange(gap, 0.49f, 0.51f));
            Assert.Equal(0, GameController.Instance.ForTraining.TrainingEffect.DiffDiffWeight);
            // The stored horse speed must equal the final value shown, 62.
            Assert.Equal(62f, GameController.Instance.RaceHorses.CurrentHorseParam.Speed);
        }

        [Fact]
        public void UnapplyThenApplyRestoresTheHorse()
        {
            var horse = RaceHorseParam.CreateSampleHorse();
            var before = JsonConvert.SerializeObject(horse);
            var effect = new DifferenceHorseParameters
            {
                DiffSpeed = 5, DiffStamina = 4, DiffGuts = 3, DiffAgility = 2, DiffTemper = 1, DiffGate = 6,
                DiffWeight = -4, DiffDiffWeight = -4, DiffCondition = 7, DiffDistanceMin = -200, DiffDistanceMax = 200,
            };
            // The expected tuple is the sample horse with each diff removed. For example,
            // DiffDistanceMin -200 and DiffDistanceMax 200 leave both distances at 1800.
            effect.Unapply(horse);
            Assert.Equal((45f, 44f, 484, 4, 43, 1800, 1800), (horse.Speed, horse.Gate, horse.Weight, horse.DiffWeight, horse.Condition, horse.DistanceMin, horse.DistanceMax));
            effect.Apply(horse);
            // Comparing the whole serialized JSON checks every serialized field, not only the
            // seven asserted above.
            Assert.Equal(before, JsonConvert.SerializeObject(horse));
        }
    }
}
