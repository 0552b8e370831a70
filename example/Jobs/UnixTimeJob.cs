/*
 * Prints the UnixTime conversions for inputs read from JSON. Dates go to seconds, and seconds come
 * back through the long, int, string, double and float overloads, each result shown with its Kind.
 * The run then prints the Map extension keyed by id, and GetUserHorseParam for races with and
 * without a user horse.
 */
using System;
using System.Globalization;
using System.Linq;
using Drabelor;
using DotNetExtensions;
using Newtonsoft.Json.Linq;

namespace Example
{
    /// <summary>
    /// J5: unix time both ways through every overload, a map by key, and the user horse of a race.
    /// </summary>
    public static class UnixTimeJob
    {
        public const string Name = "unixtime";
        public const string About = "J5: unix time both ways, a map by key, the user horse of a race";

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "unixtime.json");
            foreach (string text in input["dates"])
            {
                // RoundtripKind keeps the zone from the text. A trailing Z gives Utc, an offset
                // gives Local, and no zone gives Unspecified.
                var date = DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                Stage.Print("ToUnixTime(" + text + ") = " + UnixTime.ToUnixTime(date));
            }
            foreach (long seconds in input["unix"])
            {
                Stage.Print("FromUnixTime(long " + seconds + ") = " + show(UnixTime.FromUnixTime(seconds)));
                // The cast is unchecked, so seconds beyond the int range wrap before the int
                // overload sees them.
                Stage.Print("FromUnixTime(int " + seconds + ") = " + show(UnixTime.FromUnixTime((int)seconds)));
            }
            foreach (string text in input["texts"])
            {
                try
                {
                    // Only FormatException is caught and printed; any other exception from the
                    // string overload ends the run.
                    Stage.Print("FromUnixTime(\"" + text + "\") = " + show(UnixTime.FromUnixTime(text)));
                }
                catch (FormatException e)
                {
                    Stage.Print("FromUnixTime(\"" + text + "\") refused: " + e.Message);
                }
            }
            foreach (double seconds in input["doubles"])
            {
                Stage.Print("FromUnixTime(double " + seconds + ") = " + show(UnixTime.FromUnixTime(seconds)));
                // A float keeps about seven significant digits, so 1600000000.5 arrives at the
                // float overload as 1600000000.
                Stage.Print("FromUnixTime(float " + seconds + ") = " + show(UnixTime.FromUnixTime((float)seconds)));
            }

            var items = input["map"].Select(i => new { Id = (int)i["id"], Name = (string)i["name"] }).ToList();
            // Only the first two items are mapped, so their ids must differ.
            var map = items.Take(2).Map(i => i.Id);
            Stage.Print("Map by id: " + string.Join(", ", map.Select(p => p.Key + "=" + p.Value.Name).ToArray()));
            try
            {
                // The whole list is mapped again; if an id repeats, the ArgumentException is
                // printed, otherwise nothing is printed.
                items.Map(i => i.Id);
            }
            catch (ArgumentException e)
            {
                Stage.Print("Map with a repeated id refused: " + e.Message);
            }

            foreach (var race in input["races"])
            {
                var name = (string)race["user_horse"];
                // A missing user_horse gives a race with no user horse, so GetUserHorseParam's
                // null case is shown.
                var entry = new Race { UserHorse = name == null ? null : ForeignRaceJob.Horse(name) };
                var param = entry.GetUserHorseParam();
                Stage.Print("GetUserHorseParam: " + (param == null ? "null (no user horse)" : param.Name));
            }
        }

        private static string show(DateTime time)
        {
            // Shows milliseconds and the Kind, so differences between the overloads are visible.
            return time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " (" + time.Kind + ")";
        }
    }
}
