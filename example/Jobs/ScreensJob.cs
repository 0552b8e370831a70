/*
 * Scripts ScreenSwitcher through a JSON list of steps and prints its state around each slide.
 * Build creates a root with a CanvasGroup, a Content transform of the input width holding one
 * child per screen, and Left and Right indicators, and wires them into the switcher. Shown reads
 * back the current index, each screen's local x and active state, the indicators and
 * CanvasGroup.interactable. Run prints once after a single Host.Step. For each step it then calls
 * the named switch method and compares the state halfway through the duration.
 */
using System.Linq;
using Drabelor.UI;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// J15: ScreenSwitcher pages through screens laid one content width apart.
    /// </summary>
    public static class ScreensJob
    {
        public const string Name = "screens";
        public const string About = "J15: ScreenSwitcher slides between screens, indicators at the ends";

        /// <summary>
        /// Every switch call and the waits in Run take this duration.
        /// </summary>
        private const float Duration = 0.5f;

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "screens.json");
            Stage.Reset();
            var switcher = Build((float)input["width"], input["screens"].Select(s => (string)s).ToArray());
            Host.Step();
            Stage.Print("after Start: " + Shown(switcher));
            foreach (var step in input["steps"])
            {
                var call = (string)step["call"];
                // SwitchScreen and the default branch call to.Value, which throws when the step
                // has no to; SwitchNext and SwitchPrev ignore it.
                var to = (int?)step["to"];
                Stage.Print(call + (to == null ? "" : "(" + to + ")") + ":");
                switch (call)
                {
                    case "SwitchScreen": switcher.SwitchScreen(to.Value, Duration); break;
                    case "SwitchNext": switcher.SwitchNext(Duration); break;
                    case "SwitchPrev": switcher.SwitchPrev(Duration); break;
                    // Any other call name, or a missing one, goes to
                    // SwitchScreenWithSkippingMiddle.
                    default: switcher.SwitchScreenWithSkippingMiddle(to.Value, Duration); break;
                }
                var before = Shown(switcher);
                Host.Run(Duration / 2);
                // If nothing differs 0.25 s after the call, the step is reported as unchanged and
                // the longer wait is skipped.
                if (Shown(switcher) == before)
                {
                    Stage.Print("  nothing changed");
                    continue;
                }
                Stage.Print("  sliding: " + Shown(switcher));
                // A further full duration makes 0.75 s in all, past the 0.5 s slide, before done
                // is printed.
                Host.Run(Duration);
                Stage.Print("  done: " + Shown(switcher));
            }
        }

        /// <summary>
        /// The scene: a switcher over a content of the given width holding one child per screen,
        /// with a left and a right indicator.
        /// </summary>
        public static ScreenSwitcher Build(float width, params string[] screens)
        {
            var root = Stage.Go("ScreenSwitcher");
            // Shown reads interactable from this CanvasGroup, so the root must have one.
            root.AddComponent<CanvasGroup>();
            var content = Stage.Go("Content", root.transform);
            ((RectTransform)content.transform).sizeDelta = new Vector2(width, 1200);
            foreach (var name in screens)
            {
                // Screens are created as children in input order.
                Stage.Go(name, content.transform);
            }
            var switcher = root.AddComponent<ScreenSwitcher>();
            Stage.Set(switcher, "content", content.transform);
            Stage.Set(switcher, "leftIndicator", Stage.Go("Left", root.transform));
            Stage.Set(switcher, "rightIndicator", Stage.Go("Right", root.transform));
            return switcher;
        }

        /// <summary>
        /// The current index, each screen (* when active) at its x, the indicators (&lt; and &gt;
        /// when shown) and whether the switcher takes input.
        /// </summary>
        public static string Shown(ScreenSwitcher switcher)
        {
            var root = switcher.transform;
            // The format is name, then * when active, then @ and local x, for example "A*@0 B@720"
            // with a width of 720.
            return "current " + switcher.CurrentScreen
                + ", screens " + string.Join(" ", switcher.Screens.Select(s => s.name + (s.gameObject.activeSelf ? "*" : "") + "@" + s.localPosition.x))
                + ", indicators " + (root.Find("Left").gameObject.activeSelf ? "<" : "-") + (root.Find("Right").gameObject.activeSelf ? ">" : "-")
                + ", interactable " + switcher.GetComponent<CanvasGroup>().interactable;
        }
    }
}
