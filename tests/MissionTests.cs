/*
 * Checks the Mission singleton against a local server made by MissionsJob.Serve, and the
 * MissionParam constructors. The server replies to each API with the body stored under that API's
 * name in its State, and records every request with its API name and body. It can be made to fail
 * one API and recover it. Dispose clears NetworkManager.ServerAddress after every test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Drabelor;
using Example;
using Newtonsoft.Json.Linq;
using UnityEngine;
using VELBEVEX.Network;
using Xunit;
using EventMissionData = VELBEVEX.Network.EventmissionInventory.ResponseBody.BasicData.MissionData;

namespace Tests
{
    /// <summary>
    /// J6 missions over the server stand-in.
    /// </summary>
    public class MissionTests : System.IDisposable
    {
        public void Dispose()
        {
            NetworkManager.ServerAddress = null;
        }

        private static JObject state()
        {
            // Reads data/missions.json beside the test binaries and parses it on every call, so
            // each test gets its own copy to change.
            return JObject.Parse(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "data", "missions.json")));
        }

        [Fact]
        public void MissionInventoryFillsMissionDatasFromTheServer()
        {
            Stage.Reset();
            var input = state();
            using (var server = MissionsJob.Serve(input))
            {
                // The body the server will reply with for MissionInventory.
                server.State["MissionInventory"] = input["inventory"]["Normal"];
                Assert.Equal("ok", AssetsJob.Wait(Mission.Instance.MissionInventory(InventoryMissionType.Normal), _ => "ok"));
                Assert.Equal(new[] { "毎日調教", "初勝利" }, Mission.Instance.MissionDatas.Select(m => m.Name).ToArray());
                Assert.Equal(MissionStatus.Clear, Mission.Instance.MissionDatas[1].Status);
                Assert.Equal("MissionInventory", server.Requests.Single().Api);
                // Exactly one request is sent, and the Normal type travels as 1 in its "type"
                // field.
                Assert.Equal(1, (int)server.Requests.Single().Body["type"]);
            }
        }

        [Fact]
        public void TheListIsReplacedOnlyOnSuccess()
        {
            Stage.Reset();
            var input = state();
            using (var server = MissionsJob.Serve(input))
            {
                server.State["MissionInventory"] = input["inventory"]["Episord"];
                AssetsJob.Wait(Mission.Instance.MissionInventory(InventoryMissionType.Episord), _ => "ok");
                var kept = Mission.Instance.MissionDatas;
                AssetsJob.Wait(Mission.Instance.MissionOrder(21), _ => "ok");
                server.Fail("MissionInventory", "down");
                // A 500 from the server surfaces as an error naming the API.
                Assert.StartsWith("OnError: MissionInventory: 500", AssetsJob.Wait(Mission.Instance.MissionInventory(InventoryMissionType.Normal), _ => "ok"));
                // The failed call leaves the same list instance in place; only a successful reply
                // replaces it.
                Assert.Same(kept, Mission.Instance.MissionDatas);
                server.Recover("MissionInventory");
                // An empty reply still counts as success and replaces the list with an empty one.
                server.State["MissionInventory"] = new JObject();
                AssetsJob.Wait(Mission.Instance.MissionInventory(InventoryMissionType.Story), _ => "ok");
                Assert.Empty(Mission.Instance.MissionDatas);
            }
        }

        [Fact]
        public void AnEventMissionHasNoHorseNorMessage()
        {
            // Builds the event mission straight from JSON with JsonUtility; status 3 is expected
            // to become MissionStatus.Order.
            var data = JsonUtility.FromJson<EventMissionData>("{\"id\": 5, \"name\": \"春祭り\", \"type\": 3, \"status\": 3, \"max_progress\": 4, \"progress\": 2, \"item_num\": 9}");
            var mission = new MissionParam(data);
            // Compared in this order: id, name, type, status, progress 2, max_progress 4, item_num
            // 9.
            Assert.Equal(new object[] { 5, "春祭り", 3, MissionStatus.Order, 2, 4, 9 }, new object[] { mission.Id, mission.Name, mission.Type, mission.Status, mission.Progress, mission.MaxProgress, mission.ItemNum });
            // The event data has no horse or message, so HorseId stays 0 and Message null.
            Assert.Equal(0, mission.HorseId);
            Assert.Null(mission.Message);
        }

        [Fact]
        public void AnIdAloneGivesItsTestValues()
        {
            var mission = new MissionParam(13);
            // The values come from the id alone, e.g. 13 gives the name "ミッション13", HorseId 10003,
            // ItemId 14 and ItemNum 14.
            Assert.Equal(new object[] { "ミッション13", 5, 10003, MissionStatus.Reward, 2, 5, "メッセージ13", 2, 14, 14 },
                new object[] { mission.Name, mission.Type, mission.HorseId, mission.Status, mission.Progress, mission.MaxProgress, mission.Message, mission.ItemType, mission.ItemId, mission.ItemNum });
            // A second argument changes the type: 13 with 1 gives 6, while 8 with 1 gives 7.
            Assert.Equal(6, new MissionParam(13, 1).Type);
            Assert.Equal(7, new MissionParam(8, 1).Type);
            Assert.Equal(0, new MissionParam(9).Progress);
        }
    }
}
