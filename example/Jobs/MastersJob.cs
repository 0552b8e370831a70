/*
 * Loads each master from bundles in StreamingAssets and prints, per master, what lookups by the
 * input's ids return. Look waits on a load through AssetsJob.Wait and serializes each entry found.
 * The NG word table is read before and after its load, and a second jockey Load is checked against
 * the bundle log. The nicks, special mating and skill masters are filled straight from the input.
 * Mating comments come from Resources, and race params are built from base plus detail data.
 */
using System;
using System.Linq;
using Drabelor;
using Drabelor.MasterData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UniRx;
using UnityEngine;
using VELBEVEX.AssetBundle;
using VELBEVEX.Network;
using AssetsData = VELBEVEX.Network.UserAssets.ResponseBody.BasicData;

namespace Example
{
    /// <summary>
    /// J3: every master loaded from its bundle (StreamingAssets) or filled from response data, and
    /// looked up by id.
    /// </summary>
    public static class MastersJob
    {
        public const string Name = "masters";
        public const string About = "J3: the master tables loaded and looked up by id";

        /// <summary>
        /// Leaves out default values and writes enums by name, so the printed JSON holds only the
        /// fields a master actually set.
        /// </summary>
        private static readonly JsonSerializerSettings shown = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, Converters = { new StringEnumConverter() } };

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "masters.json");
            var ids = input["ids"];
            Stage.Reset();
            // Network and Resources are off and no server address is given, so every bundle load
            // below reads StreamingAssets.
            AssetsJob.UseSource("streaming");
            Look("jockey", JockeyMaster.Instance.Load(), ids, id => JockeyMaster.Instance.GetJockey(id));
            Look("lineage", LineageMaster.Instance.Load(), ids, id => LineageMaster.Instance.GetLineage(id));
            Look("owner", OwnerMaster.Instance.Load(), ids, id => OwnerMaster.Instance.GetOwner(id));
            Look("pedigree", PedigreeMaster.Instance.Load(), ids, id => PedigreeMaster.Instance.GetPedigree(id));
            Look("race", RaceMaster.Instance.Load(), ids, id => RaceMaster.Instance.GetRace(id));
            Look("onlinerace", OnlineRaceMaster.Instance.Load(), ids, id => OnlineRaceMaster.Instance.GetRace(id));
            Look("smallhorse", SmallHorseMaster.Instance.Load(), ids, id => SmallHorseMaster.Instance.GetHorseParam(id));
            Look("stallion", StallionMaster.Instance.Load(), ids, id => StallionMaster.Instance.GetHorseParam(id));
            Stage.Print("== ngword before its load:");
            Stage.Print("  " + (NgWordMaster.Instance.GetNgWordAll() == null ? "none" : "a table"));
            Stage.Print("== ngword: " + AssetsJob.Wait(NgWordMaster.Instance.Load(), _ => "loaded"));
            Stage.Print("  " + string.Join(", ", NgWordMaster.Instance.GetNgWordAll().Select(p => p.Key + ": " + p.Value).ToArray()));

            // The log before the call: if Load answers synchronously, the subscriber runs inside
            // Subscribe, so the check needs no frame step and an unchanged log means nothing was
            // loaded again.
            var log = AssetBundleLog.Output;
            var again = false;
            JockeyMaster.Instance.Load().Subscribe(_ => again = true);
            Stage.Print("second jockey Load: " + (again ? "done at once" : "waiting") + ", " + (AssetBundleLog.Output == log ? "no new load" : "loaded again"));

            NicksMaster.Instance.Initialize(input["nicks"].Select(n => JsonUtility.FromJson<AssetsData.NicksMasterData>(n.ToString())).ToArray());
            Stage.Print("== nicks: " + string.Join(", ", NicksMaster.Instance.Datas.Select(d => d.LineageId + " x " + string.Join("/", d.PairLineageIdList.Select(i => i.ToString()).ToArray())).ToArray()));
            SpesialMatingMaster.Instance.Initialize(input["special_mating"].Select(n => JsonUtility.FromJson<AssetsData.SpecialMatingMasterData>(n.ToString())).ToArray());
            Stage.Print("== special mating: " + string.Join(", ", SpesialMatingMaster.Instance.Datas.Select(d => d.Id + " " + d.Name + " (" + d.DegreeId1 + ", " + d.DegreeId2 + ")").ToArray()));
            foreach (var skill in input["skills"])
            {
                JockeySkillMaster.Instance.Add((int)skill["Id"], skill.ToObject<Turf.JockeySkillParam>());
            }
            // ReturnUnit answers at once, so Look goes straight to lookups of the skills added
            // above.
            Look("skill", Observable.ReturnUnit(), ids, id => JockeySkillMaster.Instance.GetJockeySkill(id));

            // Resources.Load gives null when no asset has this name.
            var comments = Resources.Load<MatingCommentMaster>("MatingCommentMaster");
            Stage.Print("== mating comments: " + string.Join(", ", comments.Datas.Select(d => d.Priority + " " + d.Name + ": " + d.Comment).ToArray()));
            foreach (var race in input["races"])
            {
                // The base data gives the RaceParam, and SetRaceDetail adds the detail to it
                // before the whole param is serialized.
                var param = JsonUtility.FromJson<Common.RaceParamBaseData>(race["base"].ToString()).ToRaceParam()
                    .SetRaceDetail(JsonUtility.FromJson<Common.RaceParamDetailData>(race["detail"].ToString()));
                Stage.Print("== ToRaceParam + SetRaceDetail: " + JsonConvert.SerializeObject(param, shown));
            }
        }

        /// <summary>
        /// Loads a master, then prints what it gives for each id the input names under its name.
        /// </summary>
        public static void Look<T>(string master, UniRx.IObservable<Unit> load, JToken ids, Func<int, T> get)
        {
            Stage.Print("== " + master + ": " + AssetsJob.Wait(load, _ => "loaded"));
            // The input must list ids under every master name Look is called with.
            foreach (var id in ids[master])
            {
                var found = get((int)id);
                // A lookup that gives null prints "null" instead of being serialized.
                Stage.Print("  " + id + ": " + (found == null ? "null" : JsonConvert.SerializeObject(found, shown)));
            }
        }
    }
}
