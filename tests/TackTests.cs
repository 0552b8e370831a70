/*
 * Tests the tack editor opened from Home or ClubHome, using the same stored input each time. open
 * rebuilds the screen and steps three frames so the stored values are shown; parts are changed
 * through TackJob.Part and buttons are pressed by name. A server helper, disposed by using,
 * captures requests, popup text is read through the job, and preview refreshes are counted from
 * Unity log messages. The tests cover sends, club money checks, the club toggle's failure path,
 * the zoom rule and clamping.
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
    /// J10 the tack editor: a submit from Home, the club branch and its tack toggle, the zoom rule,
    /// the clamping.
    /// </summary>
    public class TackTests
    {
        /// <summary>
        /// Read once and shared; each open builds from it again, so changes made in one test do not
        /// carry over.
        /// </summary>
        private static readonly JObject input = Stage.Json(new string[0], "tack.json");

        /// <summary>
        /// from names the scene the editor was opened from, and the submit path differs between
        /// Home and ClubHome.
        /// </summary>
        private static HorseLooksSelectView open(string from, long? money = null)
        {
            Stage.Reset();
            var screen = TackJob.Build(input, from, money);
            Host.Step(3);
            return screen;
        }

        [Fact]
        public void SubmitFromHomeWritesTheUsersTackSendsItAndGoesHome()
        {
            using (var server = TackJob.Server())
            {
                var screen = open("Home");
                TackJob.Part(screen, "bandage").Value = 6;
                TackJob.Press(screen, "submitButton");
                Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "Home", 600, true));
                // Single fails if more than one request was sent.
                var sent = server.Requests.Single();
                Assert.Equal("UserEquipment", sent.Api);
                // One bandage value fills both the front and the rear fields, and earmuff keeps
                // its stored 4.
                Assert.Equal(6, (int)sent.Body["bandage_f"]);
                Assert.Equal(6, (int)sent.Body["bandage_r"]);
                Assert.Equal(4, (int)sent.Body["earmuff"]);
                Assert.Equal(6, GameController.Instance.User.BandageF);
            }
        }

        [Fact]
        public void ClubSubmitSaysUnchangedThenShortOfMoneyThenAsksAndNoLeavesTheClubTack()
        {
            var screen = open("ClubHome", 8000);
            // Submitting with nothing changed only gives a notice.
            TackJob.Press(screen, "submitButton");
            Assert.Contains("馬具が変更されていません", TackJob.PopupText());
            TackJob.PopupButton("OK");
            TackJob.Part(screen, "cheek").Value = 3;
            TackJob.Press(screen, "submitButton");
            // With 8000, the change to cheek 3 is refused as short of money.
            Assert.Contains("資金が 不足しています", TackJob.PopupText());
            TackJob.PopupButton("OK");
            ((User)GameController.Instance.User).SetMoney(10000);
            TackJob.Press(screen, "submitButton");
            // With 10000 the confirmation appears, and Cancel keeps the club's stored cheek of 2.
            Assert.Contains("変更を確定しますか？ (OK/Cancel)", TackJob.PopupText());
            TackJob.PopupButton("Cancel");
            Assert.Equal(2, GameController.Instance.Club.Cheek);
        }

        [Fact]
        public void TheClubTackToggleAsksForTheOppositeFlagAndAFailureGivesInputAndTheToggleBack()
        {
            using (var server = TackJob.Server())
            {
                var screen = open("ClubHome");
                // Requests to this API fail until Recover is called.
                server.Fail("ClubChangeHorseLooks", "maintenance");
                TackJob.Toggle(screen).OnSubmit();
                // Waits both for the request and for input to return to the screen.
                Assert.True(Host.RunUntil(() => server.Requests.Length == 1 && screen.GetComponent<CanvasGroup>().interactable, 600, true));
                // After the failure the toggle is back off and the user flag stays false.
                Assert.False(TackJob.Toggle(screen).isOn);
                Assert.False(GameController.Instance.User.IsClubHorseLooks);
                server.Recover("ClubChangeHorseLooks");
                TackJob.Toggle(screen).OnSubmit();
                Assert.True(Host.RunUntil(() => GameController.Instance.User.IsClubHorseLooks, 600, true));
                // The request carries the opposite of the old flag.
                Assert.True((bool)server.Requests.Last().Body["is_club_horse_looks"]);
            }
        }

        [Fact]
        public void OnlyABandageOtherThan1ZoomsInAndRandomFoldsIntoOneRefreshWithoutZooming()
        {
            var sets = 0;
            // Counts preview refreshes by the prefix of their log line.
            Application.LogCallback count = (text, stack, type) => sets += text.StartsWith("RacingSilks3dView: Aoi") ? 1 : 0;
            var screen = open("Home");
            Application.logMessageReceived += count;
            var preview = Object.FindObjectOfType<RacingSilks3dView>();
            Assert.False(preview.IsZoomed);
            TackJob.Part(screen, "bandage").Value = 6;
            // A bandage value other than 1 zooms in, and changing another part undoes the zoom.
            Assert.True(preview.IsZoomed);
            TackJob.Part(screen, "hood").Value = 4;
            Assert.False(preview.IsZoomed);
            TackJob.Part(screen, "bandage").Value = 9;
            // Setting bandage back to 1 also leaves the preview unzoomed.
            TackJob.Part(screen, "bandage").Value = 1;
            Assert.False(preview.IsZoomed);
            // Two steps let pending refreshes log before the count is reset.
            Host.Step(2);
            sets = 0;
            TackJob.Press(screen, "randomButton");
            // Random picks a bandage other than 1 yet does not zoom, and it refreshes the preview
            // only once.
            Assert.NotEqual(1, TackJob.Part(screen, "bandage").Value);
            Assert.False(preview.IsZoomed);
            Application.logMessageReceived -= count;
            Assert.Equal(1, sets);
        }

        [Fact]
        public void StoredTackShowsClampedTo1To15AndEveryPartRefreshesThePreview()
        {
            var screen = open("Home");
            // A stored 0 shows as 1 while the user value stays 0, and hood shows the top of the
            // range, 15.
            Assert.Equal(1, TackJob.Part(screen, "shadowRoll").Value);
            Assert.Equal(15, TackJob.Part(screen, "hood").Value);
            Assert.Equal(4, TackJob.Part(screen, "earMuff").Value);
            Assert.Equal(0, GameController.Instance.User.ShadowRoll);
            var shown = "";
            Application.LogCallback preview = (text, stack, type) => shown = text.StartsWith("RacingSilks3dView: Aoi") ? text : shown;
            Application.logMessageReceived += preview;
            TackJob.Part(screen, "earMuff").Value = 6;
            Host.Step(2);
            Application.logMessageReceived -= preview;
            // Changing a part refreshes the preview with the new value.
            Assert.Contains("ear muff 6", shown);
            // The club's tack is kept apart from the user's: its ear muff shows 2.
            Assert.Equal(2, TackJob.Part(open("ClubHome"), "earMuff").Value);
        }
    }
}
