/*
 * Drives the Unity component library from xunit facts that build their scenes in code, fill
 * serialized fields by reflection and advance frames with Engine.Step. The static constructor
 * starts the engine host once, before any fact creates a GameObject, and the collection attribute
 * keeps these facts from running in parallel with others in that collection. FriendList assembles
 * the friend-list scene and publishes models on a PubSub bus the selection view subscribes to. The
 * list facts then click cells and page buttons and read back bound positions, names, selection
 * marks and the reported selection. The remaining facts call the store pages, tabs, prop config,
 * audio hub and mixer, timed views, screen capture, material cache and colour helpers directly and
 * check their results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Components;
using Components.Audio;
using Components.Prop;
using Components.EventHubSystem;
using Components.TimeTool;
using Components.UI.PlayerList;
using Components.UI.Showcase;
using Components.User;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using UI.Extensions.RecyclerView;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using ViewComponents.Async;
using ViewComponents.Data;
using ViewComponents.ScreenCapture;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// The Unity library 033 as the app (066) uses it: the friend list (SelectPlayerModelingView over the recycler
    /// view PlayerListView), the prop store's showcase pages, a prop's object from its appearance, the audio hub and
    /// mixer, the views that take time and the awaiters behind them, the material cache, the server colours and the
    /// epoch clock.
    /// </summary>
    [Collection("Unity engine")]
    public class ComponentsLibTests
    {
        /// <summary>
        /// Runs once, on the class's first use, so the frame loop and its context exist before any
        /// fact builds an object or awaits a helper.
        /// </summary>
        static ComponentsLibTests()
        {
            // The frame loop's thread holds the main-thread context that the async helpers post to.
            UnityTestHost.StartEngine();
        }

        /// <summary>
        /// Fills fields as the inspector would, including private ones, looked up on the target's
        /// runtime type; a name that matches no field makes GetField return null, and SetValue then
        /// throws.
        /// </summary>
        static void Set(object target, params (string Field, object Value)[] fields)
        {
            foreach (var (field, value) in fields)
                target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.SetValue(target, value);
        }

        /// <summary>
        /// A minimal adapter: LatestActivity is always null, while PropInfo and NewMessageCount are
        /// settable so a fact's edit callback can change a friend before the model is published.
        /// </summary>
        class Friend : IUserInfoAdapter
        {
            public UserPropInfo PropInfo { get; set; }
            public UserActivity LatestActivity => null;
            public long NewMessageCount { get; set; }
        }

        /// <summary>A list cell's name and selection renderer.</summary>
        class CellRenderer : MonoBehaviour, INameRenderer, ISelectionStatusRenderer
        {
            /// <summary>
            /// Shown holds the last name rendered and Selected the last selection flag, so a fact
            /// reads what the cell last drew.
            /// </summary>
            public string Shown;
            public bool Selected;
            public void Show(UserPropInfo info) => Shown = info.userName;
            public void Show(IUserInfoAdapter info, bool isSelected) => Selected = isSelected;
            public void Destroy() { }
        }

        /// <summary>The friend list as its prefab holds it: a horizontal scroll of 100x100 cells, 10 apart, six in view.</summary>
        class FriendList
        {
            public readonly SelectPlayerModelingView View;
            public readonly PlayerListView List;
            public readonly RectTransform Content;
            public readonly Button Prev, Next;
            /// <summary>
            /// The view-model bus for this list; the constructor subscribes the view, so Publish
            /// reaches it.
            /// </summary>
            readonly PubSub _models = new PubSub();
            readonly PlayerListLayoutType _layout;
            /// <summary>
            /// The names of the last reported selection, joined by commas; null until the first
            /// report and empty when a report holds no one.
            /// </summary>
            public string Picked;
            public FriendList(PlayerListLayoutType layout)
            {
                _layout = layout;
                var root = new GameObject("FriendList", typeof(RectTransform));
                var scroll = Child<ScrollRect>(root, "Scroll");
                Content = (RectTransform)Child<Transform>(scroll.gameObject, "Content");
                // Anchors and pivot at the top-left corner (Vector2.up is (0,1)), so a cell's
                // anchoredPosition is measured from there and cell i sits at x = 110 * i.
                Content.anchorMin = Content.anchorMax = Content.pivot = Vector2.up;
                scroll.content = Content;
                // The scroll rect's own transform doubles as its viewport.
                scroll.viewport = (RectTransform)scroll.transform;
                // The cell template has no parent, so it never counts among Content's children;
                // only the list's bound copies do.
                var cell = new GameObject("Cell", typeof(RectTransform)).AddComponent<PlayerListItemView>();
                var badge = Child<Text>(cell.gameObject, "Badge");
                // The CellRenderer is both the name renderer and, through the cell's own
                // GameObject, the selection renderer; the badge Text is both the message object
                // and its text.
                Set(cell, ("nameRendererObj", cell.gameObject.AddComponent<CellRenderer>()), ("onSelectEffectsObj", cell.gameObject),
                    ("newMessageObj", badge.gameObject), ("newMessageText", badge), ("buttonOnClick", cell.gameObject.AddComponent<Button>()));
                // A new RectTransform is 100 by 100, so with no padding and spacing 10 each cell
                // starts 110 after the one before.
                Set(List = scroll.gameObject.AddComponent<PlayerListView>(), ("layoutParams", new HorizontalOrVerticalLayoutHolder.LayoutParams
                    { padding = new RectOffset(), direction = RectTransform.Axis.Horizontal, spacing = 10 }),
                    ("scrollRect", scroll), ("parentRect", scroll.transform), ("listItemViewPrefab", cell));
                // The page buttons are created as children of the root, beside the scroll.
                Set(View = root.AddComponent<SelectPlayerModelingView>(), ("_playerListView", List), ("listLayoutType", layout),
                    ("btnPrev", Prev = Child<Button>(root, "Prev")), ("btnNext", Next = Child<Button>(root, "Next")));
                _models.Subscribe(View);
            }

            /// <summary>
            /// Parents with worldPositionStays false so the new object keeps its local layout. It
            /// returns the component the object already has when there is one, as a Transform
            /// request gets its RectTransform, and adds T otherwise.
            /// </summary>
            static T Child<T>(GameObject parent, string name) where T : Component
            {
                var go = new GameObject(name, typeof(RectTransform));
                go.transform.SetParent(parent.transform, false);
                return go.GetComponent<T>() ?? go.AddComponent<T>();
            }

            /// <summary>The model FriendsViewCtrler.OpenFriendList pushes to the view, over the view-model bus.</summary>
            public Task Show(int friends, SelectionMethod method, Action<Friend[]> edit = null)
            {
                // Friends are named u0, u1 and on; edit runs before the model is built, so its
                // changes reach the view.
                var users = Enumerable.Range(0, friends).Select(i => new Friend { PropInfo = new UserPropInfo { userName = "u" + i } }).ToArray();
                edit?.Invoke(users);
                // The selection callback overwrites Picked on each report; the model carries the
                // list's own layout type, so the view accepts it.
                return Publish(new SelectPlayerModelingView.Model { OnSelection = s => Picked = string.Join(",", s.Select(u => u.userName)),
                    SelectionMethod = method, UserInfos = users, Action = SelectPlayerModelingView.Model.ActionType.Show,
                    AutoDisableScroll = true, ListLayoutType = _layout });
            }

            /// <summary>
            /// Returns the bus's task; facts check whether it completed.
            /// </summary>
            public Task Publish(SelectPlayerModelingView.Model model) => _models.Publish(model);
            /// <summary>The cell bound to a position (attached or cached), or null.</summary>
            public PlayerListItemView Cell(int position) => Content.Cast<Transform>()
                .Where(t => t.gameObject.activeSelf && t.name == "Item_" + position)
                .Select(t => t.GetComponent<PlayerListItemView>()).SingleOrDefault();
            /// <summary>
            /// Throws when no active cell is bound at the position, because Cell then returns null.
            /// </summary>
            public CellRenderer Shows(int position) => Cell(position).GetComponent<CellRenderer>();
            /// <summary>
            /// Invokes the cell button's listeners directly, with no pointer event.
            /// </summary>
            public void Click(int position) => Cell(position).GetComponent<Button>().onClick.Invoke();
        }

        [Fact]
        public void TheFriendListShowsTheFriendsPagesAndReportsTheSelection()
        {
            var ui = new FriendList(PlayerListLayoutType.MultipleSelection);
            // Friend 2 gets 150 new messages; its badge is later expected to read 99.
            Assert.True(ui.Show(10, SelectionMethod.Multiple, f => f[2].NewMessageCount = 150).IsCompletedSuccessfully);
            // Six fit and one more is bound to scroll into; each cell sits at its position and shows its friend.
            Assert.Equal(7, ui.Content.childCount);
            for (var i = 0; i < 7; i++)
            {
                Assert.Equal("u" + i, ui.Shows(i).Shown);
                // For example, cell 3 sits at (330, 0).
                Assert.Equal(new Vector2(110 * i, 0), ((RectTransform)ui.Cell(i).transform).anchoredPosition);
            }
            Assert.Equal("99", ui.Cell(2).GetComponentInChildren<Text>().text);
            // Multiple selection toggles: clicking u2 and u5 reports both, and clicking u2 again
            // unmarks it and reports only u5.
            ui.Click(2);
            ui.Click(5);
            Assert.Equal(("u2,u5", true), (ui.Picked, ui.Shows(2).Selected));
            ui.Click(2);
            Assert.Equal(("u5", false), (ui.Picked, ui.Shows(2).Selected));
            // Ten do not fit: the page buttons page, up to the last full page.
            Assert.Equal((false, true), (ui.Prev.interactable, ui.Next.interactable));
            ui.Next.onClick.Invoke();
            // Ten friends with six in view make the last full page start at 10 - 6 = 4, so Next
            // lands there and turns itself off while Prev turns on, and u9 is bound.
            Assert.Equal((4, true, false, "u9"), (ui.List.Position, ui.Prev.interactable, ui.Next.interactable, ui.Shows(9).Shown));
            // Hidden by a model for its own layout only.
            ui.Publish(SelectPlayerModelingView.Model.Hide(PlayerListLayoutType.SingleSelection));
            // A hide model for SingleSelection leaves this MultipleSelection list shown.
            Assert.True(ui.View.gameObject.activeSelf);
            ui.Publish(SelectPlayerModelingView.Model.Hide(PlayerListLayoutType.MultipleSelection));
            Assert.False(ui.View.gameObject.activeSelf);
        }

        [Fact]
        public void TheRecyclerReusesCellsForNewPositionsAndRebindsTheirFriendAndSelection()
        {
            // Twenty friends, far more than six in view, so paging has to rebind reused cells.
            var ui = new FriendList(PlayerListLayoutType.MultipleSelection);
            ui.Show(20, SelectionMethod.Multiple);
            // Selecting u1 before paging checks that the mark follows the friend rather than the
            // cell.
            ui.Click(1);
            // For each of the six positions from the current one, the bound cell shows its friend,
            // is marked only for u1 and sits at x = 110 * i.
            void Check()
            {
                for (var i = ui.List.Position; i < ui.List.Position + 6; i++)
                {
                    Assert.Equal(("u" + i, i == 1), (ui.Shows(i).Shown, ui.Shows(i).Selected));
                    Assert.Equal(110f * i, ((RectTransform)ui.Cell(i).transform).anchoredPosition.x);
                }
            }
            // Each Next moves six: 0 to 6 to 12, then the third stops at 14, the last full page
            // start (20 - 6).
            foreach (var page in new[] { 6, 12, 14 })
            {
                ui.Next.onClick.Invoke();
                Assert.Equal(page, ui.List.Position);
                Check();
            }
            // Advances one frame before counting the content's children.
            Engine.Step();
            // Cells in view and one either side, three cached and three pooled: fewer views than friends.
            Assert.InRange(ui.Content.childCount, 8, 14);
            // A reused cell's click selects the friend it now shows.
            ui.Click(13);
            Assert.Equal("u1,u13", ui.Picked);
            while (ui.Prev.interactable) ui.Prev.onClick.Invoke();
            Assert.Equal(0, ui.List.Position);
            Check();
        }

        [Fact]
        public void AShortListDoesNotScrollAndSingleSelectionKeepsOneFriend()
        {
            // ClearSelection's model names the default layout, so that list takes it.
            var ui = new FriendList(default);
            // Four friends fit in view, so four cells are bound and both page buttons are hidden,
            // not just disabled.
            ui.Show(4, SelectionMethod.Single);
            Assert.Equal(4, ui.Content.childCount);
            Assert.False(ui.Prev.gameObject.activeSelf || ui.Next.gameObject.activeSelf);
            // Single selection: clicking u3 after u1 unmarks u1 and reports only u3.
            ui.Click(1);
            ui.Click(3);
            Assert.Equal("u3", ui.Picked);
            Assert.Equal((false, true), (ui.Shows(1).Selected, ui.Shows(3).Selected));
            // The clear model unmarks the cell but reports nothing, so Picked keeps u3.
            ui.Publish(SelectPlayerModelingView.Model.ClearSelection());
            Assert.Equal((false, "u3"), (ui.Shows(3).Selected, ui.Picked));
            // Clicking the same friend twice selects and unselects it, so the last report is
            // empty.
            ui.Click(0);
            ui.Click(0);
            Assert.Equal("", ui.Picked);
            // A list shown again without selection reports nothing selected.
            ui.Show(4, SelectionMethod.Disable);
            // After a frame the re-shown list still has four children, not eight.
            Engine.Step();
            Assert.Equal(4, ui.Content.childCount);
            // With selection disabled, a click neither marks the cell nor changes Picked.
            ui.Click(2);
            Assert.Equal((false, ""), (ui.Shows(2).Selected, ui.Picked));
        }

        [Fact]
        public void TheStoreGroupsItsSeedsIntoPagesWithTheLooseOnesOnAnOtherPage()
        {
            // As PropStoreCtrler.OnGetSeeds builds its pages: by each seed's page path, sorted, loose seeds gathered.
            var paths = new Dictionary<string, string[]> { ["dice"] = new[] { "Game", "Dice" }, ["theme"] = new[] { "Game" },
                ["cards"] = new[] { "Game", "Card" }, ["coin"] = new string[0], ["hat"] = new[] { "Avatar" }, ["cap"] = new[] { "Avatar" } };
            // Dice's path is Game then Dice, so it lands in both pages; theme's path ends at Game,
            // so it is loose there; coin's empty path leaves it loose at the root.
            var root = ShowcasePage<string>.Build("All", paths.Keys, s => paths[s]);
            // Ordinal order puts Avatar before Game and Card before Dice.
            root.SortPage((x, y) => string.CompareOrdinal(x.PageName, y.PageName));
            // Loose items gather into an Other child only on pages that have children: Avatar has
            // none, so hat and cap stay put.
            root.MakeFreeItemsAsOtherPage("Other");
            // Prints name, items and children recursively; a child whose Parent is not the page
            // prints as ?, so the expected string also proves every Parent link.
            string Tree(ShowcasePage<string> page) => $"{page.PageName}[{string.Join(",", page.Items)}]" +
                (page.Children.Count == 0 ? "" : $"({string.Join(" ", page.Children.Select(c => c.Parent == page ? Tree(c) : "?"))})");
            Assert.Equal("All[dice,theme,cards,coin,hat,cap](Avatar[hat,cap] Game[dice,theme,cards](Card[cards] Dice[dice] Other[theme]) Other[coin])",
                Tree(root));
        }

        [Fact]
        public void AForcedTabSelectionClicksTheTabOnce()
        {
            // As TabGroupView pages: BeforeMove turns every tab off, then the focused one is forced on.
            var tab = new GameObject("Tab").AddComponent<Prop.SeedShowcase.TabView>();
            Set(tab, ("toggle", tab.gameObject.AddComponent<Toggle>()), ("textName", new GameObject("Name").AddComponent<Text>()),
                ("fxPrefab", new GameObject("Fx")), ("fxParent", new GameObject("FxParent")));
            var clicks = 0;
            // Shown on at first, with no toggle group; this does not count a click.
            tab.UpdateView("Game", () => clicks++, true, null);
            // Forcing off adds no click and forcing on adds one; forcing on while already on adds
            // another, making two.
            tab.SetToggle(false, true);
            tab.SetToggle(true, true);
            Assert.Equal(1, clicks);
            tab.SetToggle(true, true);
            Assert.Equal(2, clicks);
        }

        [Fact]
        public void ShownTabsStartWithTheirTogglesInTheStateTheyShowAndNoClick()
        {
            // As TabGroupView.ShowGroup creates them: one toggle group, only the front tab on.
            var group = new GameObject("Group").AddComponent<ToggleGroup>();
            var clicks = 0;
            (bool, bool) Tab(bool prefabOn, bool on)
            {
                var tab = new GameObject("Tab").AddComponent<Prop.SeedShowcase.TabView>();
                var (toggle, fx) = (tab.gameObject.AddComponent<Toggle>(), new GameObject("FxParent"));
                toggle.isOn = prefabOn;
                Set(tab, ("toggle", toggle), ("textName", new GameObject("Name").AddComponent<Text>()), ("fxPrefab", new GameObject("Fx")), ("fxParent", fx));
                tab.UpdateView("Tab", () => clicks++, on, group);
                return (toggle.isOn, fx.activeSelf);
            }
            // The shown state wins over the prefab's in both directions, and the effect follows
            // it.
            Assert.Equal((false, false), Tab(true, false));
            Assert.Equal((true, true), Tab(false, true));
            Assert.Equal(0, clicks);
        }

        /// <summary>The prop config's table of addressable bodies (an AddressablePropApprConfigDelegate in the app).</summary>
        class AddressableBodies : MonoBehaviour, IApprProviderSet
        {
            /// <summary>
            /// The only addressable entry; Contains matches its appr key exactly.
            /// </summary>
            public PropAndRewardObjectConfig.ApprCfg Coin;
            public bool Contains(string key) => key == Coin.appr;
            /// <summary>
            /// Sets provider to Coin on a match and null otherwise, and returns whether it was set.
            /// </summary>
            public bool TryGet(string key, out IApprProvider provider) => (provider = Contains(key) ? Coin : null) != null;
        }

        [Fact]
        public void APropsObjectIsBuiltFromTheBodyShellLevelAndTagsOfItsAppearance()
        {
            // An entry whose reward item is a GameObject named by its key, so clones are
            // recognised by name.
            PropAndRewardObjectConfig.ApprCfg Body(string key) =>
                new PropAndRewardObjectConfig.ApprCfg { appr = key, rewardItem = new GameObject(key).AddComponent<PropAndRewardObject>() };
            var config = ScriptableObject.CreateInstance<PropAndRewardObjectConfig>();
            config.apprUnknow = Body("unknown");
            config.apprList = new[] { Body("dice"), Body("red-packet") };
            config.shellList = new[] { new PropAndRewardObjectConfig.ShellApprCfg { shellAppr = "gold", shell = new GameObject("gold-shell") } };
            var addressable = new GameObject("addressable").AddComponent<AddressableBodies>();
            addressable.Coin = Body("coin");
            var levels = ScriptableObject.CreateInstance<PropAppearanceLevelConfig>();
            // Two level bands, 0 to 2 and 3 to 5, each with its own effect.
            Set(levels, ("levelConfigs", new[] {
                new PropAppearanceLevelConfig.LevelConfig { apprLevelRange = new IntRange(0, 2), fxPrefab = new GameObject("fx-low") },
                new PropAppearanceLevelConfig.LevelConfig { apprLevelRange = new IntRange(3, 5), fxPrefab = new GameObject("fx-high") } }));
            var tags = ScriptableObject.CreateInstance<PropAppearanceShellShows>();
            // Only Tournament has a prefab.
            tags.shellShows = new[] { new PropAppearanceShellShow { showTagsType = PropertyShowTag.Tournament, prefab = new GameObject("cup") } };
            Set(config, ("addressableObjectProvider", addressable.gameObject), ("appearanceLevelConfig", levels), ("appearanceShellShows", tags));
            // As the event views create a prop's object under their root.
            var root = new GameObject("root").transform;
            var prop = new Property { _appearance = new PropertyAppearance { Body = "appearance.body/dice", Shell = "appearance.shell/gold",
                Level = 4, ShowTags = new[] { PropertyShowTag.Tournament, PropertyShowTag.DailySignIn } } };
            // No DailySignIn entry exists, so that tag adds nothing.
            var dice = config.CreateProp(prop, root);
            Assert.Equal((root, prop), (dice.transform.parent, dice.prop));
            // Traced: body dice, shell gold-shell, level 4 inside 3 to 5 gives fx-high, Tournament
            // gives cup, in that child order; Instantiate's (Clone) suffix is stripped.
            Assert.Equal("dice,gold-shell,fx-high,cup", string.Join(",", new[] { dice.transform }
                .Concat(dice.transform.Cast<Transform>()).Select(t => t.name.Replace("(Clone)", ""))));
            // A body key from the server is read in EDN style; the addressable table comes first, the unknown body last.
            string BodyOf(string key) => config.CreateAppearance(new PropertyAppearance { Body = key }).name.Replace("(Clone)", "");
            // RedPacket maps to the red-packet entry; coin is absent from apprList and comes from
            // the addressable table; Nothing and null both get the unknown body.
            Assert.Equal(new[] { "red-packet", "coin", "unknown", "unknown" }, new[] { "RedPacket", "coin", "Nothing", null }.Select(BodyOf));
            // A package with no body shows the body of its reward sorted highest: a lottery shows as dice.
            var package = new Property { _rewards = new[] { new PropertyReward { type = PropertyRewardType.goods, sortIndex = 1 },
                new PropertyReward { type = PropertyRewardType.lottery, sortIndex = 5 } } };
            // Rewards rank by sortIndex, 5 above 1, so the lottery decides the body; with no root
            // the object is still made.
            Assert.Equal("dice(Clone)", config.CreateProp(package).name);
        }

        [Fact]
        public void TheAudioHubPlaysRegisteredSourcesAsTheirGroupAndMuteAllowAndTheMixerTakesDecibels()
        {
            // Built as App builds its audio player, over the view-model bus.
            var models = new PubSub();
            // The hub hears register events on the bus through the EventHub; sources can also be
            // registered directly.
            var hub = new AudioPlayerHub(new EventHub(models));
            AudioSource Source(string name) => new GameObject(name).AddComponent<AudioSource>();
            var (sound, bgm) = (Source("sound"), Source("bgm"));
            models.Publish(new AudioSourceRegisterEvent(true, sound));
            hub.Register(AudioSourceType.BGM, bgm, AudioGroupType.BGM);
            var switched = new List<(AudioGroupType, bool)>();
            hub.onSetAudioSourceOn += (group, on) => switched.Add((group, on));
            // 22050 samples at 44100 Hz make a 0.5-second clip.
            var click = AudioClip.Create("click", 22050, 1, 44100, false);
            // A played clip returns its length; Countdown has no source, so it returns 0, as does
            // Sound once its group is off.
            Assert.Equal(0.5f, hub.PlayOneShot(click));
            Assert.Equal(0f, hub.PlayOneShot(click, AudioSourceType.Countdown));
            hub.SetAudioGroupOn(AudioGroupType.Sound, false);
            Assert.Equal(0f, hub.PlayOneShot(click));
            // A loop follows mute-all and its group, until stopped.
            hub.PlayLoop(AudioClip.Create("music", 441000, 2, 44100, false), AudioSourceType.BGM);
            var playing = new List<bool> { bgm.isPlaying && bgm.loop };
            void Then(Action act) { act(); playing.Add(bgm.isPlaying); }
            Then(() => hub.IsMuteAll = true);
            Then(() => hub.IsMuteAll = false);
            Then(() => hub.ToggleAudioGroupOn(AudioGroupType.BGM));
            Then(() => { hub.IsMuteAll = true; hub.IsMuteAll = false; });
            Then(() => hub.SetAudioGroupOn(AudioGroupType.BGM, true));
            Then(() => { hub.Stop(AudioSourceType.BGM); hub.IsMuteAll = true; hub.IsMuteAll = false; });
            // Traced: playing, muted, unmuted, group off, still off through a mute cycle, group
            // on, and after Stop a mute cycle does not restart it.
            Assert.Equal(new[] { true, false, true, false, false, true, false }, playing);
            // Only group switches raise the event; mute-all changes add nothing.
            Assert.Equal(new[] { (AudioGroupType.Sound, false), (AudioGroupType.BGM, false), (AudioGroupType.BGM, true) }, switched);
            // A group switched back on under mute-all keeps its loop silent until mute-all is lifted.
            hub.PlayLoop(AudioClip.Create("music", 441000, 2, 44100, false), AudioSourceType.BGM);
            hub.IsMuteAll = true;
            hub.SetAudioGroupOn(AudioGroupType.BGM, false);
            hub.SetAudioGroupOn(AudioGroupType.BGM, true);
            Assert.False(bgm.isPlaying);
            hub.IsMuteAll = false;
            Assert.True(bgm.isPlaying);
            // The settings' volumes are kept per group, full until set; the mixer gets them in decibels.
            hub.SetAudioGroupVolume(AudioGroupType.Rtc, 0.3f);
            // BGM was never set and reads full volume 1.
            Assert.Equal((1f, 0.3f), (hub.GetAudioVolume(AudioGroupType.BGM), hub.GetAudioVolume(AudioGroupType.Rtc)));
            var mixer = new AudioMixer();
            var controller = new AudioMixerController(mixer);
            controller.SetVolume(AudioGroupType.Sound, 1f, false);
            controller.SetVolume(AudioGroupType.BGM, 0.5f, false);
            controller.SetVolume(AudioGroupType.Rtc, 1f, true);
            float Db(string name) => mixer.GetFloat(name, out var db) ? db : float.NaN;
            // Volume 1 gives 0 dB and 0.5 gives 20 * log10(0.5), about -6.02 dB; Rtc at volume 1
            // with the third argument true reads -80.
            Assert.Equal(new[] { 0f, -6.02f, -80f }, new[] { Db("SoundVolume"), Db("BGMVolume"), Db("RtcVolume") }.Select(d => MathF.Round(d, 2)));
            // An old source's late unregister leaves the newer one of its type; a disposed hub hears no more.
            hub.Register(AudioSourceType.Sound, Source("newer"));
            // The older sound source's unregister arrives after newer replaced it and leaves newer
            // in place.
            models.Publish(new AudioSourceRegisterEvent(false, sound));
            Assert.Equal("newer", hub.GetAudioSource(AudioSourceType.Sound).name);
            models.Publish(new AudioSourceRegisterEvent(false, hub.GetAudioSource(AudioSourceType.Sound)));
            Assert.Null(hub.GetAudioSource(AudioSourceType.Sound));
            hub.Dispose();
            // After Dispose the hub ignores the bus, so this register leaves the Sound slot empty.
            models.Publish(new AudioSourceRegisterEvent(true, sound));
            Assert.Null(hub.GetAudioSource(AudioSourceType.Sound));
        }

        class Banner : ModelingViewInTime<string>
        {
            public readonly List<string> Shown = new List<string>();
            /// <summary>
            /// Records each model; quick sets its time to 0 so its publish finishes at once, while
            /// others keep the default.
            /// </summary>
            protected override void UpdateModel(string model, ref float timeTaken)
            {
                Shown.Add(model);
                if (model == "quick") timeTaken = 0;
            }
        }

        /// <summary>
        /// Wraps the awaiter in a Task so a fact can poll IsCompleted between frames.
        /// </summary>
        static async Task Await(InterruptibleWaitForSeconds wait) => await wait;

        [Fact]
        public void AViewTakesTheTimeItsModelNeedsAndTheWaitsResumeOnTheFrameLoop()
        {
            var view = new GameObject("Banner").AddComponent<Banner>();
            // The default time each model takes, in seconds.
            Set(view, ("_defaultTimeTaken", 0.5f));
            var models = new PubSub();
            models.Subscribe(view);
            Assert.True(models.Publish("quick").IsCompleted);
            var start = Time.time;
            var shown = models.Publish("hello");
            Assert.Equal(new[] { "quick", "hello" }, view.Shown);
            // Steps at most 200 frames waiting for hello's time to pass.
            for (var i = 0; i < 200 && !shown.IsCompleted; i++) Engine.Step();
            Assert.True(shown.IsCompletedSuccessfully);
            // Elapsed time lies between 0.5 seconds and four frames past it.
            Assert.InRange(Time.time - start, 0.5f, 0.5f + 4 * Time.deltaTime);
            // A server event's wait ends early once it is closed.
            var close = new CancellationTokenSource();
            // A 10-second wait that stays pending for five frames.
            var waited = Await(new InterruptibleWaitForSeconds(10, close.Token));
            for (var i = 0; i < 5; i++) Engine.Step();
            Assert.False(waited.IsCompleted);
            close.Cancel();
            // Once cancelled it completes within three frames, and successfully rather than as
            // cancelled.
            for (var i = 0; i < 3; i++) Engine.Step();
            Assert.True(waited.IsCompletedSuccessfully);
            // A task's continuation runs on the frame loop, not where the task ended.
            var ran = false;
            Task.CompletedTask.ContinueWithUnityContext(_ => ran = true).Wait();
            // The continuation is posted to the frame loop's context, so it has not run until the
            // next step.
            Assert.False(ran);
            Engine.Step();
            Assert.True(ran);
        }

        [Fact]
        public void AScreenShotRendersItsCameraAtTheAskedSizeAndItsTextureIsFreedOnDispose()
        {
            // As ScreenShotView takes a capture through the room's camera.
            var camera = new GameObject("RoomCamera").AddComponent<Camera>();
            // The camera's own depth, which the capture is expected to put back.
            camera.depth = 3;
            (float Depth, RenderTexture Target) during = default;
            var shot = ScreenShot.Take(new ScreenShotOptions { Width = 320, Height = 200, CameraOptions = new[] { new ScreenShotCameraOption {
                // The delegate records the camera's depth and target while the capture renders.
                Camera = camera, Depth = 9, RenderDelegate = c => { during = (c.depth, c.targetTexture); return Task.CompletedTask; } } } }).Result;
            // During the render the camera uses depth 9 and a 320 by 200 target.
            Assert.Equal((9f, 320, 200), (during.Depth, during.Target.width, during.Target.height));
            // Afterwards depth is back to 3 and no target texture remains.
            Assert.Equal((3f, false), (camera.depth, (bool)camera.targetTexture));
            Assert.Equal((320, 200), (shot.Resource.width, shot.Resource.height));
            shot.Dispose();
            // Dispose destroys the texture, so the Unity object compares as false.
            Assert.False(shot.Resource);
        }

        [Fact]
        public void AMaterialIsMadeOncePerKeyAndMadeAgainWhenItsShaderIsGone()
        {
            // Caches are kept per name: the same name returns the same cache.
            var cache = MaterialCacheMgr.Get("lib-test");
            Assert.Same(cache, MaterialCacheMgr.Get("lib-test"));
            var baseMat = new Material(Shader.Find("lib-test-base"));
            var made = 0;
            // Key red; the initialiser counts each build and colours the new material.
            Material Red() => cache.GetCachedMat(baseMat, "red", m => { made++; m.color = Color.red; });
            var red = Red();
            Assert.Equal((Color.red, 1), (red.color, made));
            // The base material stays uncoloured, so the cached one is a separate material.
            Assert.NotEqual(Color.red, baseMat.color);
            Assert.Same(red, Red());
            // A different key through the factory overload gives a different material.
            Assert.NotSame(red, cache.GetCachedMat("blue", () => new Material(baseMat)));
            // A material whose shader is gone is made again.
            var gone = Shader.Find("lib-test-gone");
            red.shader = gone;
            UnityEngine.Object.DestroyImmediate(gone);
            Assert.NotSame(red, Red());
            // Destroying the shader makes the next lookup rebuild red, so the initialiser has run
            // twice.
            Assert.Equal(2, made);
        }

        [Fact]
        public void ServerColoursAreReadFromHexAndADeadlineCountsFromTheEpochNow()
        {
            // As BtnView reads the server's button colours.
            Assert.True(ColorString.Hex2Color("#FF8000", out var orange));
            // FF gives 1, 80 gives 128/255, 00 gives 0, and with no alpha digits alpha is 1.
            Assert.Equal((1f, 128 / 255f, 0f, 1f), (orange.r, orange.g, orange.b, orange.a));
            Assert.True(ColorString.Hex2Color("#00ff0080", out var green));
            // Eight digits carry alpha, and Color2Hex writes the digits back in upper case with
            // alpha.
            Assert.Equal("#00FF0080", ColorString.Color2Hex(green));
            // Empty, no leading #, too few digits, non-hex digits and trailing non-hex characters
            // each fail and leave white.
            foreach (var bad in new[] { "", "FF8000", "#FF80", "#GG8000", "#FF8000ZZ" })
            {
                Assert.False(ColorString.Hex2Color(bad, out var white));
                Assert.Equal(Color.white, white);
            }
            // As the rank board colours a count; and a countdown's deadline counts from now in epoch milliseconds.
            Assert.Equal("<color=#FF0000FF>3</color>", ColorString.ColorRichText("3", Color.red));
            var before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // The clock reads Unix epoch milliseconds, between two UtcNow readings taken around
            // it.
            Assert.InRange(TimeData.CurrentEpochTime, before, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        }
    }
}
