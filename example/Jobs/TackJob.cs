/*
 * Runs the tack editor through each JSON case against a ServerStandIn.GameServer that the network
 * layer is pointed at. It prints what the screen shows, the popups, every request the server
 * received and the resulting tack. Build loads the user's and club's looks from the input, stores
 * the return scene under "*.HorseLooks.Back", and wires a HorseLooksSelectView and
 * HorseLooksSelectPresenter by field name. Run changes parts through the view's reactive
 * properties, presses buttons, makes the server fail an API and then recover, and finally submits
 * and waits until the active scene is the one it came from. The static printed counter keeps
 * PrintRequests from repeating requests within a case.
 */
using System;
using System.IO;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Newtonsoft.Json.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J10: the tack editor (HorseLooksSelectPresenter) for the owner from Home and for the club
    /// from ClubHome, with its 3D preview, the popups and the server calls.
    /// </summary>
    public static class TackJob
    {
        public const string Name = "tack";
        public const string About = "J10: the tack editor for the owner and the club, with the server stand-in";

        /// <summary>
        /// Each name is used three ways: as the view's field prefix (part + "Text"), as the child
        /// object's name read by Shown, and, capitalised, as the view's property read by Part.
        /// </summary>
        private static readonly string[] parts = { "shadowRoll", "blinker", "hood", "earMuff", "pacifier", "cheek", "bandage" };

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "tack.json");
            foreach (var c in input["cases"])
            {
                var from = (string)c["from"];
                Stage.Print("== from " + from + (c["money"] != null ? ", money " + c["money"] : string.Empty));
                Stage.Reset();
                // The using block disposes this case's server when the case ends.
                using (var server = Server())
                {
                    var screen = Build(input, from, (long?)c["money"]);
                    Host.Step(3);
                    Stage.Print("shown: " + Shown(screen));
                    // The key is optional; the unchanged submit runs only when the case sets it to
                    // true.
                    if ((bool?)c["submitUnchanged"] == true)
                    {
                        Stage.Print("submit with nothing changed:");
                        Press(screen, "submitButton");
                        Stage.Print("  popup: " + PopupText());
                        PopupButton("OK");
                    }
                    foreach (var pick in c["picks"])
                    {
                        Stage.Print("pick " + pick[0] + " " + pick[1] + ":");
                        // Writing the reactive property's Value changes the part directly; two
                        // steps let the screen follow.
                        Part(screen, (string)pick[0]).Value = (int)pick[1];
                        Host.Step(2);
                    }
                    // Home cases try the random button and a submit that fails. ClubHome cases
                    // without money try the club toggle while the server fails and again after it
                    // recovers.
                    if (from == "Home")
                    {
                        Stage.Print("random:");
                        Press(screen, "randomButton");
                        Host.Step(2);
                        Stage.Print("shown: " + Shown(screen));
                        server.Fail("UserEquipment", "maintenance");
                        Stage.Print("submit while the server fails:");
                        Press(screen, "submitButton");
                        // Frames run until the server has received at least one request, then half
                        // a second more before printing.
                        Host.RunUntil(() => server.Requests.Length > 0, 600, true);
                        Host.Run(0.5f, true);
                        PrintRequests(server);
                        server.Recover("UserEquipment");
                        // The screen != null check uses Unity's object comparison, which is false
                        // once the object has been destroyed.
                        Stage.Print("  still on the screen: " + (screen != null && screen.gameObject.activeInHierarchy));
                    }
                    else if (c["money"] == null)
                    {
                        server.Fail("ClubChangeHorseLooks", "maintenance");
                        Stage.Print("tap the club tack toggle while the server fails:");
                        Toggle(screen).OnSubmit();
                        // The wait is for a request beyond those already printed, so requests from
                        // earlier steps don't end it.
                        Host.RunUntil(() => server.Requests.Length > printed, 600, true);
                        Host.Run(0.5f, true);
                        PrintRequests(server);
                        server.Recover("ClubChangeHorseLooks");
                        Stage.Print("  input back: " + screen.GetComponent<CanvasGroup>().interactable + ", club tack toggle " + (Toggle(screen).isOn ? "on" : "off"));
                        Stage.Print("tap the club tack toggle:");
                        Toggle(screen).OnSubmit();
                        // Frames run until the user's IsClubHorseLooks flag is true, then one more
                        // step before printing.
                        Host.RunUntil(() => GameController.Instance.User.IsClubHorseLooks, 600, true);
                        Host.Step(1);
                        PrintRequests(server);
                        Stage.Print("  input back: " + screen.GetComponent<CanvasGroup>().interactable);
                    }
                    Stage.Print("submit:");
                    Press(screen, "submitButton");
                    // If the submit opened a popup, it is printed and answered with OK; PopupText
                    // returns null when no popup is open.
                    if (PopupText() != null)
                    {
                        Stage.Print("  popup: " + PopupText());
                        PopupButton("OK");
                    }
                    // When the case gives money, cancel is pressed after the submit.
                    if (c["money"] != null)
                    {
                        Stage.Print("cancel:");
                        Press(screen, "cancelButton");
                    }
                    // The case ends once the scene named by from is active.
                    Host.RunUntil(() => SceneManager.GetActiveScene().name == from, 600, true);
                    PrintRequests(server);
                    Stage.Print(from == "Home" ? "user tack: " + Tack(GameController.Instance.User) : "club tack: " + Tack(GameController.Instance.Club));
                }
            }
        }

        /// <summary>
        /// The server stand-in, with the game pointed at it.
        /// </summary>
        public static ServerStandIn.GameServer Server()
        {
            // The server gets the temp path and an empty JObject, and its ApiAddress becomes
            // NetworkManager's address so the game's calls reach it. printed is reset to 0 for
            // this new server's request list.
            var server = new ServerStandIn.GameServer(Path.GetTempPath(), new JObject());
            VELBEVEX.Network.NetworkManager.ServerAddress = server.ApiAddress;
            printed = 0;
            return server;
        }

        private static int printed;

        /// <summary>
        /// Prints what the server got since the last call.
        /// </summary>
        public static void PrintRequests(ServerStandIn.GameServer server)
        {
            // Only requests beyond the printed count are shown, and the count rises with each one,
            // so the next call starts where this one stopped.
            foreach (var request in server.Requests.Skip(printed))
            {
                printed++;
                Stage.Print("server got " + request.Api + " " + request.Body.ToString(Newtonsoft.Json.Formatting.None));
            }
        }

        /// <summary>
        /// The scene's tack editor, the user's and the club's state from the input, and where the
        /// screen was entered from. Loading "RacingSilks3D" builds the 3D preview.
        /// </summary>
        public static HorseLooksSelectView Build(JObject input, string from, long? money = null)
        {
            // Loading "RacingSilks3D" is registered to add a RacingSilks3dView.
            Host.RegisterScene("RacingSilks3D", () => Stage.Add<RacingSilks3dView>("RacingSilks3dView"));
            var game = GameController.Instance;
            var user = (Drabelor.UserData.User)game.User;
            var u = input["user"];
            user.Name = (string)u["name"];
            // A money argument, when given, overrides the input user's money.
            user.SetMoney(money ?? (long)u["money"]);
            user.IsEntry = (bool)u["entered"];
            user.WearPattern = (int)u["wear"];
            user.SleevePattern = (int)u["sleeve"];
            SetTack(user, u["tack"]);
            var club = (Club)game.Club;
            var c = input["club"];
            club.Id = (int)c["id"];
            club.ClubName = (string)c["name"];
            club.WearPattern = (int)c["wear"];
            club.SleevePattern = (int)c["sleeve"];
            SetTack(club, c["tack"]);
            // The scene named here is the one Run waits for after leaving the screen.
            game.InterSceneData.Set("*.HorseLooks.Back", from);

            // PopupJob.Build sets up the common popup that PopupText and PopupButton read.
            PopupJob.Build();
            var screen = Stage.Add<HorseLooksSelectView>("HorseLooksSelect");
            foreach (var part in parts)
            {
                Stage.Set(screen, part + "Text", Stage.Text(part, screen.transform));
            }
            foreach (var button in new[] { "cancelButton", "submitButton", "randomButton" })
            {
                Stage.Set(screen, button, Stage.Button(button, screen.transform));
            }
            var toggle = Stage.Add<Toggle>("ClubHorseLooks", screen.transform);
            // The club tack toggle starts inactive. Shown prints its state only while it is
            // active.
            toggle.gameObject.SetActive(false);
            Stage.Set(screen, "clubHorseLooks", toggle);
            Stage.Set(screen, "initialEntryGuide", Stage.Go("InitialEntryGuide", screen.transform));
            var presenter = screen.gameObject.AddComponent<HorseLooksSelectPresenter>();
            Stage.Set(presenter, "screenSwitch", Stage.Add<Toggle>("ScreenSwitch", screen.transform));
            // Every change to the toggle calls the presenter's ExecChangeHorseLooks.
            toggle.onValueChanged.AddListener(_ => presenter.ExecChangeHorseLooks());
            return screen;
        }

        private static void SetTack(object owner, JToken tack)
        {
            // The owner is dynamic so one method can fill both User and Club. The properties are
            // resolved at run time, and a missing one throws.
            dynamic o = owner;
            o.ShadowRoll = (int)tack["shadowRoll"];
            o.Blinker = (int)tack["blinker"];
            o.Hood = (int)tack["hood"];
            o.Earmuff = (int)tack["earMuff"];
            o.Pacifier = (int)tack["noseband"];
            o.Cheek = (int)tack["cheek"];
            // Both bandage properties take the single "bandage" value.
            o.BandageF = o.BandageR = (int)tack["bandage"];
        }

        private static string Tack(dynamic o)
        {
            return string.Format("shadow roll {0}, blinker {1}, hood {2}, ear muff {3}, noseband {4}, cheek {5}, bandage {6}/{7}",
                o.ShadowRoll, o.Blinker, o.Hood, o.Earmuff, o.Pacifier, o.Cheek, o.BandageF, o.BandageR);
        }

        public static IReactiveProperty<int> Part(HorseLooksSelectView screen, string part)
        {
            // Capitalising the first letter gives the property name, for example "shadowRoll"
            // becomes ShadowRoll. It is read by reflection and cast. A name with no such property
            // makes GetProperty return null, and GetValue then throws.
            return (IReactiveProperty<int>)typeof(HorseLooksSelectView).GetProperty(char.ToUpper(part[0]) + part.Substring(1)).GetValue(screen);
        }

        /// <summary>
        /// The ids the screen shows, the first-entry guide and the club tack toggle.
        /// </summary>
        public static string Shown(HorseLooksSelectView screen)
        {
            // Each part's value is read from its Text child, named after the part.
            var texts = parts.Select(p => p + " " + screen.transform.Find(p).GetComponent<Text>().text);
            var toggle = Toggle(screen);
            return string.Join(", ", texts) + "; first-entry guide " + (screen.transform.Find("InitialEntryGuide").gameObject.activeSelf ? "on" : "off")
                + (toggle.gameObject.activeSelf ? "; club tack toggle " + (toggle.isOn ? "on" : "off") : string.Empty);
        }

        public static Toggle Toggle(HorseLooksSelectView screen)
        {
            return screen.transform.Find("ClubHorseLooks").GetComponent<Toggle>();
        }

        public static void Press(HorseLooksSelectView screen, string button)
        {
            // Each press is followed by 20 steps, so the screen's response, server calls included,
            // can run before the caller reads anything.
            screen.transform.Find(button).GetComponent<Button>().OnSubmit();
            Host.Step(20);
        }

        /// <summary>
        /// The open popup's title, message and buttons, or null when none is open.
        /// </summary>
        public static string PopupText()
        {
            var view = CommonPopup.Instance.transform.Find("PopupView");
            // Returns null when the PopupView object is inactive or its PopupView reports that it
            // is not active.
            if (!view.gameObject.activeSelf || !view.GetComponent<PopupView>().IsActive)
            {
                return null;
            }
            // Only the OK and Cancel buttons that are active are listed.
            var buttons = new[] { "OK", "Cancel" }.Where(b => view.Find(b).gameObject.activeSelf);
            return "[" + view.Find("Title").GetComponent<Text>().text + "] " + view.Find("Message").GetComponent<Text>().text.Replace("\n", " ")
                + " (" + string.Join("/", buttons) + ")";
        }

        public static void PopupButton(string button)
        {
            // The button is submitted on the PopupView, followed by 20 steps, the same as Press.
            CommonPopup.Instance.transform.Find("PopupView").Find(button).GetComponent<Button>().OnSubmit();
            Host.Step(20);
        }
    }
}
