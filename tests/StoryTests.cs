/*
 * Exercises the story conversation scene and the year's-best-horse scene. Story builds a fresh
 * conversation scene and sends both host traces and Unity log messages into one static list, so a
 * test can check loaded textures, sounds and animator states after driving the controller or view
 * directly. Lines come either from a played event's log through the helper job or from Line and
 * are handed to the view. The year-horse test loads both scenes additively through registered
 * builders, then checks the hand-over between them and the cleanup when the conversation scene
 * unloads.
 */
using System.Collections.Generic;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Example;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using VELBEVEX.AssetBundle;
using Xunit;
using YearHorseData = VELBEVEX.Network.UserForwardWeeks.ResponseBody.BasicData.YearHorseData;

namespace Tests
{
    /// <summary>
    /// J14 story conversation and J19 year's best horse.
    /// </summary>
    public class StoryTests
    {
        /// <summary>
        /// All tests here share this list, and Story clears it, so it holds only what the current
        /// test causes.
        /// </summary>
        private static readonly List<string> traced = new List<string>();

        private static StoryJob.Scene Story()
        {
            Stage.Reset();
            AssetLoader.Release();
            traced.Clear();
            Host.Traced += traced.Add;
            // Removing before adding keeps a single log subscription even though every test calls
            // Story.
            Application.logMessageReceived -= log;
            Application.logMessageReceived += log;
            return StoryJob.Build();
        }

        private static void log(string text, string stack, LogType type)
        {
            traced.Add(text);
        }

        /// <summary>
        /// The pos flags go straight into MessagePos, and the name-plate test below shows which
        /// flags pick which plate.
        /// </summary>
        private static ConversationData Line(string name, string message, int speed, params bool[] pos)
        {
            return new ConversationData { CharaName = name, Message = message, Speed = speed, MessagePos = pos };
        }

        [Fact]
        public void StoryPlaysEachLineWithItsPlateSoundsBackgroundAndChoicesWaitingForMovingCharactersThenEnds()
        {
            var s = Story();
            var ended = false;
            s.Controller.PlayEvent("Story1").Subscribe(_ => { }, () => ended = true);
            // Plays out the most recently logged line; the -1 argument is passed through
            // unchanged.
            StoryJob.PlayLine(s, s.Controller.Logs.Last(), -1);
            Assert.Equal("ハナ", s.Names[0].text);
            Assert.True(s.Names[0].transform.parent.gameObject.activeSelf);
            Assert.Equal("farm", s.Background.GetComponent<UnityEngine.UI.Image>().sprite.name);
            // Hana's place is still moving in: the tap waits until it stands by.
            s.Controller.OnNext();
            Assert.Equal(1, s.Controller.MessageId);
            Assert.True(Host.RunUntil(() => !s.View.IsPlayingAnim, 60));
            // Two more lines follow, and the last one brings the choices and the barn background.
            s.Controller.OnNext();
            StoryJob.PlayLine(s, s.Controller.Logs.Last(), -1);
            s.Controller.OnNext();
            StoryJob.PlayLine(s, s.Controller.Logs.Last(), -1);
            Host.RunUntil(() => !s.View.IsPlayingAnim, 60);
            Assert.Equal(new[] { "見に行く", "待つ" }, s.ChoiceTexts.Select(t => t.text));
            Assert.Equal("barn", s.Background.GetComponent<UnityEngine.UI.Image>().sprite.name);
            // The farm background texture is traced as loaded exactly once over the whole run.
            Assert.Single(traced, t => t.Contains("texture/BG - farm"));
            Assert.Contains("sound bgm02", traced);
            Assert.Contains("sound se10", traced);
            // Tapping past the last line completes the event observable and hides the canvas.
            s.Controller.OnNext();
            Assert.True(ended);
            Assert.False(s.Canvas.enabled);
        }

        [Fact]
        public void TitleOpeningOverAHiddenLineMovesOnByItselfWhenItEnds()
        {
            var s = Story();
            // Story2 starts with its canvas off, and the title is played one frame later over the
            // hidden first line.
            s.Controller.PlayEvent("Story2");
            Assert.False(s.Canvas.enabled);
            Observable.TimerFrame(0).Subscribe(_ => s.View.PlayStoryTitle("はじまりの牧場", "第1話"));
            // At 1.9 s the title has not finished; by 2.1 s it has ended and moved on to the
            // second line by itself, turning the canvas on.
            Host.Run(1.9f);
            Assert.Equal(1, s.Controller.MessageId);
            Host.Run(0.2f);
            Assert.Equal(2, s.Controller.MessageId);
            Assert.True(s.Canvas.enabled);
        }

