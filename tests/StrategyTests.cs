/*
 * Checks the strategy screen: the race card, the running-style box with its comment, and the
 * tutorial ready messages. show loads the race from strategy.json with a chosen user horse, builds
 * and activates the presenter and runs half a second, while Unity log messages are collected for
 * the tutorial test. Toggles are pressed by name through the helper job. styles reads each horse's
 * committed style from RaceManager, so a test can tell a shown choice from a submitted one.
 */
using System.Collections.Generic;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Example;
using Turf;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J11 race strategy: the race card and the user horse's running style.
    /// </summary>
    public class StrategyTests
    {
        /// <summary>
        /// show clears this list, so it holds only the messages logged since the last screen was
        /// built.
        /// </summary>
        private static readonly List<string> logs = new List<string>();

        /// <summary>
        /// The shipped race (アオカゼ 逃げ, ベニスズメ 差し, シロタエ 先行) shown, with the given
        /// horse as the user's.
        /// </summary>
        private static StrategySelectPresenter show(int? userHorse, bool tutorial = false)
        {
            // userHorse indexes the race's horses, and null builds the screen with no user horse.
            Stage.Reset();
            logs.Clear();
            // Removing before adding keeps exactly one subscription across tests.
            Application.logMessageReceived -= log;
            Application.logMessageReceived += log;
            StrategyJob.SetRace(Stage.Json(new string[0], "strategy.json"), userHorse, tutorial);
            var presenter = StrategyJob.Build();
            presenter.gameObject.SetActive(true);
            Host.Run(0.5f);
            return presenter;
        }

        private static void log(string text, string stackTrace, LogType type)
        {
            logs.Add(text);
        }

        private static RunningStyleBoxView open(StrategySelectPresenter presenter)
        {
            var box = presenter.GetComponentInChildren<RunningStyleBoxView>(true);
            box.gameObject.SetActive(true);
            Host.Run(0.5f);
            return box;
        }

        /// <summary>
        /// Joins each horse's committed style in race order, which gives "R2 R4 R3" for the shipped
        /// race.
        /// </summary>
        private static string styles()
        {
            return string.Join(" ", RaceManager.HorseParams.Select(h => h.RunningStyle));
        }

        [Fact]
        public void TheUserHorsesStyleIsRecommendedAndASubmittedPickGoesToTheHorseAndTheCard()
        {
            var presenter = show(1);
            Assert.Equal("1 アオカゼ 北村 拓 逃げ 2番人気 / 2 ベニスズメ 川田 誠 差し 1番人気 / 3 シロタエ 松山 弘 先行 3番人気", StrategyJob.Card(presenter));
            var box = open(presenter);
            // The shown style and the recommended style both match the user horse's current style.
            Assert.Equal("差し (おすすめ 差し)", StrategyJob.Toggles(box));
            StrategyJob.Press(box, "R5");
            StrategyJob.Press(box, "submit");
            // Only the user horse, the second one, takes the submitted R5.
            Assert.Equal("R2 R5 R3", styles());
            presenter.transform.Find("RaceCard").gameObject.SetActive(false);
            // ViewRaceCard shows the card again and redraws it with the new style, displayed as
            // 追込.
            presenter.ViewRaceCard();
            Assert.True(presenter.transform.Find("RaceCard").gameObject.activeSelf);
            Assert.Contains("2 ベニスズメ 川田 誠 追込 1番人気", StrategyJob.Card(presenter));
        }

        [Fact]
        public void WithNoUserHorseNothingIsWiredToAHorse()
        {
            var presenter = show(null);
            var card = StrategyJob.Card(presenter);
            var box = open(presenter);
            StrategyJob.Press(box, "R6");
            StrategyJob.Press(box, "submit");
            // With no user horse, a submit leaves every style unchanged and the card is not
            // redrawn.
            Assert.Equal("R2 R4 R3", styles());
            Assert.Equal(card, StrategyJob.Card(presenter));
            presenter.ViewRaceCard();
            Assert.Equal(card, StrategyJob.Card(presenter));
            // No recommendation is shown and the jockey name is empty.
            Assert.Equal("最後方 (おすすめ )", StrategyJob.Toggles(box));
            Assert.Equal("", presenter.transform.Find("JockeyInfo").Find("Name").GetComponent<UnityEngine.UI.Text>().text);
        }

        [Fact]
        public void CancelPutsTheTogglesBackToTheCommittedStyle()
        {
            var box = open(show(1));
            StrategyJob.Press(box, "R1");
            // Cancel drops the unsubmitted R1 and restores the committed style.
            StrategyJob.Press(box, "cancel");
            Assert.Equal("差し (おすすめ 差し)", StrategyJob.Toggles(box));
            StrategyJob.Press(box, "submit");
            Assert.Equal("R2 R4 R3", styles());
        }

        [Fact]
        public void TheCommentAsksThenAgreesToAnotherStyleAndPraisesTheRecommendedOne()
        {
            var box = open(show(0));
            Assert.Equal("「戦法を変更しますか？」", StrategyJob.Comment(box));
            StrategyJob.Press(box, "R3");
            // Picking a different style asks for confirmation using that style's name, while
            // picking the recommended one praises it.
            Assert.Equal("「わかりました。先行で挑みたいと思います。よろしいですか？」", StrategyJob.Comment(box));
            StrategyJob.Press(box, "R2");
            Assert.Equal("「逃げですね。この馬にはこの戦法が一番あっていると思います。」", StrategyJob.Comment(box));
            StrategyJob.Press(box, "R3");
            // Cancel returns the toggles to R2, ready for the repeat-tap check.
            StrategyJob.Press(box, "cancel");
            // Tapping the style already on keeps it on and still answers, with a sound.
            var sounds = 0;
            Host.Traced += text => sounds += text.StartsWith("sound ") ? 1 : 0;
            // The toggle that is already on stays on, plays one sound and gives the praise again.
            StrategyJob.Press(box, "R2");
            Assert.Equal(1, sounds);
            Assert.Equal("「逃げですね。この馬にはこの戦法が一番あっていると思います。」", StrategyJob.Comment(box));
        }

        [Fact]
        public void WhileTheTutorialRunsEachPopupIsReportedReadyOnceWhenOpenAndStill()
        {
            var presenter = show(1, true);
            // Building in tutorial mode reports only the first button as ready.
            Assert.Equal(new[] { "Tutorial ready: RunningStyleButton" }, logs.Where(l => l.StartsWith("Tutorial")));
            var box = open(presenter);
            box.gameObject.SetActive(false);
            // Reopening the box does not report its button a second time.
            open(presenter);
            Assert.Equal(new[] { "Tutorial ready: RunningStyleButton", "Tutorial ready: RunningStyleChangeButton" }, logs.Where(l => l.StartsWith("Tutorial")));
            open(show(1, false));
            // Without the tutorial, nothing is reported.
            Assert.DoesNotContain(logs, l => l.StartsWith("Tutorial"));
        }
    }
}
