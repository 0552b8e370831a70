/*
 * Runs Mission's calls against a GameServer whose state comes from missions.json. After each call
 * it prints the result, the requests the server got and Mission.Instance.MissionDatas. The
 * inventory is fetched once per InventoryMissionType, with the server's answer swapped in first.
 * Then come an order, a reward and an inventory call that the server is made to fail. Two
 * MissionParam constructors are printed after the server is disposed.
 */
using System;
using System.Linq;
using Drabelor;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ServerStandIn;
using UnityEngine;
using VELBEVEX.Network;

namespace Example
{
    /// <summary>
    /// J6: the mission calls through the game server stand-in: the inventory of each kind, an
    /// order, a reward, then the inventory failing.
    /// </summary>
    public static class MissionsJob
    {
        public const string Name = "missions";
        public const string About = "J6: mission inventory, order and reward over the server stand-in";

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "missions.json");
            Stage.Reset();
            using (var server = Serve(input))
            {
                var mission = Mission.Instance;
                foreach (InventoryMissionType type in Enum.GetValues(typeof(InventoryMissionType)))
                {
                    // Before each call the server's MissionInventory answer is replaced with the
                    // input's entry under the type's name.
                    server.State["MissionInventory"] = input["inventory"][type.ToString()];
                    Call(server, "MissionInventory(" + type + ")", mission.MissionInventory(type));
                }
                Call(server, "MissionOrder(" + input["order"] + ")", mission.MissionOrder((int)input["order"]));
                Call(server, "MissionGetReward(" + input["reward"].ToString(Formatting.None) + ")", mission.MissionGetReward(input["reward"].ToObject<int[]>()));
                // From here the server fails MissionInventory with this message, and the next line
                // shows how the call ends on that failure.
                server.Fail("MissionInventory", "under maintenance");
                Call(server, "MissionInventory(Normal), the server failing", mission.MissionInventory(InventoryMissionType.Normal));
            }
            Stage.Print("MissionParam(13): " + Show(new MissionParam(13)));
            Stage.Print("MissionParam(13, 1): " + Show(new MissionParam(13, 1)));
        }

        /// <summary>
        /// The server stand-in with the job's state, and the game pointed at it.
        /// </summary>
        public static GameServer Serve(JObject state)
        {
            var server = new GameServer(Application.streamingAssetsPath, state);
            // Every later call made through NetworkManager goes to this server's API address.
            NetworkManager.ServerAddress = server.ApiAddress;
            return server;
        }

        /// <summary>
        /// Makes the call, waits for the answer, and prints MissionDatas and what the server got.
        /// </summary>
        public static void Call(GameServer server, string title, UniRx.IObservable<CommandBase> call)
        {
            // The requests are counted before the call so only the ones it caused are printed.
            var received = server.Requests.Length;
            Stage.Print("== " + title + ": " + AssetsJob.Wait(call, _ => "ok"));
            foreach (var request in server.Requests.Skip(received))
            {
                Stage.Print("  server got " + request.Api + " " + request.Body.ToString(Formatting.None));
            }
            var datas = Mission.Instance.MissionDatas;
            // null and empty print differently; when the list is null, the loop below walks an
            // empty list instead.
            Stage.Print("  MissionDatas:" + (datas == null ? " null" : datas.Count == 0 ? " empty" : string.Empty));
            foreach (var data in datas ?? new System.Collections.Generic.List<MissionParam>())
            {
                Stage.Print("    " + Show(data));
            }
        }

        public static string Show(MissionParam m)
        {
            return string.Format("{0} {1} type {2} horse {3} {4} {5}/{6} \"{7}\" \"{8}\" item {9}:{10} x{11}",
                m.Id, m.Name, m.Type, m.HorseId, m.Status, m.Progress, m.MaxProgress, m.Condition, m.Message, m.ItemType, m.ItemId, m.ItemNum);
        }
    }
}
