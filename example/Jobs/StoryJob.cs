/*
 * Drives a conversation scene built from plain GameObjects through each story event in a JSON
 * input, and prints what the screen shows at every step. Build wires a ConversationView's
 * serialized fields by name through Stage.Set and gives a ConversationController that view. Run
 * starts each event with PlayEvent and loops until the event's observable completes. On each pass
 * it takes the controller's newest log entry as the current line, lets PlayLine step frames until
 * the line is fully typed, then taps OnNext to advance. On an event's last line, Effects opens and
 * closes the backlog and, when the case names them, plays the subtitle, continue, clear and reward
 * effects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drabelor;
using Drabelor.Sound;
using Drabelor.UI;
using Newtonsoft.Json.Linq;
using TMPro;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J14: story events played line by line through ConversationController and ConversationView.
    /// </summary>
    public static class StoryJob
    {
        public const string Name = "story";
        public const string About = "J14: a story event line by line: name plates, typing, choices, background, backlog, shake, title effects";

        /// <summary>
        /// The conversation scene's objects, as the scene would hold them.
        /// </summary>
        public class Scene
        {
            /// <summary>
            /// These fields keep the objects Build creates, so Run, PlayLine and Effects can read
            /// what the view changed on screen without reaching into the view's private fields.
            /// </summary>
            public ConversationController Controller;
            public ConversationView View;
            public Canvas Canvas;
            public Text Message;
            public Text[] Names;
            public GameObject Choices;
            public Text[] ChoiceTexts;
            public TextureLoader Background;
            public CanvasGroup BackLog;
            public Transform LogContent;
            public GameObject TitleObj;
            public Text Clear;
            public PopupAnimation Result;

            /// <summary>
            /// Only active children of the backlog content are counted. The log item template is
            /// made under the root, not under LogContent, so it is never among them.
            /// </summary>
            public int LogItems { get { return this.LogContent.Cast<Transform>().Count(t => t.gameObject.activeSelf); } }
        }

        /// <summary>
        /// Builds the conversation scene under a root of its own. The story title's Opening plays
        /// for 2 s, then the animator goes back to Default; a place's entry or exit plays for 1 s,
        /// then it stands by.
        /// </summary>
        public static Scene Build()
        {
            // Lengths are registered on Host before any Animator here exists, so the place
            // animators built below and the title animator both follow them.
            Host.RegisterStateLength("Opening", 2f);
            foreach (var effect in new[] { "in", "out", "slide_in", "slide_out" })
            {
                Host.RegisterStateLength(effect, 1f, "standby");
            }
            var s = new Scene();
            var root = Stage.Go("Conversation");
            // Root and controller stay inactive while they are wired, so their components wake
            // only at the end, after every field has been set.
            root.SetActive(false);
            s.View = root.AddComponent<ConversationView>();
            var controller = Stage.Go("ConversationController");
            controller.SetActive(false);
            s.Controller = controller.AddComponent<ConversationController>();
            // The controller reaches the view only through its private "view" field, which is set
            // by name.
            Stage.Set(s.Controller, "view", s.View);
            var t = root.transform;
            s.Canvas = root.AddComponent<Canvas>();
            s.Message = Stage.Text("Message", t);
            // There are two plates, each with a Name text under its own NamePlate object. PlayLine
            // judges a plate's visibility from the text's parent.
            s.Names = new[] { 0, 1 }.Select(i => Stage.Text("Name", Stage.Go("NamePlate" + i, t).transform)).ToArray();
            s.Choices = Stage.Go("Choices", t);
            // Each choice is a ChoiceN object holding an Image frame with a Label text. PlayLine
            // checks the label's parent.parent, the ChoiceN object, to list only visible choices.
            var frames = new[] { 0, 1 }.Select(i => Stage.Add<Image>("Frame", Stage.Go("Choice" + i, s.Choices.transform).transform)).ToArray();
            s.ChoiceTexts = frames.Select(f => Stage.Text("Label", f.transform)).ToArray();
            var pool = Stage.Go("CharaPool", t).transform;
            // Slot 0 is left null, which puts Chara001 and Chara002 at indices 1 and 2.
            var charas = new[] { null, Chara("Chara001", pool), Chara("Chara002", pool) };
            // Four place anchors, each with its own Animator, all started in "standby", the state
            // that entry and exit effects return to.
            var anchors = Enumerable.Range(0, 4).Select(i => Stage.Go("Place" + i, t).transform).ToArray();
            var places = anchors.Select(a => a.gameObject.AddComponent<Animator>()).ToArray();
            foreach (var place in places)
            {
                place.Play("standby");
            }
            s.Background = Stage.Add<TextureLoader>("Background", t);
            s.BackLog = Stage.Add<CanvasGroup>("BackLog", t);
            s.LogContent = Stage.Go("Content", Stage.Go("Viewport", s.BackLog.transform).transform).transform;
            // The template is built outside LogContent and deactivated, so LogItems and Effects,
            // which read only active children of LogContent, never count it.
            var logItem = Stage.Go("LogItem", t);
            var logView = logItem.AddComponent<ConversationLogItemView>();
            Stage.Set(logView, "charaName", Stage.Text("Name", logItem.transform));
            Stage.Set(logView, "message", Stage.Text("Message", logItem.transform));
            logItem.SetActive(false);
            s.TitleObj = Stage.Go("StoryTitle", t);
            s.Clear = Stage.Text("ClearText", s.TitleObj.transform);
            s.Result = Stage.Add<PopupAnimation>("StoryResult", t);
            // The result popup starts inactive; Effects later prints its activeSelf to show
            // whether StopStoryResult hid it again.
            s.Result.gameObject.SetActive(false);
            var items = new[] { 0, 1 }.Select(i => Stage.Add<ItemIconView>("Item" + i, s.Result.transform)).ToList();
            items.ForEach(i => { Stage.Set(i, "itemName", Stage.Text("Name", i.transform)); Stage.Set(i, "num", Stage.Text("Num", i.transform)); });
            // Keys are the view's serialized field names, and the loop below assigns each value
            // with Stage.Set. The title texts are passed as one-element arrays and the reward
            // items as a List.
            var fields = new Dictionary<string, object>
            {
                { "canvas", s.Canvas }, { "messageText", s.Message }, { "charaNames", s.Names },
                { "selectButtonWindow", s.Choices }, { "selectText", Stage.Text("Question", s.Choices.transform) }, { "selectButtons", frames },
                { "skipToggle", Stage.Add<Toggle>("Skip", t) }, { "logButton", Stage.Go("LogButton", t) },
                { "charaPool", pool }, { "charaObjs", charas }, { "charaAnchors", anchors },
                { "charaAnims", places },
                { "background", s.Background }, { "backLogGroup", s.BackLog }, { "logItemContent", s.LogContent }, { "logItemTemplate", logItem },
                { "screen", Stage.Go("Screen", t) }, { "storyTitleAnim", s.TitleObj.AddComponent<Animator>() }, { "storyTitleObj", s.TitleObj },
                { "storyTitleText", new[] { Stage.Add<TextMeshProUGUI>("Title", s.TitleObj.transform) } },
                { "storyTitleNumText", new[] { Stage.Add<TextMeshProUGUI>("TitleNum", s.TitleObj.transform) } },
                { "clearText", s.Clear }, { "subStoryTitleText", Stage.Add<TextMeshProUGUI>("SubTitle", t) },
                { "storyResult", s.Result }, { "storyResultItems", items }, { "storyContinueText", Stage.Text("Continue", t) },
            };
            foreach (var field in fields)
            {
                Stage.Set(s.View, field.Key, field.Value);
            }
            // Root goes active before the controller, so the view's components wake before the
            // controller that refers to them.
            root.SetActive(true);
            controller.SetActive(true);
            return s;
        }

        /// <summary>
        /// The character is a child of the pool with its own Animator. The cast throws unless
        /// Stage.Go's object carries a RectTransform.
        /// </summary>
        private static RectTransform Chara(string name, Transform pool)
        {
            var chara = Stage.Go(name, pool);
            chara.AddComponent<Animator>();
            return (RectTransform)chara.transform;
        }

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "story.json");
            // Stage.Reset and AssetLoader.Release clear what an earlier job left behind before
            // Build makes a fresh scene.
            Stage.Reset();
            VELBEVEX.AssetBundle.AssetLoader.Release();
            var s = Build();
            Stage.Print("backlog pressed before any line:");
            // The backlog is opened with an empty Logs list first. The printout shows whether
            // blocksRaycasts went on and how many items appeared.
            s.View.OpenBackLog(s.Controller.Logs);
            Stage.Print("  backlog " + (s.BackLog.blocksRaycasts ? "open" : "stays closed") + ", " + s.LogItems + " items");
            foreach (var story in input["cases"])
            {
                Stage.Print("event " + story["event"] + " at " + Time.time.ToString("0.0") + " s:");
                var ended = false;
                // The completion callback sets ended, which ends the loop below. The OnNext
                // handler only prints whether the canvas is enabled when the event emits.
                s.Controller.PlayEvent((string)story["event"]).Subscribe(_ => Stage.Print("  event ended, canvas " + (s.Canvas.enabled ? "shown" : "hidden")), () => ended = true);
                var title = story["title"];
                while (!ended)
                {
                    // The newest log entry is taken as the line on screen. It is read again after
                    // every tap.
                    var line = s.Controller.Logs.Last();
                    Stage.Print("line " + line.MessageId + ":");
                    var tapAt = story["tapAt"] != null && (int)story["tapAt"][0] == line.MessageId ? (int)story["tapAt"][1] : -1;
                    PlayLine(s, line, tapAt);
                    // A line containing [NONE] plays the case's title, when it has one, with
                    // title[0] and title[1]. The loop then continues without a tap.
                    if (line.Message.Contains("[NONE]") && title != null)
                    {
                        // Called within a frame's Update, as the game's own calls are.
                        Observable.TimerFrame(0).Subscribe(_ => s.View.PlayStoryTitle((string)title[0], (string)title[1]));
                        // The title's end is detected as the controller logging a different last
                        // line, not from the animator's state.
                        Host.RunUntil(() => s.Controller.Logs.Last() != line, 600);
                        Stage.Print("  title " + s.Clear.text + " " + (s.TitleObj.activeSelf ? "shown" : "hidden") + "; its Opening ended at " + Time.time.ToString("0.0") + " s and moved on");
                        continue;
                    }
                    // Effects run only on the event's last line: the largest MessageId among Datas
                    // whose Tag equals the event name.
                    if (s.Controller.Logs.Last().MessageId == s.Controller.Datas.Where(d => d.Tag == (string)story["event"]).Max(d => d.MessageId))
                    {
                        Effects(s, story);
                    }
                    Stage.Print("  tap");
                    // After OnNext, one step gives the controller the chance to log the next line
                    // or complete the event.
                    s.Controller.OnNext();
                    Host.Step();
                    // If the event is still running and no new line was logged, the tap arrived
                    // while characters were animating. Frames run until IsPlayingAnim turns false,
                    // and the tap is repeated once.
                    if (!ended && s.Controller.Logs.Last() == line)
                    {
                        Host.RunUntil(() => !s.View.IsPlayingAnim, 600);
                        Stage.Print("  no next line while the characters move; they stand by at " + Time.time.ToString("0.0") + " s: tap");
                        s.Controller.OnNext();
                        Host.Step();
                    }
                }
            }
        }

        /// <summary>
        /// Steps until the line stands whole, tapping once when tapAt characters show, and prints
        /// what the screen shows.
        /// </summary>
        public static void PlayLine(Scene s, ConversationData line, int tapAt)
        {
            // typed records each distinct non-empty state of the message text, in order, so the
            // printout shows how the typing progressed.
            var typed = new List<string>();
            Host.RunUntil(() =>
            {
                // A state is added only when it differs from the last one recorded. The empty text
                // before typing starts is skipped.
                if (typed.LastOrDefault() != s.Message.text && s.Message.text != string.Empty)
                {
                    typed.Add(s.Message.text);
                }
                // The "(tap)" marker is added before OnNext, so the record shows which typed
                // states came before the tap. With tapAt 2, the marker follows the second state.
                if (typed.Count == tapAt)
                {
                    typed.Add("(tap)");
                    s.Controller.OnNext();
                }
                // Stepping stops once the message text equals the line's full message.
                return s.Message.text == line.Message;
            }, 600);
            // The full text is appended only if it is not already last, for example when the tap
            // marker was added on the same frame the text completed.
            if (typed.Last() != s.Message.text)
            {
                typed.Add(s.Message.text);
            }
            Stage.Print("  typed: " + string.Join(" | ", typed));
            // A plate counts as shown when its NamePlate parent object is active.
            var plates = new[] { 0, 1 }.Where(i => s.Names[i].transform.parent.gameObject.activeSelf).Select(i => "plate " + i + " " + s.Names[i].text);
            Stage.Print("  name: " + (plates.Any() ? string.Join(", ", plates) : "none") + "; canvas " + (s.Canvas.enabled ? "shown" : "hidden")
                + "; background " + (s.Background.gameObject.activeSelf ? s.Background.GetComponent<Image>().sprite.name : "hidden"));
            if (s.Choices.activeSelf)
            {
                Stage.Print("  choices: " + string.Join(" / ", s.ChoiceTexts.Where(c => c.transform.parent.parent.gameObject.activeSelf).Select(c => c.text)));
            }
            // With MessageEffect 1, the text position is printed, 3.1 s of frames run, and the
            // position is printed again, so the shake's movement and its end both show.
            if (line.MessageEffect == 1)
            {
                Stage.Print("  shaking: text at " + s.Message.transform.localPosition);
                Host.Run(3.1f);
                Stage.Print("  after 3 s: text at " + s.Message.transform.localPosition);
            }
        }

        /// <summary>
        /// The backlog and, when the input names them, the story effects over the last line.
        /// </summary>
        private static void Effects(Scene s, JToken story)
        {
            // The backlog gets the full log; two steps pass before its items are read.
            s.View.OpenBackLog(s.Controller.Logs);
            Host.Step(2);
            // Each active backlog item is printed as all of its texts joined by spaces.
            Stage.Print("  backlog " + (s.BackLog.blocksRaycasts ? "open" : "closed") + ": " + string.Join(" / ", s.LogContent.Cast<Transform>().Where(i => i.gameObject.activeSelf).Select(i => string.Join(" ", i.GetComponentsInChildren<Text>().Select(x => x.text)))));
            s.View.CloseBackLog();
            Stage.Print("  backlog " + (s.BackLog.blocksRaycasts ? "open" : "closed"));
            // Without a subtitle, only the backlog is shown. With one, "continue" and "reward" are
            // read from the case without checks, so the case must carry both.
            if (story["subtitle"] == null)
            {
                return;
            }
            s.View.PlayStorySubTitle((string)story["subtitle"]);
            Host.Run(2f);
            s.View.StoryContinue((string)story["continue"]);
            Host.Step();
            // The continue text is read back from the message Text after one step.
            Stage.Print("  continue: " + s.Message.text);
            s.View.StoryClear();
            // Each reward entry's name and num become an ItemParam for PlayStoryResult.
            s.View.PlayStoryResult(story["reward"].Select(r => new ItemParam { Name = (string)r["name"], Num = (int)r["num"] }).ToList());
            Host.Run(0.5f);
            Stage.Print("  reward shown: " + string.Join(", ", s.Result.GetComponentsInChildren<ItemIconView>().Select(i => string.Join(" ", i.GetComponentsInChildren<Text>().Select(x => x.text)))) + "; skip allowed: " + s.View.IsSkip);
            // After StopStoryResult, half a second passes before the popup's active state is
            // printed.
            s.View.StopStoryResult();
            Host.Run(0.5f);
            Stage.Print("  reward shown: " + s.Result.gameObject.activeSelf);
        }
    }
}
