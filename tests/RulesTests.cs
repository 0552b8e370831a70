/*
 * Checks the overseas entry rule, the Unix time helpers, the Map extension and the race's
 * user-horse lookup using plain values, with no stage or clock. The shared horse is built by the
 * helper job from (race, place) pairs.
 */
using System;
using System.Linq;
using Drabelor;
using DotNetExtensions;
using Example;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J4 overseas entry and J5 unix time, map and user horse.
    /// </summary>
    public class RulesTests
    {
        /// <summary>
        /// The results are (race id, place) pairs: two firsts on 101, a third on 102 and a first on
        /// the unlisted 300.
        /// </summary>
        private static readonly Horse twoWinsOn101 = ForeignRaceJob.Horse("A", (101, 1), (101, 1), (102, 3), (300, 1));

        [Fact]
        public void ForeignRaceCountsListedWinsOncePerRaceUnlessAccumulative()
        {
            // Without accumulation, 101 counts once, so one win against two needed fails; with
            // accumulation both wins count and 2 of 2 passes; listing only 101 with one win needed
            // passes.
            Assert.False(new ForeginRaceCondition(new[] { 101, 102 }, 2, false).CanEntry(twoWinsOn101));
            Assert.True(new ForeginRaceCondition(new[] { 101, 102 }, 2, true).CanEntry(twoWinsOn101));
            Assert.True(new ForeginRaceCondition(new[] { 101 }, 1, false).CanEntry(twoWinsOn101));
        }

        [Fact]
        public void ForeignRaceIgnoresUnlistedRacesAndPlacesButZeroWinsAlwaysPasses()
        {
            var placedOnly = ForeignRaceJob.Horse("B", (102, 3), (300, 1));
            // A third on 102 and a first on the unlisted 300 give no listed win, so even one
            // needed win fails.
            Assert.False(new ForeginRaceCondition(new[] { 101, 102 }, 1, true).CanEntry(placedOnly));
            // Needing zero wins passes, even with an empty race list.
            Assert.True(new ForeginRaceCondition(new int[0], 0, false).CanEntry(placedOnly));
            Assert.Throws<ArgumentNullException>(() => new ForeginRaceCondition(null, 1, false));
        }

        [Fact]
        public void UnixTimeRoundTripsThroughEveryOverloadAndTruncatesTowardZero()
        {
            var time = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            Assert.Equal(1704067200L, UnixTime.ToUnixTime(time));
            Assert.Equal(time, UnixTime.FromUnixTime(1704067200L).ToUniversalTime());
            Assert.Equal(time, UnixTime.FromUnixTime(1704067200).ToUniversalTime());
            Assert.Equal(time, UnixTime.FromUnixTime("1704067200").ToUniversalTime());
            // Fractional seconds are kept: the quarter second is not dropped.
            Assert.Equal(time.AddSeconds(0.25), UnixTime.FromUnixTime(1704067200.25).ToUniversalTime());
            Assert.Equal(DateTimeKind.Local, UnixTime.FromUnixTime(1.5f).Kind);
            // A time 1.5 s before the epoch gives −1, not −2, so the conversion truncates toward
            // zero.
            Assert.Equal(-1L, UnixTime.ToUnixTime(UnixTime.UnixEpoch.AddSeconds(-1.5)));
            // The letter O in place of a zero makes parsing fail.
            Assert.Throws<FormatException>(() => UnixTime.FromUnixTime("17O4067200"));
        }

        [Fact]
        public void MapKeysItemsAndRefusesARepeatedKey()
        {
            // Keys are the length followed by the text, so both keys begin with 2 and still
            // differ.
            var map = new[] { "ハル", "ナツ" }.Map(s => s.Length + s);
            Assert.Equal("ナツ", map["2ナツ"]);
            // Both one-letter items map to key 1, and the repeated key throws.
            Assert.Throws<ArgumentException>(() => new[] { "a", "b" }.Map(s => s.Length));
        }

        [Fact]
        public void UserHorseParamIsTheRaceUserHorsesOrNull()
        {
            Assert.Equal("A", new Race { UserHorse = twoWinsOn101 }.GetUserHorseParam().Name);
            Assert.Null(new Race().GetUserHorseParam());
        }
    }
}
