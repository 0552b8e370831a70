using System.Collections.Generic;
using System.Linq;
using Example;
using Newtonsoft.Json.Linq;
using Sim;
using Turf.Announcer;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J1 live race commentary: the whole broadcast through Announcer, then the scene bands, the
    /// tags, the mid-race round of horses and the close-race rule it rests on.
    /// </summary>
    public class CommentaryTests
    {
        private static JObject input(string file)
        {
            return Stage.Json(new string[0], file);
        }

        /// <summary>
        /// The shipped race built and set up, the replay at the given race time, and the
        /// conditions the announcer would pass at that moment.
        /// </summary>
        private static Conditions setUp(JObject race, float time, out Announcer announcer)
        {
            Host.Reset();
            Racing racing;
            announcer = CommentaryJob.Build(race, out racing);
            announcer.SetUp(racing);
            racing.CurrentTime = time;
            return new Conditions { RacingClass = racing, Horses = racing.GetHorseDistanceArray(), Distance = racing.GetFirstHorseDistance(), Time = time };
        }

        private static string say(List<TextInf> parts)
        {
            return string.Concat(parts.Select(p => p.Text));
        }

        [Fact]
        public void BroadcastRunsEverySceneInOrderAndCompletesWithOrWithoutVoiceOrSkipped()
        {
            var shown = CommentaryJob.Show(input("commentary.json"), 1f, false, false);
            Assert.True(shown.Completed);
            Assert.Equal(new[] { 10, 20, 30, 40, 50, 55, 60, 70, 80 }, shown.Scenes);
            Assert.Contains("ホシノキセキが勝ちました！ 1分34秒9", shown.Lines);
            Assert.True(shown.Clips > 0);

            var mute = CommentaryJob.Show(input("commentary.json"), 0f, false, false);
            Assert.Equal(0, mute.Clips);
            Assert.Equal(shown.Lines, mute.Lines);
            Assert.InRange(mute.CompletedAt, shown.CompletedAt - 0.1f, shown.CompletedAt + 0.1f);

            var skipped = CommentaryJob.Show(input("commentary.json"), 1f, true, false);
            Assert.True(skipped.Completed);
            Assert.Equal(new[] { 10, 50, 55, 60, 70, 80 }, skipped.Scenes);
            Assert.Equal(string.Empty, skipped.TextAfterSkip);
            // The first recorded frame with the leader (horse 2, before its spurt at 1150) at the
            // stretch, 1600 - 525 = 1075.
            var atStretch = 1075f / ((1150f + 450f / 1.1f) / 95.2f);
            Assert.InRange(skipped.SkipTime, atStretch, atStretch + 1f / 30f);
        }

        [Fact]
        public void TheFavouriteNamedIsTheHorseWithTheBestMarks()
        {
            var race = input("commentary.json");
            race["race"]["seed"] = 1;
            Assert.Contains("芝1600m、1番人気はホシノキセキ", CommentaryJob.Show(race, 1f, false, false).Lines);
            race["horses"][2]["ratings"] = new JArray(5, 5, 5, 5);
            Assert.Contains("芝1600m、1番人気はミドリノカゼ", CommentaryJob.Show(race, 1f, false, false).Lines);
        }

        [Fact]
        public void SequencerMovesThroughTheBandsByTheLeadersDistanceAndHoldsAfterTheGoal()
        {
            var cond = setUp(input("commentary.json"), 30f, out _);
            var sequence = new Sequencer(new Sequencer.SequenceCondition { Distance34Corner = 800, DistanceHomeStretch = 1075, DistanceFinal = 1400, DistanceFinish = 1600 });
            System.Func<float, int> at = distance =>
            {
                cond.Distance = distance;
                sequence.Next(cond);
                return sequence.Current;
            };

            // Before the start the intro stays, even when its lines have run out.
            Assert.Equal(new[] { 10, 10, 10, 10 }, new[] { -1f, -1f, -1f, -1f }.Select(at));
            Assert.Equal(20, at(0f));
            // 20 moves on to 30 only when its lines have run out, whatever the distance.
            Assert.Equal(new[] { 20, 20, 30, 30 }, new[] { 100f, 100f, 100f, 799f }.Select(at));
            Assert.Equal(new[] { 40, 50, 50, 55, 55, 60, 70 }, new[] { 800f, 1075f, 1349f, 1350f, 1400f, 1401f, 1600f }.Select(at));
            // The goal's one line said, the aftermath follows and stays, whatever the distance.
            Assert.Equal(new[] { 80, 80 }, new[] { 500f, -1f }.Select(at));
            Assert.False(sequence.IsEnd);
        }

        [Fact]
        public void TagsBecomeVoicedPartsAndMarkTheNamedHorsesRead()
        {
            // At 30 s the running order is horse 2, 3, 6, 5, 1, 4 (indices 1, 2, 5, 4, 0, 3).
            var cond = setUp(input("commentary.json"), 30f, out _);
            cond.TargetOrder = 2;
            var selector = new Selector();
            selector.Decision(cond, new XlsxData());
            var tag = new TagData(selector);

            var parts = tag.Replace("t,p,bante,nbsp,tb,unknown,2,r1b,$won,ftime");
            Assert.Equal(new[] { "ハヤテマル", "、", "3番手", " ", "ハヤテマル", "ホシノキセキ", "ホシノキセキ", "が勝ちました！", "1分", "34秒", "9" }, parts.Select(p => p.Text));
            // A horse without a voice is text for a second; p and nbsp take no time.
            Assert.Equal(new float[] { 1f, 0f, 0.7f, 0f }, parts.Take(4).Select(p => p.Length));
            Assert.Null(parts[0].Sound);
            Assert.Equal(new[] { "h1003a", "h1003b", "won", "t1m", "t34s", "" }, parts.Skip(5).Select(p => p.Filename));
            Assert.True(parts[5].Sound.HasValue && parts[7].Sound.HasValue);
            Assert.Equal((1 << 5) | (1 << 2), tag.FlagsMarkedRead);

            // Fixed tags are no horses: title and going mark nobody.
            tag.FlagsMarkedRead = 0;
            Assert.Equal("皐月ステークス芝1600m", say(tag.Replace("title,going")));
            Assert.Equal(0, tag.FlagsMarkedRead);
        }

        [Fact]
        public void MidRaceGivesEachUnreadHorseOneLineInRunningOrderThenMovesOnOrStopsWhereNoLineIsLeft()
        {
            var cond = setUp(input("commentary.json"), 30f, out _);
            var comment = new Comment();
            var lines = new List<string>();
            foreach (var scene in new[] { 20, 30 })
            {
                cond.Sequence = scene;
                List<TextInf> parts;
                while ((parts = comment.GetComment(cond)) != null)
                {
                    lines.Add(say(parts));
                }
            }

            // The start names the good starters (horses 2 and 3) and the late one (horse 4).
            Assert.Contains("ミドリノカゼ、ホシノキセキが好スタート", lines);
            Assert.Contains("アカツキオーは出遅れました", lines);
            // Mid-race: the leader twice (its own row, then the first round row), then each horse
            // not yet named, in running order, once; then comment 110.
            var mid = lines.Skip(3).ToArray();
            Assert.Equal(6, mid.Length);
            Assert.EndsWith("ミドリノカゼ", mid[0]);
            Assert.StartsWith("ミドリノカゼ", mid[1]);
            Assert.Equal(new[] { "ハヤテマル", "シンゲツ", "サクラフブキ" }, mid.Skip(2).Take(3).Select(l => l.Substring(0, l.IndexOfAny(new[] { '、', 'は' }))));
            Assert.Equal(new[] { "3番手", "4番手", "5番手" }, mid.Skip(2).Take(3).Select(l => l.Substring(l.Length - 3)));
            Assert.Equal("前半を終えて、ミドリノカゼはどうか", mid[5]);

            // Right after the round's last line (comment 80, every horse read), a jump to the
            // scene without lines (55) gives no line.
            comment = new Comment();
            cond.Sequence = 20;
            while (comment.GetComment(cond) != null)
            {
            }
            cond.Sequence = 30;
            Assert.Equal(mid.Take(5), Enumerable.Range(0, 5).Select(_ => say(comment.GetComment(cond))));
            cond.Sequence = 55;
            Assert.Null(comment.GetComment(cond));
            Assert.Null(comment.GetComment(cond));
        }

        [Fact]
        public void CloseRaceIsTheUserWithinAHanaOfTheWinnerAndEndsAtTheGoal()
        {
            System.Func<double, bool, bool> close = (userTime, hasUser) =>
            {
                var race = input("commentary-close.json");
                race["horses"][1]["time"] = userTime;
                race["horses"][1]["user"] = hasUser;
                setUp(race, 0f, out var announcer);
                return announcer.IsCloseRace;
            };
            // The winner (horse 1) is in at 72.50; the user horse is horse 2.
            Assert.True(close(72.53, true));
            Assert.False(close(72.54, true));
            Assert.True(close(72.47, true));
            Assert.False(close(72.40, true));
            Assert.False(close(72.53, false));

            var shown = CommentaryJob.Show(input("commentary-close.json"), 1f, false, false);
            Assert.True(shown.Completed);
            Assert.Equal(new[] { 10, 20, 30, 40, 50, 55, 60, 70 }, shown.Scenes);
        }
    }
}