        [Fact]
        public void YearHorseShowsTheUsersBestHorseAfterItsTexturesThenPlaysYearHorse2AndCleansUpOnUnload()
        {
            Stage.Reset();
            AssetLoader.Release();
            var game = GameController.Instance;
            game.User.Progress.Years = 3;
            // The year result names horse 12, which is the second horse added below, so the
            // expected index is 1.
            game.User.YearHorseResult = JsonUtility.FromJson<YearHorseData>("{\"horse_id\": 12}");
            game.RaceHorses.Add(new Horse { HorseParam = new Turf.RaceHorseParam { HorseId = 11, Name = "ハルカゼ" } });
            game.RaceHorses.Add(new Horse { HorseParam = new Turf.RaceHorseParam { HorseId = 12, Name = "ナツノヒ" } });
            StoryJob.Scene story = null;
            YearHorseJob.Scene year = null;
            var hiddenWhileLoading = false;
            Host.RegisterScene("Conversation", () => story = StoryJob.Build());
            Host.RegisterScene("YearHorse", () =>
            {
                year = YearHorseJob.Build(new[] { "texture/yearhorse/back", "texture/yearhorse/horse" });
                // Recorded while the scene is built: both textures are still loading and the
                // presenter is still hidden.
                hiddenWhileLoading = TextureLoader.LoadingCount == 2 && !year.Presenter.gameObject.activeSelf;
            });
            SceneManager.LoadScene("Conversation", LoadSceneMode.Additive);
            SceneManager.LoadScene("YearHorse", LoadSceneMode.Additive);
            Assert.True(Host.RunUntil(() => year != null && year.Presenter.gameObject.activeSelf, 60));
            Assert.True(hiddenWhileLoading);
            Assert.Equal(1, game.RaceHorses.CurrentIndex);
            Assert.Equal(new[] { "ナツノヒ", "3" }, new[] { year.HorseName.text, year.Year.text });
            // The effect appears between 0.95 s and 1.05 s after the horse is shown.
            Host.Run(0.95f);
            Assert.False(year.Effect.activeSelf);
            Host.Run(0.1f);
            Assert.True(year.Effect.activeSelf);
            // Submitting hides Next and sets the conversation controller's event id to 3.
            year.Next.OnSubmit();
            Assert.False(year.Next.gameObject.activeSelf);
            Assert.Equal(3, story.Controller.EventId);
            // Unloading the conversation scene clears the year result and unloads YearHorse within
            // three steps.
            SceneManager.UnloadSceneAsync("Conversation");
            Host.Step(3);
            Assert.Null(game.User.YearHorseResult);
            Assert.False(SceneManager.GetSceneByName("YearHorse").isLoaded);
            game.User.YearHorseResult = new YearHorseData();
            // Loading and unloading an unrelated scene must leave a newly set result alone.
            SceneManager.LoadScene("Other", LoadSceneMode.Additive);
            Host.Step();
            SceneManager.UnloadSceneAsync("Other");
            Host.Step(2);
            Assert.NotNull(game.User.YearHorseResult);
        }

        [Fact]
        public void NamePlateFollowsTheSpeakersPlaceAndHidesWithoutAName()
        {
            var s = Story();
            var plates = s.Names.Select(n => n.transform.parent.gameObject).ToArray();
            // The fourth flag gives the second plate, the second and third flags give the first
            // plate, and an empty name hides both whatever flag is set.
            s.View.SetData(Line("ゲン", "a", 0, false, false, false, true), "a");
            Assert.Equal(new[] { false, true }, plates.Select(p => p.activeSelf));
            s.View.SetData(Line("ハナ", "a", 0, false, true, true, false), "a");
            Assert.Equal(new[] { true, false }, plates.Select(p => p.activeSelf));
            s.View.SetData(Line("", "a", 0, true, false, false, false), "a");
            Assert.Equal(new[] { false, false }, plates.Select(p => p.activeSelf));
        }

        [Fact]
        public void ACharacterSentBackToThePoolTakesItsAnimatorWithIt()
        {
            var s = Story();
            var line = Line("ハナ", "a", 0, false, true, false, false);
            // Two characters are placed, then swapped after Reset.
            line.CharaIds = new[] { 0, 1 };
            line.CharaEffects = new[] { 0, 0 };
            s.View.SetData(line, "a");
            s.View.Reset();
            line = Line("ハナ", "a", 0, true, false, false, false);
            line.CharaIds = new[] { 1, 0 };
            line.CharaEffects = new[] { 0, 0 };
            traced.Clear();
            s.View.SetData(line, "a");
            // After the swap, the only animator trace is the stay state for Chara001.
            Assert.Equal(new[] { "animator Chara001: stay" }, traced.Where(t => t.StartsWith("animator")));
        }

        [Fact]
        public void TypingKeepsEveryTagWholeAndATapShowsTheWholeLine()
        {
            var s = Story();
            // At speed 50 the text is typed step by step, and the loop records each distinct text
            // until IsNext is true.
            s.View.SetData(Line("ハナ", "a<b>c</b>d", 50, true, false, false, false), "a<b>c</b>d");
            var shown = new List<string>();
            Host.RunUntil(() =>
            {
                if (shown.LastOrDefault() != s.Message.text) shown.Add(s.Message.text);
                return s.View.IsNext;
            }, 60);
            // Every recorded text has its tags paired, and a tag is never cut in half.
            Assert.Equal(new[] { "", "<b></b>", "a<b></b>", "a<b>c</b>", "a<b>c</b>d" }, shown);
            s.View.SetData(Line("ハナ", "xyz", 50, true, false, false, false), "xyz");
            // After four steps the line is only partly typed; OnNextWait then shows it whole and
            // allows the next line.
            Host.Step(4);
            s.View.OnNextWait();
            Assert.Equal("xyz", s.Message.text);
            Assert.True(s.View.IsNext);
        }

        [Fact]
        public void BacklogRefusesAnEmptyLogAndHoldsOnlyTheGivenLines()
        {
            var s = Story();
            // An empty log is refused: the panel stays see-through and lets taps pass.
            s.View.OpenBackLog(new List<ConversationData>());
            Assert.False(s.BackLog.blocksRaycasts);
            Assert.Equal(0f, s.BackLog.alpha);
            s.View.OpenBackLog(new List<ConversationData> { Line("ハナ", "a", 0), Line("ゲン", "b", 0) });
            // A second open replaces the first list, so one item is shown, not three.
            s.View.OpenBackLog(new List<ConversationData> { Line("ハナ", "c", 0) });
            Assert.True(s.BackLog.blocksRaycasts);
            Assert.Equal(1, s.LogItems);
            s.View.CloseBackLog();
            Assert.False(s.BackLog.blocksRaycasts);
        }
    }
}
