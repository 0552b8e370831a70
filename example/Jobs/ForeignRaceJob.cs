/*
 * Reads horses, each with its (race id, finishing order) results, and a list of conditions, then
 * prints for every condition whether each horse may enter. Each condition's JSON goes through
 * JsonUtility into ForeginRaceConditionData and then into a ForeginRaceCondition. A condition
 * whose constructor throws ArgumentNullException is printed as refused and skipped.
 */
using System;
using System.Linq;
using Drabelor;
using Newtonsoft.Json.Linq;
using UnityEngine;
using ConditionData = VELBEVEX.Network.UserAssets.ResponseBody.BasicData.ForeginRaceConditionData;

namespace Example
{
    /// <summary>
    /// J4: which horses may enter each overseas race, by their wins on the listed races.
    /// </summary>
    public static class ForeignRaceJob
    {
        public const string Name = "foreign-race";
        public const string About = "J4: which horses may enter each overseas race";

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "foreign-race.json");
            // Each result becomes a (race_id, order) tuple, in the order Horse's parameters take.
            var horses = input["horses"].Select(h => Horse((string)h["name"], h["races"].Select(r => ((int)r["race_id"], (int)r["order"])).ToArray())).ToList();
            foreach (var condition in input["conditions"])
            {
                Stage.Print((string)condition["name"] + ": " + condition.ToString(Newtonsoft.Json.Formatting.None));
                ForeginRaceCondition rule;
                try
                {
                    // Only ArgumentNullException is caught, so any other failure in parsing or
                    // construction ends the run.
                    rule = new ForeginRaceCondition(JsonUtility.FromJson<ConditionData>(condition.ToString()));
                }
                catch (ArgumentNullException e)
                {
                    Stage.Print("  refused: " + e.Message);
                    continue;
                }
                foreach (var horse in horses)
                {
                    Stage.Print("  " + horse.HorseParam.Name + ": " + (rule.CanEntry(horse) ? "may enter" : "may not enter"));
                }
            }
        }

        /// <summary>
        /// A horse with the races it ran: (race id, finishing order).
        /// </summary>
        public static Horse Horse(string name, params (int raceId, int order)[] races)
        {
            // Only the name and each race's id and order are set; everything else keeps its
            // default.
            return new Horse
            {
                HorseParam = new Turf.RaceHorseParam { Name = name },
                HorseRaces = races.Select(r => new HorseRace { Race = new Turf.RaceParam { RaceId = r.raceId }, Order = r.order }).ToList(),
            };
        }
    }
}
