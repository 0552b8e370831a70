/*
 * Builds a UserHorseAndJockeyInfoView with its horse and jockey views and their Text children. For
 * each case it sets popularity, number, horse and jockey on the panel, then prints the texts those
 * views show. Shown reads the texts back by child name, so the names given in Build are the paths
 * it walks.
 */
using Drabelor;
using Turf;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J20: the user horse and jockey panel hands the horse, its number and its jockey on to its
    /// horse and jockey views.
    /// </summary>
    public static class InfoPanelJob
    {
        public const string Name = "info-panel";
        public const string About = "J20: UserHorseAndJockeyInfoView: popularity, horse, number, jockey";

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "info-panel.json");
            Stage.Reset();
            var panel = Build();
            foreach (var item in input["cases"])
            {
                // All four properties are set before the print; the horse and jockey come from the
                // case's JSON through ToObject.
                panel.PoppularityRank = (int)item["PoppularityRank"];
                panel.HorseNumber = (int)item["HorseNumber"];
                panel.Horse = item["Horse"].ToObject<RaceHorseParam>();
                panel.Jockey = item["Jockey"].ToObject<JockeyParam>();
                Stage.Print(Shown(panel));
            }
        }

        /// <summary>
        /// The scene: the panel with its popularity text, a horse view (number, name) and a jockey
        /// view (name, rank).
        /// </summary>
        public static UserHorseAndJockeyInfoView Build()
        {
            var root = Stage.Go("UserHorseAndJockeyInfo");
            var horse = Stage.Add<HorseInfoView>("Horse", root.transform);
            Stage.Set(horse, "horseNumber", Stage.Text("Number", horse.transform));
            Stage.Set(horse, "horseName", Stage.Text("Name", horse.transform));
            var jockey = Stage.Add<JockeyInfoView>("Jockey", root.transform);
            Stage.Set(jockey, "jockeyName", Stage.Text("Name", jockey.transform));
            Stage.Set(jockey, "rank", Stage.Text("Rank", jockey.transform));
            // The panel is added once its child views exist, then given them through its private
            // fields.
            var panel = root.AddComponent<UserHorseAndJockeyInfoView>();
            Stage.Set(panel, "horseInfo", horse);
            Stage.Set(panel, "jockeyInfo", jockey);
            Stage.Set(panel, "poppularityRank", Stage.Text("PoppularityRank", root.transform));
            return panel;
        }

        public static string Shown(UserHorseAndJockeyInfoView panel)
        {
            var root = panel.transform;
            // Prints as "rank | number番 name | 騎手 jockey (rank)". A child missing by that name
            // makes Find return null, and the chain throws.
            return root.Find("PoppularityRank").GetComponent<Text>().text
                + " | " + root.Find("Horse").Find("Number").GetComponent<Text>().text + "番 " + root.Find("Horse").Find("Name").GetComponent<Text>().text
                + " | 騎手 " + root.Find("Jockey").Find("Name").GetComponent<Text>().text + " (" + root.Find("Jockey").Find("Rank").GetComponent<Text>().text + ")";
        }
    }
}
