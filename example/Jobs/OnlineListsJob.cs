/*
 * Runs a JSON-scripted scenario against the horse registration list and then against member rows,
 * printing what the scene shows after each change. Run builds the list with Registration, adds the
 * input horses in order, sets the counts and adds a frame, then prints the contents after each
 * delete, after a clear, and around each add-then-delete pair. Entries reads that state back from
 * the scene hierarchy under Contents, Numerator and Denominator, not from the view's own fields.
 * The member part sets a field size on the shared RaceManager, then builds one row per member with
 * Member and prints it through Show, which reads back the images, texts and colours the row wrote.
 */
using System.Collections.Generic;
using System.Linq;
using Drabelor;
using Drabelor.UI;
using Drabelor.UserData;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// J13: the list of horses entered in an online race (OnlineRaceHorseRegistrationView) and the
    /// rows of its member list (OnlineMemberItemView).
    /// </summary>
    public static class OnlineListsJob
    {
        public const string Name = "online-lists";
        public const string About = "J13: the online race's list of horses entered and its member rows";

        public static void Run(string[] args)
        {
            var input = Stage.Json(args, "online-lists.json");
            Stage.Reset();
            var list = Registration();
            Host.Step(1);
            // OnlineEntryJob.OnlineHorse converts each input element, and the list keeps input
            // order; the later deletes and re-adds pass these same instances back.
            var horses = input["horses"].Select(OnlineEntryJob.OnlineHorse).ToList();
            var capacity = (int)input["capacity"];
            for (int i = 0; i < horses.Count; i++)
            {
                // Positions are one-based, so three horses are added as AddHorse(h0, 1),
                // AddHorse(h1, 2) and AddHorse(h2, 3).
                list.AddHorse(horses[i], i + 1);
            }
            list.SetHorseNum(horses.Count, capacity);
            // The frame goes one past the last horse; with 3 horses and capacity 8 this is
            // AddFrame(4, 8).
            list.AddFrame(horses.Count + 1, capacity);
            Host.Step(1);
            Stage.Print("entered: " + Entries(list));
            foreach (int id in input["delete"])
            {
                // An id that matches no input horse still makes a call, with a new OnlineHorse
                // that carries only that id, so deleting an unknown horse is printed too.
                list.DeleteHorse(horses.FirstOrDefault(h => h.OnlineHorseId == id) ?? new OnlineHorse { OnlineHorseId = id });
                Host.Step(1);
                Stage.Print("delete " + id + ": " + Entries(list));
            }
            list.ClearHorse();
            Host.Step(1);
            Stage.Print("clear: " + Entries(list));
            foreach (int id in input["again"])
            {
                // First, unlike the FirstOrDefault above, throws when an id is not among the input
                // horses, so every id under again must name an input horse.
                list.AddHorse(horses.First(h => h.OnlineHorseId == id), 1);
                Host.Step(1);
                Stage.Print("add " + id + " again: " + Entries(list));
                // Each re-added horse is deleted straight away, so the two prints show the list
                // with and without that one horse.
                list.DeleteHorse(horses.First(h => h.OnlineHorseId == id));
                Host.Step(1);
                Stage.Print("delete " + id + ": " + Entries(list));
            }

            // RaceParam is replaced as a whole object, with only HorseNum set; the heading prints
            // RaceManager.HorseNum after the assignment, not fieldSize itself.
            Turf.RaceManager.RaceParam = new Turf.RaceParam { HorseNum = (int)input["fieldSize"] };
            Stage.Print("members of a field of " + Turf.RaceManager.HorseNum + ":");
            foreach (var m in input["members"])
            {
                var row = Member();
                // User is assigned before SetMemberData is called, and name, level and wear are
                // read from the member's JSON into a Friend.
                row.User = new Friend { Name = (string)m["name"], Level = (int)m["level"], WearPattern = (int)m["wear"] };
                // The same JSON object is mapped again, through Newtonsoft ToObject, onto
                // OnlineRaceMemberData by property name.
                row.SetMemberData(m.ToObject<OnlineRaceMemberData>());
                Stage.Print("  " + Show(row));
            }
        }

        /// <summary>
        /// The list with its horse item and frame item templates in the scene, and the counts.
        /// </summary>
        public static OnlineRaceHorseRegistrationView Registration()
        {
            var list = Stage.Add<OnlineRaceHorseRegistrationView>("Registration");
            // Adding a HorseListItemView to the horse template is what lets Entries tell horse
            // items from frame items.
            var horseItem = OnlineEntryJob.HorseView("HorseItem", list.transform).gameObject;
            horseItem.AddComponent<HorseListItemView>();
            var frameItem = Stage.Add<OnlineHorseFrameItem>("FrameItem", list.transform);
            // The frame's number is a Text on the frame's own game object, which Entries reads
            // through GetComponent<Text>.
            Stage.Set(frameItem, "number", frameItem.gameObject.AddComponent<Text>());
            Stage.Set(list, "horseItem", horseItem);
            Stage.Set(list, "frameItem", frameItem.gameObject);
            // Entries finds Contents, Numerator and Denominator with transform.Find, so these
            // child names must stay as they are.
            Stage.Set(list, "contentsRoot", Stage.Go("Contents", list.transform));
            Stage.Set(list, "numerator", Stage.Text("Numerator", list.transform));
            Stage.Set(list, "denominator", Stage.Text("Denominator", list.transform));
            return list;
        }

        /// <summary>
        /// The items under the contents root, in order, and the counts.
        /// </summary>
        public static string Entries(OnlineRaceHorseRegistrationView list)
        {
            // Skip(1) drops the Contents transform itself, which GetComponentsInChildren returns
            // first. Inactive children are left out by default, and the items come in hierarchy
            // order.
            var items = list.transform.Find("Contents").GetComponentsInChildren<Transform>().Skip(1).Where(t => t.GetComponent<HorseListItemView>() != null || t.GetComponent<OnlineHorseFrameItem>() != null)
                .Select(t => t.GetComponent<HorseListItemView>() != null
                    ? "[" + t.GetComponent<HorseListItemView>().Id + " " + OnlineEntryJob.Show(t.GetComponent<OnlineHorseParametersView>()) + "]"
                    : "[frame " + t.GetComponent<Text>().text + "]");
            // The result looks like "[id horse] [frame text]; numerator/denominator", with the
            // items joined by spaces.
            return string.Join(" ", items) + "; " + list.transform.Find("Numerator").GetComponent<Text>().text + "/" + list.transform.Find("Denominator").GetComponent<Text>().text;
        }

        private static Turf.IdToSpriteSetting Sprites(string name, params int[] ids)
        {
            // Each id maps to a new Sprite named after the prefix and the id, so Sprites("silk",
            // 1, 2) yields silk1 and silk2, and Show can tell from the sprite name which id a row
            // picked.
            var setting = ScriptableObject.CreateInstance<Turf.IdToSpriteSetting>();
            Stage.Set(setting, "sprites", ids.Select(id => new Turf.IdToSpriteSetting.Pair { Id = id, Sprite = new Sprite { name = name + id } }).ToList());
            return setting;
        }

        /// <summary>
        /// A member row with its images, sprite sets and frame colours.
        /// </summary>
        public static OnlineMemberItemView Member()
        {
            var row = Stage.Add<OnlineMemberItemView>("Member");
            Stage.Set(row, "horseView", OnlineEntryJob.HorseView("Horse", row.transform));
            var user = Stage.Add<UserListItemView>("User", row.transform);
            Stage.Set(user, "userName", Stage.Text("userName", user.transform));
            Stage.Set(user, "level", Stage.Text("level", user.transform));
            Stage.Set(row, "userView", user);
            // Each image name is used as the row's field, the child's name and the key that Show
            // uses to find it.
            foreach (var image in new[] { "silkIcon", "orderImage", "orderBgImage", "clubMark", "nodeBg", "numberImage" })
            {
                Stage.Set(row, image, Stage.Add<Image>(image, row.transform));
            }
            // Ids 1 to 8 are shared by the horse and user number backgrounds.
            var frames = Enumerable.Range(1, 8).ToArray();
            Stage.Set(row, "silkSprites", Sprites("silk", Enumerable.Range(1, 10).ToArray()));
            Stage.Set(row, "orderSprites", Sprites("order", Enumerable.Range(1, 18).ToArray()));
            Stage.Set(row, "orderBgSprites", Sprites("orderBg", 1, 2));
            Stage.Set(row, "clubMarkSprites", Sprites("clubMark", 0, 1));
            Stage.Set(row, "horseNumberBG", Sprites("frame", frames));
            Stage.Set(row, "userHorseNumberBG", Sprites("userFrame", frames));
            // The frame colour setting is a new instance with its default contents.
            Stage.Set(row, "frameColors", ScriptableObject.CreateInstance<Turf.FrameColorSetting>());
            Stage.Set(row, "numberText", Stage.Text("numberText", row.transform));
            Stage.Set(row, "waitsForInvitationImage", Stage.Go("WaitsForInvitation", row.transform));
            return row;
        }

        public static string Show(OnlineMemberItemView row)
        {
            var t = row.transform;
            // A missing sprite prints as -, so a row that set no sprite on an image can still be
            // printed.
            System.Func<string, string> sprite = name => t.Find(name).GetComponent<Image>().sprite?.name ?? "-";
            var number = t.Find("numberText").GetComponent<Text>();
            // The output order is user name and level, silk, order on its background, row colour,
            // number text on its background with its colour, club mark, then the invitation mark.
            return t.Find("User").Find("userName").GetComponent<Text>().text + " " + t.Find("User").Find("level").GetComponent<Text>().text
                + ", silk " + sprite("silkIcon") + ", " + sprite("orderImage") + " on " + sprite("orderBgImage")
                + ", row " + t.Find("nodeBg").GetComponent<Image>().color + ", number " + number.text + " on " + sprite("numberImage") + " in " + number.color
                + ", " + sprite("clubMark") + ", invitation mark " + (t.Find("WaitsForInvitation").gameObject.activeSelf ? "on" : "off");
        }
    }
}
