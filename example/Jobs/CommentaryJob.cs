using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Sim;
using Turf;
using Turf.Announcer;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J1: the announcer comments a race from the intro to the aftermath while a recorded run of
    /// the race is replayed.
    /// </summary>
    public static class CommentaryJob
    {
        public const string Name = "commentary";
        public const string About = "J1: live race commentary from the intro to the aftermath (Announcer)";

        /// <summary>
        /// How much faster a horse runs from its spurt point on.
        /// </summary>
        private const float Kick = 1.1f;

        /// <summary>
        /// What one broadcast showed: the scene numbers in order, the lines as typed, the clips
        /// played, and the game time at which the announcer was done.
        /// </summary>
        public class Broadcast
        {
            public readonly List<int> Scenes = new List<int>();
            public readonly List<string> Lines = new List<string>();
            public int Clips;
            public float SkipTime = -1f;
            public string TextAfterSkip;
            public bool Completed;
            public float CompletedAt;
        }

        public static void Run(string[] args)
        {
            var inputs = new List<JObject> { Stage.Json(args, "commentary.json") };
            if (args.Length == 0)
            {
                inputs.Add(Stage.Json(args, "commentary-close.json"));
            }
            foreach (var input in inputs)
            {
                var race = input["race"];
                Stage.Print("== " + race["name"] + ": " + race["course"] + " " + race["ground"] + " " + race["distance"] + "m, " + input["horses"].Count() + " horses, seed " + race["seed"]);
                var shown = Show(input, 1f, false, true);

                var again = Show(input, 1f, false, false);
                var other = (JObject)input.DeepClone();
                other["race"]["seed"] = (int)race["seed"] + 1;
                var reseeded = Show(other, 1f, false, false);
                Stage.Print("same seed again: " + (again.Lines.SequenceEqual(shown.Lines) ? "the same lines" : "other lines")
                    + "; seed " + other["race"]["seed"] + ": " + reseeded.Lines.Except(shown.Lines).Count() + " of " + reseeded.Lines.Count + " lines not said above");

                var mute = Show(input, 0f, false, false);
                Stage.Print("voice volume 0: " + mute.Clips + " clips played (" + shown.Clips + " with voice), "
                    + (mute.Lines.SequenceEqual(shown.Lines) ? "the same lines" : "other lines") + ", completed at " + mute.CompletedAt.ToString("0.0") + "s");

                var skip = Show(input, 1f, true, false);
                Stage.Print("DoSkip() while the first line is typed: " + skip.SkipTime.ToString("0.00") + "s (the leader at the stretch), text left \"" + skip.TextAfterSkip + "\", then scenes " + string.Join(" ", skip.Scenes) + ", " + skip.Lines.Count + " lines, completed at " + skip.CompletedAt.ToString("0.0") + "s");
            }
        }

        /// <summary>
        /// One broadcast of the race: the scene built, the commentary started, the race started
        /// when the announcer says so (or skipped to the stretch as the first line is typed), frames
        /// stepped until the announcer is done.
        /// </summary>
        public static Broadcast Show(JObject input, float voiceVolume, bool skip, bool print)
        {
            Host.Reset();
            var seen = new Broadcast();
            // The clips played since the last line, printed on one line below it.
            var clips = new List<string>();
            Action say = () =>
            {
                if (print && clips.Count > 0) Stage.Print("           sounds " + string.Join(" ", clips));
                clips.Clear();
            };
            Host.Traced += text =>
            {
                if (text.StartsWith("sound "))
                {
                    seen.Clips++;
                    clips.Add(text.Substring(6));
                }
            };
            GameOptions.VoiceVolume.Value = voiceVolume;
            Racing racing;
            var announcer = Build(input, out racing);
            var comment = (Text)field("commentText").GetValue(announcer);
            var buffer = field("commentBuffer");
            announcer.SetUp(racing);
            announcer.StartLiveComment();
            var sequence = (Sequencer)field("sequence").GetValue(announcer);
            if (print)
            {
                var course = (Courses)field("course").GetValue(announcer);
                Stage.Print("  3-4 corner " + course.GetRemain34Corner() + "m and stretch " + course.GetRemainHomeStretch() + "m before the goal; close race: " + announcer.IsCloseRace);
            }

            var typing = false;
            seen.Completed = Host.RunUntil(() =>
            {
                if (seen.Scenes.LastOrDefault() != sequence.Current)
                {
                    say();
                    seen.Scenes.Add(sequence.Current);
                    if (print) Stage.Print("  scene " + sequence.Current + " (race " + racing.CurrentTime.ToString("0.0") + "s, leader " + (racing.enabled ? racing.GetFirstHorseDistance().ToString("0") + "m" : "in the gate") + ")");
                }
                // A line being typed: the part in the Text and the part still in the buffer.
                var pending = (string)buffer.GetValue(announcer);
                if (pending.Length > 0 && !typing)
                {
                    var line = comment.text.Substring(comment.text.LastIndexOf('\n') + 1) + pending;
                    seen.Lines.Add(line);
                    say();
                    if (print) Stage.Print("    " + Time.time.ToString("0.0").PadLeft(5) + "s " + line);
                }
                typing = pending.Length > 0;
                if (skip && seen.SkipTime < 0f && typing)
                {
                    seen.SkipTime = racing.CurrentTime = announcer.DoSkip();
                    seen.TextAfterSkip = comment.text + buffer.GetValue(announcer);
                    racing.enabled = true;
                }
                if (!racing.enabled && announcer.IsStartableRace())
                {
                    announcer.StartRace();
                    racing.enabled = true;
                    say();
                    if (print) Stage.Print("  (the race starts)");
                }
                return announcer.IsCompleted();
            }, 20000);
            seen.CompletedAt = Time.time;
            say();
            if (print) Stage.Print("  IsCompleted() " + seen.Completed + " at " + seen.CompletedAt.ToString("0.0") + "s");
            return seen;
        }

        /// <summary>
        /// What the race scene holds: RaceManager's race, horses and recorded run, the Racing that
        /// replays it (not yet started), and the Announcer with its Text, Animator and assets.
        /// </summary>
        public static Announcer Build(JObject input, out Racing racing)
        {
            var race = input["race"];
            var horses = input["horses"].OrderBy(h => (int)h["number"]).ToArray();
            RaceManager.RaceParam = new RaceParam
            {
                RaceId = (int)race["id"],
                Name = (string)race["name"],
                Grade = (Grade)(int)race["grade"],
                AgeCondition = parse<AgeCondition>(race["age"]),
                Course = parse<Course>(race["course"]),
                Ground = parse<Ground>(race["ground"]),
                InOut = parse<InOut>(race["in_out"]),
                Distance = (int)race["distance"],
                HorseNum = horses.Length,
                RaceMode = RaceMode.Single,
            };
            RaceManager.HorseParams = horses.Select(h => new RaceHorseParam { HorseId = (int)h["horse_id"], Name = (string)h["name"], UserHorse = (bool?)h["user"] ?? false }).ToArray();
            RaceManager.RandomSeed = (int)race["seed"];
            // Each horse's reporters' marks; the best sum is the favourite. No jockeys in this race.
            RaceManager.Ratings = horses.Select(h => h["ratings"].Select(r => (Rating)(int)r).ToArray()).ToArray();
            RaceManager.JockeyParams = null;
            RaceManager.RunningRecord = Record(RaceManager.RaceParam.Distance, horses.Select(h => ((float)h["time"], (float)h["spurt"])).ToArray());

            racing = Stage.Add<Racing>("Racing");
            racing.enabled = false;
            var canvas = Stage.Go("Canvas");
            var text = Stage.Text("Comment", canvas.transform);
            text.font.fontSize = text.fontSize = 20;
            text.lineSpacing = 0.2f;
            var announcer = Stage.Add<Announcer>("Announcer", canvas.transform);
            Stage.Set(announcer, "commentText", text);
            Stage.Set(announcer, "commentAnimator", Stage.Add<Animator>("Mouth", canvas.transform));
            Stage.Set(announcer, "course", asset<Courses>("courses"));
            Stage.Set(announcer, "commentaries", asset<Commentaries>("commentaries"));
            Stage.Set(announcer, "voiceFiles", asset<VoiceFiles>("voicefiles"));
            return announcer;
        }

        /// <summary>
        /// The host's recorded run: each horse at a steady pace in its own lane, Kick times faster
        /// from its spurt point, so that it reaches the goal at its finish time; recorded until a
        /// second after the last horse is in.
        /// </summary>
        public static RunningRecord Record(int distance, (float time, float spurt)[] horses)
        {
            var record = new RunningRecord(horses.Length, distance);
            var paces = horses.Select(h => (h.spurt + (distance - h.spurt) / Kick) / h.time).ToArray();
            var lanes = Enumerable.Range(1, horses.Length).Select(i => (float)i).ToArray();
            var frames = (horses.Max(h => h.time) + 1f) * RunningRecord.FramesPerSecond;
            for (int frame = 0; frame <= frames; frame++)
            {
                var time = (float)frame / RunningRecord.FramesPerSecond;
                record.Record(horses.Select((h, i) => time * paces[i] < h.spurt ? time * paces[i] : h.spurt + (time - h.spurt / paces[i]) * paces[i] * Kick).ToArray(), lanes);
            }
            return record;
        }

        private static T asset<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "commentary", name + ".json")), asset);
            return asset;
        }

        private static T parse<T>(JToken token)
        {
            return (T)Enum.Parse(typeof(T), (string)token);
        }

        private static FieldInfo field(string name)
        {
            return typeof(Announcer).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }
    }
}
