/*
 * Drives CommonPopup through a JSON list of steps, each naming a popup call with a title, a
 * message and optionally a button to press. Run adds a GameController object, builds the popup
 * with Build, and for each step makes the call, runs 0.5 s and prints the shown state. When the
 * step names a button, it also presses that button through Press, runs 1 s and prints again. Shown
 * reads the state back from the hierarchy, using the child names Build created, and notes whether
 * an EventSystem exists. The names of all loaded scenes are printed last.
 */
using System;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J17: the shared popup (CommonPopup) with its messages, choices and the two fixed popups.
    /// </summary>
    public static class PopupJob
    {
        public const string Name = "popup";
        public const string About = "J17: CommonPopup messages, yes/no, diamond shortage, asset bundle error";

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "popup.json");
            Stage.Reset();
            new GameObject("GameController").AddComponent<GameController>();
            var popup = Build();
            Show(popup);
            foreach (var step in input["steps"])
            {
                // A step without call gives null, which falls to the default branch.
                var call = (string)step["call"];
                string title = (string)step["title"], message = (string)step["message"];
                Stage.Print(call + ":");
                Action<string> ran = what => Stage.Print("  " + what);
                switch (call)
                {
                    case "ShowMessage":
                        // The OK action is passed only when the step presses a button; otherwise
                        // the overload without an action is called.
                        if (step["press"] == null) popup.ShowMessage(title, message);
                        else popup.ShowMessage(title, message, () => ran("OK action ran"));
                        break;
                    case "ShowMessageAsObservable":
                        // Both the emitted value and the completion are printed, so the output
                        // shows whether completion follows the emission.
                        popup.ShowMessageAsObservable(title, message).Subscribe(_ => ran("emitted"), () => ran("completed"));
                        break;
                    case "ShowMessageOnlyNoPopuped":
                        // The call's return value is printed before any press.
                        ran("returned " + popup.ShowMessageOnlyNoPopuped(title, message, () => ran("OK action ran")));
                        break;
                    case "ShowMessageYesNo":
                        popup.ShowMessageYesNo(title, message, () => ran("yes action ran"), () => ran("no action ran"));
                        break;
                    case "ShowMessageYesNoAsObservable":
                        // The emitted bool is printed as True or False.
                        popup.ShowMessageYesNoAsObservable(title, message).Subscribe(yes => ran("emitted " + yes));
                        break;
                    case "ShortageDiamond":
                        popup.ShortageDiamond();
                        break;
                    case "ShowAssetBundleLoadError":
                        popup.ShowAssetBundleLoadError(new Exception(message));
                        break;
                    default:
                        // Any call name not listed above closes the popup instead.
                        popup.CloseMessage();
                        break;
                }
                // The state is printed only after this run, and after the longer run that follows
                // a press.
                Host.Run(0.5f);
                Show(popup);
                if (step["press"] != null)
                {
                    Press(popup, (string)step["press"]);
                    Host.Run(1f);
                    Show(popup);
                }
            }
            Stage.Print("scenes: " + string.Join(", ", Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name)));
        }

        /// <summary>
        /// The scene: the shared popup with its black board and its (closed) popup view holding a
        /// title, a message, an OK and a cancel button.
        /// </summary>
        public static CommonPopup Build()
        {
            var root = Stage.Go("CommonPopup");
            var view = Stage.Go("PopupView", root.transform);
            // The view starts inactive, so Shown reports the popup as closed until a call
            // activates it.
            view.SetActive(false);
            var popupView = view.AddComponent<PopupView>();
            Stage.Set(popupView, "title", Stage.Text("Title", view.transform));
            Stage.Set(popupView, "message", Stage.Text("Message", view.transform));
            Stage.Set(popupView, "okButton", Stage.Button("OK", view.transform));
            Stage.Set(popupView, "cancelButton", Stage.Button("Cancel", view.transform));
            var popup = root.AddComponent<CommonPopup>();
            Stage.Set(popup, "blackBoard", Stage.Add<Image>("BlackBoard", root.transform));
            Stage.Set(popup, "popupView", popupView);
            return popup;
        }

        /// <summary>
        /// Taps the popup's OK or Cancel button.
        /// </summary>
        public static void Press(CommonPopup popup, string button)
        {
            Stage.Print("  press " + button);
            // The button is looked up by child name, so button must be OK or Cancel. Unity's
            // Button.OnSubmit fires onClick only when the button is active and interactable.
            popup.transform.Find("PopupView").Find(button).GetComponent<Button>().OnSubmit();
        }

        public static string Shown(CommonPopup popup)
        {
            // Unity's overloaded equality also treats a destroyed popup as null here.
            if (popup == null)
            {
                return "popup gone";
            }
            var view = popup.transform.Find("PopupView");
            if (!view.gameObject.activeSelf)
            {
                return "popup closed" + eventSystem();
            }
            // Only buttons whose own object is active are listed; with none, "no button" is
            // printed.
            var buttons = new[] { "OK", "Cancel" }.Where(b => view.Find(b).gameObject.activeSelf).ToArray();
            // Line breaks are removed from the message so each state prints on one line.
            return "popup 「" + view.Find("Title").GetComponent<Text>().text + "」 " + view.Find("Message").GetComponent<Text>().text.Replace("\n", "")
                + " [" + (buttons.Length == 0 ? "no button" : string.Join(" ", buttons)) + "]"
                + eventSystem();
        }

        private static string eventSystem()
        {
            return EventSystem.current == null ? ", no EventSystem" : ", EventSystem present";
        }

        private static void Show(CommonPopup popup)
        {
            Stage.Print("  " + Shown(popup));
        }
    }
}
