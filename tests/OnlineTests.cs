/*
 * Checks the online race entry screen and the registration and member lists of online races. Entry
 * tests seed the game through OnlineEntryJob.Setup with the entry JSON and an action point count,
 * build the screen, then pick a race and enter a horse while a TackJob server records the
 * requests. List tests fill a registration view with horses picked by id from the lists JSON and
 * read what it shows through OnlineListsJob.
 */
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Drabelor.UserData;
using Example;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J12 online race entry and J13 the online race lists.
    /// </summary>
    public class OnlineTests
    {
        /// <summary>
        /// Read once for the class from an empty folder path; the tests only read these objects, so
        /// sharing them is harmless.
        /// </summary>
        private static readonly JObject entry = Stage.Json(new string[0], "online-entry.json");
        private static readonly JObject lists = Stage.Json(new string[0], "online-lists.json");

        /// <summary>
        /// Reset has to come before Setup, since Setup seeds the state that Reset clears; the two
        /// steps let the screen finish building.
        /// </summary>
        private static OnlineEntryJob.Screen open(int actionPoint)
        {
            Stage.Reset();
            OnlineEntryJob.Setup(entry, actionPoint);
            var screen = OnlineEntryJob.Build();
            Host.Step(2);
            return screen;
        }

        [Fact]
        public void EntryIsSentThenATicketAnd5APGoAndTheBeforeRaceViewOpensAndResumes()
        {
            using (var server = TackJob.Server())
            {
                var races = OnlineEntryJob.Races(entry);
                var screen = open(20);
                // The template row stays hidden while the race rows are shown.
                Assert.False(screen.List.Find("Template").gameObject.activeSelf);
                screen.RaceSelect.Select(races["Online Cup"]);
                Assert.Equal(Turf.RaceMode.OnlineOfficial, races["Online Cup"].RaceParam.RaceMode);
                // A horse with 0 tickets is listed but marked as one that may not enter.
                Assert.Equal(new[] { "No.1 Kaze no Uta 1600-2400m, tickets 2", "No.2 Hoshi Maru 1600-2400m, tickets 0, may not enter" }, OnlineEntryJob.Horses(screen));
                OnlineEntryJob.Enter(screen, 1);
                // Steps for at most 300 frames until the before-race view opens.
                Assert.True(Host.RunUntil(() => screen.BeforeRace.gameObject.activeSelf, 300, true));
                Host.Step(2);
                var sent = server.Requests.Single();
                Assert.Equal("OnlineraceEntry", sent.Api);
                Assert.Equal(501, (int)sent.Body["online_horse_id"]);
                Assert.Equal(9001, (int)sent.Body["race_id"]);
                // The entered horse 501 goes from 2 tickets to 1.
                Assert.Equal(1, GameController.Instance.OnlineHorses.Get(501).RemainderRaceCount);
                // The header shows action points against the maximum: 20 minus the 5 spent gives
                // "15/30".
                Assert.Equal("15/30", screen.Header.text);
                Assert.Contains("[出走登録完了] パドックが開くとレースに向かえます パドック開始まで 0:00:0", OnlineEntryJob.BeforeRace(screen));
                // The paddock button stays disabled until the paddock opens.
                Assert.EndsWith("button パドックへ (disabled)", OnlineEntryJob.BeforeRace(screen));

                OnlineEntryJob.Press(screen.Back);
                // Going back leaves this screen; the screen built afterwards reopens the
                // before-race view for "Online Cup", so the entry is resumed.
                Assert.True(Host.RunUntil(() => OnlineEntryJob.Current != screen, 120));
                Host.Step(3);
                Assert.True(OnlineEntryJob.Current.BeforeRace.gameObject.activeSelf);
                Assert.Equal("Online Cup", OnlineEntryJob.Current.RaceName.text);
            }
        }

        [Fact]
        public void EntryChecksClosedEntryThenTicketsThenAP()
        {
            var races = OnlineEntryJob.Races(entry);
            // Only 3 action points, fewer than the 5 an entry costs.
            var screen = open(3);
            screen.RaceSelect.Select(races["Night Stakes"]);
            // The checks run in this order: a closed race is refused first, then a horse without
            // tickets, and only then a lack of action points.
            OnlineEntryJob.Enter(screen, 2);
            Assert.StartsWith("[受付終了]", TackJob.PopupText());
            TackJob.PopupButton("OK");
            screen.RaceSelect.Select(races["Online Cup"]);
            OnlineEntryJob.Enter(screen, 2);
            Assert.StartsWith("[出走権不足]", TackJob.PopupText());
            TackJob.PopupButton("OK");
            OnlineEntryJob.Enter(screen, 1);
            // Short of action points, the ShortageAP scene opens and nothing is spent: horse 501
            // keeps 2 tickets, the points stay at 3 and the before-race view stays closed.
            Assert.True(SceneManager.GetSceneByName("ShortageAP").isLoaded);
            Assert.Equal(2, GameController.Instance.OnlineHorses.Get(501).RemainderRaceCount);
            Assert.Equal(3, GameController.Instance.User.ActionPoint);
            Assert.False(screen.BeforeRace.gameObject.activeSelf);
        }

        private static OnlineRaceHorseRegistrationView registration(params int[] ids)
        {
            Stage.Reset();
            var list = OnlineListsJob.Registration();
            Host.Step(1);
            var horses = lists["horses"].Select(OnlineEntryJob.OnlineHorse).ToList();
            for (int i = 0; i < ids.Length; i++)
            {
                // Each horse gets the next position, so the i-th id is shown as No.(i+1).
                list.AddHorse(horses.First(h => h.OnlineHorseId == ids[i]), i + 1);
            }
            return list;
        }

        [Fact]
        public void ListsShowHorsesFramesCountsAndAMemberRow()
        {
            var list = registration(501, 502);
            // SetHorseNum gives the "2/4" count, and AddFrame adds empty frames 3 and 4.
            list.SetHorseNum(2, 4);
            list.AddFrame(3, 4);
            Host.Step(1);
            Assert.Equal("[501 No.1 Kaze no Uta 1600-2400m, tickets 2] [502 No.2 Hoshi Maru 1600-2400m, tickets 0] [frame 3] [frame 4]; 2/4", OnlineListsJob.Entries(list));
            // ClearHorse removes the horses and the empty frames, while the count stays "2/4".
            list.ClearHorse();
            Host.Step(1);
            Assert.Equal("; 2/4", OnlineListsJob.Entries(list));

            // The member row reads the runner count from the race settings: with 10 runners, horse
            // number 9 is shown on frame 8.
            Turf.RaceManager.RaceParam = new Turf.RaceParam { HorseNum = 10 };
            var row = OnlineListsJob.Member();
            row.User = new Friend { Name = "Aoi", Level = 12, WearPattern = 3 };
            row.SetMemberData(new OnlineRaceMemberData { order = 1, horseNumber = 9, isUser = true });
            // The user's own row uses userFrame, a yellow row colour and black number text; order
            // 1 picks orderBg1.
            Assert.Equal("Aoi Lv.12, silk silk3, order1 on orderBg1, row RGBA(1.000, 0.847, 0.000, 1.000), number 9 on userFrame8 in RGBA(0.000, 0.000, 0.000, 1.000), clubMark0, invitation mark off",
                OnlineListsJob.Show(row));
            row.SetMemberData(new OnlineRaceMemberData { order = 2, horseNumber = 9 });
            // Another player's row uses the plain frame for the same number.
            Assert.Contains("number 9 on frame8 ", OnlineListsJob.Show(row));
        }

        [Fact]
        public void DeleteHorseRemovesOnlyTheFirstItemWithTheIdAndAClearForgetsEveryHorse()
        {
            var list = registration(501, 503, 501);
            list.DeleteHorse(new OnlineHorse { OnlineHorseId = 501 });
            Host.Step(1);
            // Only the first 501 is removed, and the others keep the numbers they were added with,
            // No.2 and No.3; " /" shows that no count was set.
            Assert.Equal("[503 No.2 Aki Sora 1600-2400m, tickets 5] [501 No.3 Kaze no Uta 1600-2400m, tickets 2]; /", OnlineListsJob.Entries(list));
            list.ClearHorse();
            var horse = lists["horses"].Select(OnlineEntryJob.OnlineHorse).First(h => h.OnlineHorseId == 503);
            // After a clear, a horse can be added and deleted again, leaving the list empty.
            list.AddHorse(horse, 1);
            list.DeleteHorse(horse);
            Host.Step(1);
            Assert.Equal("; /", OnlineListsJob.Entries(list));
        }

        [Fact]
        public void InvitationMarkOnlyForAWaitingNonUserWithoutAClub()
        {
            Stage.Reset();
            Turf.RaceManager.RaceParam = new Turf.RaceParam { HorseNum = 8 };
            var row = OnlineListsJob.Member();
            var mark = row.transform.Find("WaitsForInvitation").gameObject;
            // The mark shows only for a waiting player who is neither the user nor in a club; each
            // of the next rows breaks one of these and hides it.
            row.SetMemberData(new OnlineRaceMemberData { order = 2, horseNumber = 2, waitsForInvitation = true });
            Assert.True(mark.activeSelf);
            row.SetMemberData(new OnlineRaceMemberData { order = 2, horseNumber = 2, waitsForInvitation = true, isUser = true });
            Assert.False(mark.activeSelf);
            row.SetMemberData(new OnlineRaceMemberData { order = 2, horseNumber = 2, waitsForInvitation = true, clubId = 41 });
            Assert.False(mark.activeSelf);
            row.SetMemberData(new OnlineRaceMemberData { order = 2, horseNumber = 2 });
            Assert.False(mark.activeSelf);
        }
    }
}
