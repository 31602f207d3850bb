/*
 * Tests the home screen's honour views, the emotion atmosphere opener, the toolbar tip and the
 * home's show/hide and top bar models inside the Unity test host. Helpers build by hand the
 * hierarchies a prefab would hold: FlagView children, title badges, and an entry group with its
 * entry prefab. They fill each serialized field by name through Set. Honour items are JSON strings
 * shaped like the server's user items, parsed into UserPropInfo. Their creation times are offsets
 * from the prop-server clock, so whether an item is still valid depends on that clock. Tests call
 * Engine.Step between calls when a frame has to pass before the result can be seen.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Components;
using Components.DataCenter;
using Components.EmotionAtmosphere;
using Components.Honor;
using Components.Honor.Script;
using Components.HyperlinkOpeners;
using Components.Parsers.Json;
using Components.UI;
using Components.UserStoreInfo;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.User;
using UnityEngine;
using Xunit;
using static Support.Tests.UnityTestHost;

namespace Support.Tests
{
    /// <summary>
    /// The home's and the player panel's honours: the titles the server sends in the user's items, kept while valid,
    /// shown one entry per priority with the highest title and a count badge, and a title's detail pop-up; the
    /// emotion atmosphere a server link sets (its effect); the home's show/hide and top bar models.
    /// </summary>
    [Collection("Unity engine")]
    public class HomeTests
    {
        /// <summary>
        /// Runs once, before the first test in this class. It registers the game config and boots
        /// the Clojure runtime before any test parses items or opens links.
        /// </summary>
        static HomeTests()
        {
            AppCoreTests.RegisterGameConfig();
            Clj.Boot(Clj.Mode._JIT);
        }

        /// <summary>
        /// Names matter: tests find these objects again by name (for example "vHonorCount", "desc",
        /// "timeout"). Passing false to SetParent keeps the new object's local transform as
        /// created.
        /// </summary>
        static GameObject Child(GameObject root, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(root.transform, false);
            return go;
        }

        /// <summary>
        /// The flag's goActive is its own GameObject, and the Button and Text sit on that same
        /// object. Tests read goActive's activeSelf for visibility and txtInfo.text for what is
        /// shown.
        /// </summary>
        static FlagView Flag(GameObject root, string name)
        {
            var go = Child(root, name);
            var flag = go.AddComponent<FlagView>();
            (flag.goActive, flag.btn, flag.txtInfo) = (go, go.AddComponent<UnityEngine.UI.Button>(), go.AddComponent<UnityEngine.UI.Text>());
            return flag;
        }

        /// <summary>
        /// Current prop-server time in milliseconds. Every honour's created time below is an offset
        /// from it, so expiry is decided against the same clock the code under test reads.
        /// </summary>
        static long Now => App.database.NowMsInPropSvr;

        /// <summary>An honour item as the server sends it in the user's items.</summary>
        static string Honor(string id, string name, long priority, long level, long created, long duration, string extra = "") =>
            $@"{{""entity/created-at"":{created},""reward/store"":{{""store/type"":""store.type/honor"",""store/id"":""{id}"",""store/name"":""{name}"",""store/priority"":{priority},""appearance/level"":{level},""entity/duration"":{duration}{extra}}}}}";

        /// <summary>
        /// Casts the item's seed to the honour seed type, so it throws InvalidCastException if it
        /// is handed an item that is not an honour.
        /// </summary>
        static string Name(UserItem item) => ((Nornerio.CoreData.StoredItem.Extends.UserHonorItemSeed)item.Seed).RawName;

        /// <summary>
        /// Wraps the items in a user object under "user/items". With no items the array is empty.
        /// </summary>
        static UserPropInfo FromServer(params string[] items) =>
            JsonSmartParser.Parse<UserPropInfo>(@"{""user/name"":""dot"",""user/items"":[" + string.Join(",", items) + "]}");

        /// <summary>A title badge as its prefab holds it: the title's name text.</summary>
        static HonorSingleView Single(GameObject root)
        {
            // The badge's name flag is its first FlagView child, which Shown reads.
            var single = Child(root, "single").AddComponent<HonorSingleView>();
            Set(single, "_honorTextView", Flag(single.gameObject, "name"));
            return single;
        }

        /// <summary>
        /// Returns null while the badge is inactive; otherwise the text of its first FlagView,
        /// inactive ones included, which is the name flag Single created.
        /// </summary>
        static string Shown(HonorSingleView single) =>
            single.gameObject.activeSelf ? single.GetComponentsInChildren<FlagView>(true)[0].txtInfo.text : null;

        /// <summary>The player panel's honour group: an entry prefab (entry button, count badge, top title, list).</summary>
        static HonorEntryGroupView Group()
        {
            // The prefab is a separate root object, not a child of the group. So Entries, which
            // searches under the group, counts only the entries the group instantiates.
            var prefab = new GameObject("entry");
            var entry = prefab.AddComponent<HonorEntryView>();
            Set(entry, "vHonorEntry", Flag(prefab, "vHonorEntry"));
            Set(entry, "vHonorCount", Flag(prefab, "vHonorCount"));
            Set(entry, "singleView", Single(prefab));
            Set(entry, "honorList", Child(prefab, "list").AddComponent<HonorListView>());
            // honorRoot is the child under which the group is expected to place its entries.
            var group = new GameObject("honors").AddComponent<HonorEntryGroupView>();
            Set(group, "honorEntryPrefab", entry);
            Set(group, "honorRoot", Child(group.gameObject, "root").transform);
            return group;
        }

        /// <summary>
        /// One tuple per entry under the group: the badge's shown title (or null), whether the
        /// entry flag is active, whether the count badge is active, and its text.
        /// </summary>
        static (string top, bool entry, bool badge, string count)[] Entries(HonorEntryGroupView group) =>
            group.GetComponentsInChildren<HonorEntryView>(true).Select(e =>
            {
                var flags = e.GetComponentsInChildren<FlagView>(true);
                var count = flags.First(f => f.name == "vHonorCount");
                return (Shown(e.GetComponentInChildren<HonorSingleView>(true)), flags.First(f => f.name == "vHonorEntry").gameObject.activeSelf,
                    count.gameObject.activeSelf, count.txtInfo.text);
            }).ToArray();

        [Fact]
        public void TheServersTitlesAreShownOneEntryPerPriorityWithTheTopTitleAndALiveCount()
        {
            // Read once so every item's created and expiry times share one base.
            var now = Now;
            var info = FromServer(
                Honor("champ", "Champion", 2, 10, now - 5000, 3_600_000),
                Honor("champ", "Champion II", 2, 10, now - 1000, 3_600_000),   // the same title again: the newest is kept
                Honor("star", "Star", 2, 40, now - 2000, 7_200_000),
                Honor("old", "Old", 1, 90, now - 10_000, 1000),                 // expired
                Honor("rookie", "Rookie", 1, 5, now - 2000, 3_600_000));
            // Old expired at now - 9000 (created now - 10000, lasting 1000 ms) and is dropped. The
            // two "champ" items collapse to the newer one, created at now - 1000, so three titles
            // remain.
            var valid = info.GetValidHonorItems(App.database).ToArray();
            // OrderBy is stable, so it only moves Rookie to the end. The assert therefore also
            // checks that the method returns Champion II before Star.
            Assert.Equal(new[] { "Champion II", "Star", "Rookie" }, valid.Select(h => Name(h)).OrderBy(n => n == "Rookie").ToArray());
            // Only titles at appearance level 30 or under are worn on the avatar.
            Assert.Equal(new[] { "Champion II", "Rookie" }, info.GetValidHonorItemsShowingOnAvatar(App.database).Select(h => Name(h)).OrderBy(n => n).ToArray());

            // As the player panel shows them: one entry per priority, lowest first.
            var group = Group();
            // Priority 1 holds only Rookie; priority 2 holds Champion II (level 10) and Star
            // (level 40).
            group.ShowHonors(valid);
            Assert.True(group.gameObject.activeSelf);
            // Rookie's entry shows no count badge because it is alone. The priority-2 entry shows
            // Star over Champion II, with a count of "2".
            Assert.Equal(new[] { ("Rookie", true, false, (string)null), ("Star", true, true, "2") },
                Entries(group).Select(e => (e.top, e.entry, e.badge, e.badge ? e.count : null)).ToArray());

            // Shown again: the entries are replaced, not stacked; with no titles the group hides.
            group.ShowHonors(valid);
            // Unity destroys objects at the end of the frame. Stepping lets any replaced entries
            // go before they are counted, so only the two new ones remain.
            Engine.Step();
            Assert.Equal(2, Entries(group).Length);
            // An empty list hides the whole group rather than leaving an empty panel.
            group.ShowHonors(new UserItem[0]);
            Assert.False(group.gameObject.activeSelf);
        }

        /// <summary>A title's detail pop-up: its badge, description text and time-left text.</summary>
        static HonorInfoView Info()
        {
            // The fields mirror the pop-up prefab: badge, description flag, button root and
            // time-left text.
            var view = new GameObject("info").AddComponent<HonorInfoView>();
            Set(view, "singleView", Single(view.gameObject));
            Set(view, "vDesc", Flag(view.gameObject, "desc"));
            Set(view, "buttonRoot", Child(view.gameObject, "buttons").transform);
            Set(view, "textTimeout", Child(view.gameObject, "timeout").AddComponent<UnityEngine.UI.Text>());
            return view;
        }

        [Fact]
        public void ATitlesDetailShowsItsDescriptionAndTimeLeftAndAnExpiredTitleHidesIt()
        {
            var now = Now;
            // Champion was created 1000 ms ago and lasts 3,600,000 ms, so about 3,599,000 ms (59
            // min 59 s) are left. Gone expired 9000 ms ago.
            var info = FromServer(Honor("champ", "Champion", 1, 10, now - 1000, 3_600_000, @",""store/description"":""Won the cup"""),
                Honor("gone", "Gone", 1, 10, now - 10_000, 1000));
            var (live, gone) = (info.items.First(i => Name(i) == "Champion"), info.items.First(i => Name(i) == "Gone"));
            var view = Info();
            // The time-left string is taken both before and after ShowHonor. The clock can cross a
            // second while the view renders, so the shown text must match one of the two.
            var before = TimeUtility.ToTimeString(live.GetExpireTime() - App.database.NowMsInPropSvr);
            view.ShowHonor(live);
            var after = TimeUtility.ToTimeString(live.GetExpireTime() - App.database.NowMsInPropSvr);
            Assert.True(view.gameObject.activeSelf);
            Assert.Equal("Champion", Shown(view.GetComponentInChildren<HonorSingleView>(true)));
            var desc = view.GetComponentsInChildren<FlagView>(true).First(f => f.name == "desc");
            Assert.Equal("Won the cup", desc.txtInfo.text);
            Assert.Contains(view.GetComponentsInChildren<UnityEngine.UI.Text>(true).First(t => t.name == "timeout").text, new[] { before, after });
            // About 59 minutes remain, so the string holds "59" whatever layout ToTimeString uses.
            Assert.Contains("59", before);
            // Showing an expired title hides the pop-up instead of showing a negative time.
            view.ShowHonor(gone);
            Assert.False(view.gameObject.activeSelf);
        }

        [Fact]
        public async Task AnAtmosphereLinkSetsItsEffectAndReplacesItOnlyWhenTheAtmosphereChanges()
        {
            // Two prefabs. Their instances appear as the view's children with Unity's "(Clone)"
            // suffix.
            var (redBlue, flower) = (new GameObject("red-blue"), new GameObject("flower"));
            var config = ScriptableObject.CreateInstance<EmotionAtmosphereConfig>();
            // Only RedBlueFast and RedBlueSlow have entries in the config. flower-leaf-slow has
            // none, which the last step relies on.
            var items = new[] { (EmotionAtmosphereId.RedBlueFast, redBlue), (EmotionAtmosphereId.RedBlueSlow, flower) }
                .Select(p => new EmotionAtmosphereConfig.Item { id = p.Item1, emotionPrefab = p.Item2 }).ToArray();
            Set(config, "items", items);
            var view = new GameObject("atmosphere").AddComponent<EmotionAtmosphereView>();
            Set(view, "config", config);
            // The opener publishes to this PubSub; subscribing the view is what lets a link reach
            // it.
            var views = new PubSub();
            views.Subscribe(view);
            var opener = new EmotionAtmosphereHyperlinkOpener(views, App.Topics);
            // Parses the same EDN form a server message carries, with the atmosphere id spliced
            // in.
            IHyperlink Link(string id) => new Nornerio.Bamboo.Parsers.EdnParser.Parser().Parse<IHyperlink>(
                "{:hyperlink/type :hyperlink.type/emotion-atmosphere :emotion-atmosphere/id :emotion-atmosphere/" + id + "}");
            // The names of the view's direct children, which are the effect instances currently
            // shown.
            string[] Effects() => Enumerable.Range(0, view.transform.childCount).Select(i => view.transform.GetChild(i))
                .Select(t => t.name).ToArray();

            await opener.OpenAsync((EmotionAtmosphereHyperlink)Link("red-blue-fast"));
            Engine.Step();
            Assert.Equal(new[] { "red-blue(Clone)" }, Effects());
            var first = view.transform.GetChild(0).gameObject;
            // The same atmosphere again keeps its effect.
            await opener.OpenAsync((EmotionAtmosphereHyperlink)Link("red-blue-fast"));
            Engine.Step();
            // Assert.Same proves the existing instance was kept, not destroyed and recreated with
            // the same name.
            Assert.Same(first, view.transform.GetChild(0).gameObject);
            // Another atmosphere replaces it; one with no effect leaves none.
            await opener.OpenAsync((EmotionAtmosphereHyperlink)Link("red-blue-slow"));
            Engine.Step();
            Assert.Equal(new[] { "flower(Clone)" }, Effects());
            // An atmosphere with no config entry removes the old effect and adds nothing.
            await opener.OpenAsync((EmotionAtmosphereHyperlink)Link("flower-leaf-slow"));
            Engine.Step();
            Assert.Empty(Effects());
        }

        [Fact]
        public void AToolBarButtonsTipShowsItsBackgroundAndHidesItWhenStopped()
        {
            var button = new GameObject("toolbar-button");
            // The button is kept inactive while the fields are set, so the component's Awake and
            // OnEnable run only after m_Background and m_Button are in place.
            button.SetActive(false);
            var tip = button.AddComponent<Home.ToolBar.ToolBarButtonEvent>();
            var background = Child(button, "background");
            background.SetActive(false);
            Set(tip, "m_Background", background);
            Set(tip, "m_Button", button.AddComponent<UnityEngine.UI.Button>());
            button.SetActive(true);
            // Lets the frame run the component's start-up with its fields filled before the tip is
            // played.
            Engine.Step();

            tip.PlayTipsAni();
            Assert.True(background.activeSelf);
            tip.StopTipsAni();
            Assert.False(background.activeSelf);
        }

        [Fact]
        public async Task TheHomesModelsShowItsGroupsAndTopBarEntriesAndLeaveUnsetFlagsAlone()
        {
            // The groups Home3DShowHideView switches when the home pushes inHome3D, and the top bar's customer service entry.
            var home = new GameObject("home");
            // shown is expected active while inHome3D is true, hidden while it is false.
            var (shown, hidden) = (Child(home, "home-only"), Child(home, "room-only"));
            var showHide = home.AddComponent<Home3D.Home3DShowHideView>();
            Set(showHide, "showGroup", new[] { shown });
            Set(showHide, "hideGroup", new[] { hidden });
            var topBar = Child(home, "topbar").AddComponent<Home2.TopBar>();
            var service = Flag(topBar.gameObject, "service");
            Set(topBar, "customerService", service);
            // One PubSub carries both models; each view receives only the model type it handles.
            var views = new PubSub();
            views.Subscribe(showHide);
            views.Subscribe(topBar);

            await views.Publish(new Home3D.Home3DShowHideView.Model { inHome3D = true });
            await views.Publish(new Home2.TopBar.Model { ShowCustomerService = false });
            // After inHome3D = true the home-only group is on and the room-only group is off. The
            // bar is visible but its service entry is off.
            Assert.Equal((true, false, true, false), (shown.activeSelf, hidden.activeSelf, topBar.gameObject.activeSelf, service.gameObject.activeSelf));
            await views.Publish(new Home3D.Home3DShowHideView.Model { inHome3D = false });
            // Hiding the bar leaves the entry's flag as it was; showing the entry leaves the bar hidden.
            await views.Publish(new Home2.TopBar.Model { IsShow = false });
            await views.Publish(new Home2.TopBar.Model { ShowCustomerService = true });
            // IsShow = false hid the bar. The later ShowCustomerService = true turned the entry on
            // but did not turn the bar back on, so each model changes only the fields it sets.
            Assert.Equal((false, true, false, true), (shown.activeSelf, hidden.activeSelf, topBar.gameObject.activeSelf, service.gameObject.activeSelf));
        }
    }
}
