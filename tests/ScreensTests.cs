/*
 * Checks screen paging, the common popup and the horse-and-jockey panel. Each is built through a
 * helper job, the host clock is stepped, and the tests compare positions, active flags or a
 * summary string. The paging tests share a four-screen switcher. The popup tests watch the game
 * controller, the session id, the event system and the loaded scenes to see what a close leaves
 * behind.
 */
using System;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Example;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J15 screen paging, J17 the common popup, J20 the horse and jockey panel.
    /// </summary>
    public class ScreensTests
    {
        /// <summary>
        /// Builds screens A to D placed 800 units apart after clearing the stage, then steps one
        /// frame so they reach their start positions before a test reads them.
        /// </summary>
        private static ScreenSwitcher switcher()
        {
            Stage.Reset();
            var switcher = ScreensJob.Build(800, "A", "B", "C", "D");
            Host.Step();
            return switcher;
        }

        [Fact]
        public void ScreenSwitcherSlidesEveryScreenThenShowsOnlyTheTarget()
        {
            var screens = switcher();
            Assert.Equal(new[] { 0f, 800, 1600, 2400 }, screens.Screens.Select(s => s.localPosition.x));
            // Halfway through a 0.5 s slide from screen 0 to screen 2, every screen on the path is
            // active and the group blocks input.
            screens.SwitchScreen(2, 0.5f);
            Host.Run(0.25f);
            Assert.Equal(new[] { true, true, true, false }, screens.Screens.Select(s => s.gameObject.activeSelf));
            Assert.False(screens.GetComponent<CanvasGroup>().interactable);
            Host.Run(0.5f);
            Assert.Equal(2, screens.CurrentScreen);
            // After the slide the target sits at 0 and the others keep their 800 spacing, so every
            // screen has moved by −1600.
            Assert.Equal(new[] { -1600f, -800, 0, 800 }, screens.Screens.Select(s => s.localPosition.x));
            Assert.Equal(new[] { false, false, true, false }, screens.Screens.Select(s => s.gameObject.activeSelf));
            Assert.True(screens.GetComponent<CanvasGroup>().interactable);
        }

        [Fact]
        public void ScreenSwitcherIgnoresTheSameOrAnOutOfRangeIndexAndHidesTheIndicatorAtEachEnd()
        {
            var screens = switcher();
            // The summary marks the current screen with * and lists each x position; at the first
            // screen only the forward indicator shows.
            Assert.Equal("current 0, screens A*@0 B@800 C@1600 D@2400, indicators ->, interactable True", ScreensJob.Shown(screens));
            var idle = ScreensJob.Shown(screens);
            // Each of these calls does nothing: the current index, a step back from 0, and index
            // 4, which is past the end.
            screens.SwitchScreen(0, 0.5f);
            screens.SwitchPrev(0.5f);
            screens.SwitchScreen(4, 0.5f);
            Host.Run(1f);
            Assert.Equal(idle, ScreensJob.Shown(screens));
            screens.SwitchScreen(3, 0.5f);
            Host.Run(1f);
            // At the last screen only the back indicator remains, and the SwitchNext below leaves
            // the index at 3.
            Assert.Equal("current 3, screens A@-2400 B@-1600 C@-800 D*@0, indicators <-, interactable True", ScreensJob.Shown(screens));
            screens.SwitchNext(0.5f);
            Host.Run(1f);
            Assert.Equal(3, screens.CurrentScreen);
        }

        [Fact]
        public void SkippingTheMiddleSlidesOnlyTheTwoScreensAndEndsOnTheTarget()
        {
            var screens = switcher();
            screens.SwitchScreen(1, 0.5f);
            Host.Run(1f);
            // Going from B straight to D leaves only those two active mid-slide, and C stays
            // hidden.
            screens.SwitchScreenWithSkippingMiddle(3, 0.5f);
            Host.Run(0.25f);
            Assert.Equal(new[] { false, true, false, true }, screens.Screens.Select(s => s.gameObject.activeSelf));
            Host.Run(0.5f);
            Assert.Equal("current 3, screens A@-2400 B@-1600 C@-800 D*@0, indicators <-, interactable True", ScreensJob.Shown(screens));
        }

        [Fact]
        public void CommonPopupRunsTheChosenActionAndALoadErrorLeavesForTheTitle()
        {
            Stage.Reset();
            // The popup's OK path reaches the controller instance, so one is created before the
            // popup is built.
            new GameObject("GameController").AddComponent<GameController>();
            var user = GameController.Instance.User;
            VELBEVEX.Network.NetworkManager.SessionId = "session";
            var popup = PopupJob.Build();
            bool? chosen = null;
            // The subscription records the answer, so after Cancel the value must be false rather
            // than still null.
            popup.ShowMessageYesNoAsObservable("出走", "出走しますか？").Subscribe(yes => chosen = yes);
            Host.Run(0.5f);
            Assert.Equal("popup 「出走」 出走しますか？ [OK Cancel], EventSystem present", PopupJob.Shown(popup));
            PopupJob.Press(popup, "Cancel");
            Assert.False(chosen);
            Host.Run(0.5f);
            popup.ShowAssetBundleLoadError(new Exception("ダウンロードに失敗しました。"));
            Host.Run(0.5f);
            // Confirming a load error replaces the user, clears the session id, destroys the popup
            // and leaves only the Title scene loaded.
            PopupJob.Press(popup, "OK");
            Host.Run(1f);
            Assert.NotSame(user, GameController.Instance.User);
            Assert.Null(VELBEVEX.Network.NetworkManager.SessionId);
            // Unity's equality reports a destroyed object as null, so this assert checks that the
            // popup was destroyed.
            Assert.True(popup == null);
            Assert.Equal(new[] { "Title" }, Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name));
        }

        [Fact]
        public void CommonPopupRefusesWhileOneIsOpenAndDropsTheEventSystemItMadeOnClose()
        {
            Stage.Reset();
            var popup = PopupJob.Build();
            popup.ShowMessage("通信中", "しばらくお待ちください。");
            Host.Run(0.5f);
            var ran = false;
            // The call is refused because a popup is already open: it returns false and leaves the
            // open popup unchanged.
            Assert.False(popup.ShowMessageOnlyNoPopuped("確認", "出ません", () => ran = true));
            Assert.Equal("popup 「通信中」 しばらくお待ちください。 [no button], EventSystem present", PopupJob.Shown(popup));
            popup.CloseMessage();
            Host.Step();
            // Closing removes the event system the popup added, because none existed before it.
            Assert.Null(EventSystem.current);
            Assert.True(popup.ShowMessageOnlyNoPopuped("確認", "出ます", () => ran = true));
            Host.Run(0.5f);
            PopupJob.Press(popup, "OK");
            // The action given to the accepted popup runs when OK is pressed.
            Assert.True(ran);
        }

        [Fact]
        public void InfoPanelHandsHorseNumberAndJockeyToItsViews()
        {
            Stage.Reset();
            var panel = InfoPanelJob.Build();
            panel.PoppularityRank = 3;
            panel.HorseNumber = 5;
            panel.Horse = new Turf.RaceHorseParam { Name = "アオカゼ" };
            panel.Jockey = new Turf.JockeyParam { Name = "北村 拓", Rank = Turf.JockeyRank.A };
            // The panel combines popularity, horse number, name, and jockey with rank into one
            // summary.
            Assert.Equal("3番人気 | 5番 アオカゼ | 騎手 北村 拓 (A)", InfoPanelJob.Shown(panel));
        }
    }
}
