using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Components;
using Components.Audio;
using Components.EventHubSystem;
using Components.TimeTool;
using Components.UI.PlayerList;
using Components.UI.Showcase;
using Components.User;
using Nornerio.Bamboo.PubSub;
using Nornerio.CoreData.User;
using UI.Extensions.RecyclerView;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using ViewComponents.Async;
using ViewComponents.Data;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// The Unity library 033 as the app (066) uses it: the friend list (SelectPlayerModelingView over the recycler
    /// view PlayerListView), the prop store's showcase pages, the audio hub and mixer, the views that take time and
    /// the awaiters behind them, the material cache, the server colours and the epoch clock.
    /// </summary>
    [Collection("Unity engine")]
    public class ComponentsLibTests
    {
        static ComponentsLibTests()
        {
            // The frame loop's thread holds the main-thread context that the async helpers post to.
            var start = new Thread(Engine.Start);
            start.Start(); start.Join();
        }

        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)!.SetValue(target, value);

        class Friend : IUserInfoAdapter
        {
            public UserPropInfo PropInfo { get; set; }
            public UserActivity LatestActivity { get; set; }
            public long NewMessageCount { get; set; }
        }

        /// <summary>A list cell's name and selection renderer.</summary>
        class CellRenderer : MonoBehaviour, INameRenderer, ISelectionStatusRenderer
        {
            public string Shown;
            public bool Selected;
            public void Show(UserPropInfo info) => Shown = info.userName;
            public void Show(IUserInfoAdapter info, bool isSelected) => Selected = isSelected;
            public void Destroy() { }
        }

        class FriendList
        {
            public SelectPlayerModelingView View;
            public PlayerListView List;
            public RectTransform Content;
            public Button Prev, Next;
            public readonly PubSub Models = new PubSub();

            /// <summary>The cell bound to a position (attached or cached), or null.</summary>
            public PlayerListItemView Cell(int position) => Content.Cast<Transform>()
                .Where(t => t.gameObject.activeSelf && t.name == "Item_" + position)
                .Select(t => t.GetComponent<PlayerListItemView>()).SingleOrDefault();

            public CellRenderer Shows(int position) => Cell(position).GetComponent<CellRenderer>();
        }

        /// <summary>The friend list as its prefab holds it: a horizontal scroll of 100x100 cells, 10 apart, six in view.</summary>
        static FriendList BuildFriendList(PlayerListLayoutType layout)
        {
            var ui = new FriendList();
            var root = new GameObject("FriendList", typeof(RectTransform));
            var scroll = new GameObject("Scroll", typeof(RectTransform)).AddComponent<ScrollRect>();
            scroll.transform.SetParent(root.transform, false);
            ui.Content = (RectTransform)new GameObject("Content", typeof(RectTransform)).transform;
            ui.Content.SetParent(scroll.transform, false);
            ui.Content.anchorMin = ui.Content.anchorMax = ui.Content.pivot = Vector2.up;
            scroll.content = ui.Content;
            scroll.viewport = (RectTransform)scroll.transform;

            var cell = new GameObject("Cell", typeof(RectTransform)).AddComponent<PlayerListItemView>();
            var badge = new GameObject("Badge", typeof(RectTransform));
            badge.transform.SetParent(cell.transform, false);
            Set(cell, "nameRendererObj", cell.gameObject.AddComponent<CellRenderer>());
            Set(cell, "onSelectEffectsObj", cell.gameObject);
            Set(cell, "newMessageObj", badge);
            Set(cell, "newMessageText", badge.AddComponent<Text>());
            Set(cell, "buttonOnClick", cell.gameObject.AddComponent<Button>());

            ui.List = scroll.gameObject.AddComponent<PlayerListView>();
            Set(ui.List, "layoutParams", new HorizontalOrVerticalLayoutHolder.LayoutParams
                { padding = new RectOffset(), direction = RectTransform.Axis.Horizontal, spacing = 10 });
            Set(ui.List, "scrollRect", scroll);
            Set(ui.List, "parentRect", scroll.transform);
            Set(ui.List, "listItemViewPrefab", cell);

            Button NewButton(string name)
            {
                var button = new GameObject(name, typeof(RectTransform)).AddComponent<Button>();
                button.transform.SetParent(root.transform, false);
                return button;
            }
            ui.View = root.AddComponent<SelectPlayerModelingView>();
            Set(ui.View, "_playerListView", ui.List);
            Set(ui.View, "btnPrev", ui.Prev = NewButton("Prev"));
            Set(ui.View, "btnNext", ui.Next = NewButton("Next"));
            Set(ui.View, "listLayoutType", layout);
            ui.Models.Subscribe(ui.View);
            return ui;
        }

        static Friend[] Friends(int count) => Enumerable.Range(0, count)
            .Select(i => new Friend { PropInfo = new UserPropInfo { userName = "u" + i } }).ToArray();

        /// <summary>The model FriendsViewCtrler.OpenFriendList pushes to the view.</summary>
        static SelectPlayerModelingView.Model Show(IList<IUserInfoAdapter> users, SelectionMethod method, PlayerListLayoutType layout,
            Action<IEnumerable<UserPropInfo>> onSelection) => new SelectPlayerModelingView.Model
        {
            OnSelection = onSelection, SelectionMethod = method, UserInfos = users,
            Action = SelectPlayerModelingView.Model.ActionType.Show, AutoDisableScroll = true, ListLayoutType = layout
        };

        [Fact]
        public void TheFriendListShowsTheFriendsPagesAndReportsTheSelection()
        {
            var ui = BuildFriendList(PlayerListLayoutType.MultipleSelection);
            var friends = Friends(10);
            friends[2].NewMessageCount = 150;
            string[] picked = null;
            Assert.True(ui.Models.Publish(Show(friends, SelectionMethod.Multiple, PlayerListLayoutType.MultipleSelection,
                s => picked = s.Select(u => u.userName).ToArray())).IsCompletedSuccessfully);

            // Six fit and one more is bound to scroll into; each cell sits at its position and shows its friend.
            Assert.Equal(7, ui.Content.childCount);
            for (var i = 0; i < 7; i++)
            {
                Assert.Equal("u" + i, ui.Shows(i).Shown);
                Assert.Equal(new Vector2(110 * i, 0), ((RectTransform)ui.Cell(i).transform).anchoredPosition);
            }
            Assert.Equal("99", ui.Cell(2).GetComponentInChildren<Text>().text);

            ui.Cell(2).GetComponent<Button>().onClick.Invoke();
            ui.Cell(5).GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { "u2", "u5" }, picked);
            Assert.True(ui.Shows(2).Selected);
            ui.Cell(2).GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { "u5" }, picked);
            Assert.False(ui.Shows(2).Selected);

            // Ten do not fit: the page buttons page, up to the last full page.
            Assert.False(ui.Prev.interactable);
            Assert.True(ui.Next.interactable);
            ui.Next.onClick.Invoke();
            Assert.Equal(4, ui.List.Position);
            Assert.False(ui.Next.interactable);
            Assert.True(ui.Prev.interactable);
            Assert.Equal("u9", ui.Shows(9).Shown);

            // Hidden by a model for its own layout only.
            ui.Models.Publish(SelectPlayerModelingView.Model.Hide(PlayerListLayoutType.SingleSelection));
            Assert.True(ui.View.gameObject.activeSelf);
            ui.Models.Publish(SelectPlayerModelingView.Model.Hide(PlayerListLayoutType.MultipleSelection));
            Assert.False(ui.View.gameObject.activeSelf);
        }

        [Fact]
        public void TheRecyclerReusesCellsForNewPositionsAndRebindsTheirFriendAndSelection()
        {
            var ui = BuildFriendList(PlayerListLayoutType.MultipleSelection);
            string[] picked = null;
            ui.Models.Publish(Show(Friends(20), SelectionMethod.Multiple, PlayerListLayoutType.MultipleSelection,
                s => picked = s.Select(u => u.userName).ToArray()));
            ui.Cell(1).GetComponent<Button>().onClick.Invoke();

            void Check()
            {
                for (var i = ui.List.Position; i < ui.List.Position + 6; i++)
                {
                    Assert.Equal("u" + i, ui.Shows(i).Shown);
                    Assert.Equal(i == 1, ui.Shows(i).Selected);
                    Assert.Equal(110f * i, ((RectTransform)ui.Cell(i).transform).anchoredPosition.x);
                }
            }
            foreach (var page in new[] { 6, 12, 14 })
            {
                ui.Next.onClick.Invoke();
                Assert.Equal(page, ui.List.Position);
                Check();
            }
            Engine.Step();
            // Cells in view and one either side, three cached and three pooled: fewer views than friends.
            Assert.InRange(ui.Content.childCount, 8, 14);

            // A reused cell's click selects the friend it now shows.
            ui.Cell(13).GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { "u1", "u13" }, picked);
            while (ui.Prev.interactable) ui.Prev.onClick.Invoke();
            Assert.Equal(0, ui.List.Position);
            Check();
        }

        [Fact]
        public void AShortListDoesNotScrollAndSingleSelectionKeepsOneFriend()
        {
            // ClearSelection's model names the default layout, so that list takes it.
            var ui = BuildFriendList(default);
            var friends = Friends(4);
            string[] picked = null;
            ui.Models.Publish(Show(friends, SelectionMethod.Single, default, s => picked = s.Select(u => u.userName).ToArray()));
            Assert.Equal(4, ui.Content.childCount);
            Assert.False(ui.Prev.gameObject.activeSelf);
            Assert.False(ui.Next.gameObject.activeSelf);

            ui.Cell(1).GetComponent<Button>().onClick.Invoke();
            ui.Cell(3).GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { "u3" }, picked);
            Assert.False(ui.Shows(1).Selected);
            Assert.True(ui.Shows(3).Selected);
            ui.Models.Publish(SelectPlayerModelingView.Model.ClearSelection());
            Assert.False(ui.Shows(3).Selected);
            Assert.Equal(new[] { "u3" }, picked);
            ui.Cell(0).GetComponent<Button>().onClick.Invoke();
            ui.Cell(0).GetComponent<Button>().onClick.Invoke();
            Assert.Empty(picked);

            // A list shown without selection reports nothing selected.
            ui.Models.Publish(Show(friends, SelectionMethod.Disable, default, s => picked = s.Select(u => u.userName).ToArray()));
            Engine.Step();
            Assert.Equal(4, ui.Content.childCount);
            ui.Cell(2).GetComponent<Button>().onClick.Invoke();
            Assert.Empty(picked);
            Assert.False(ui.Shows(2).Selected);
        }

        [Fact]
        public void TheStoreGroupsItsSeedsIntoPagesWithTheLooseOnesOnAnOtherPage()
        {
            // As PropStoreCtrler.OnGetSeeds builds its pages: by each seed's page path, sorted, loose seeds gathered.
            var paths = new Dictionary<string, string[]>
            {
                ["dice"] = new[] { "Game", "Dice" }, ["theme"] = new[] { "Game" }, ["cards"] = new[] { "Game", "Card" },
                ["coin"] = new string[0], ["hat"] = new[] { "Avatar" }, ["cap"] = new[] { "Avatar" }
            };
            var root = ShowcasePage<string>.Build("All", paths.Keys, s => paths[s]);
            root.SortPage((x, y) => string.CompareOrdinal(x.PageName, y.PageName));
            root.MakeFreeItemsAsOtherPage("Other");

            Assert.Equal(paths.Keys, root.Items);
            Assert.Equal(new[] { "Avatar", "Game", "Other" }, root.Children.Select(p => p.PageName));
            Assert.Equal(new[] { "coin" }, root.Children[2].Items);
            Assert.Empty(root.Children[0].Children);
            var game = root.Children[1];
            Assert.Same(root, game.Parent);
            Assert.Equal(new[] { "dice", "theme", "cards" }, game.Items);
            Assert.Equal(new[] { "Card", "Dice", "Other" }, game.Children.Select(p => p.PageName));
            Assert.Equal(new[] { "theme" }, game.Children[2].Items);
            Assert.Same(game, game.Children[2].Parent);
        }

        static AudioSource Source(string name) => new GameObject(name).AddComponent<AudioSource>();

        [Fact]
        public void TheAudioHubPlaysRegisteredSourcesAsTheirGroupAndMuteAllow()
        {
            // Built as App builds its audio player, over the view-model bus.
            var models = new PubSub();
            var hub = new AudioPlayerHub(new EventHub(models));
            var (sound, bgm) = (Source("sound"), Source("bgm"));
            models.Publish(new AudioSourceRegisterEvent(true, sound));
            hub.Register(AudioSourceType.BGM, bgm, AudioGroupType.BGM);
            var switched = new List<(AudioGroupType, bool)>();
            hub.onSetAudioSourceOn += (group, on) => switched.Add((group, on));

            var click = AudioClip.Create("click", 22050, 1, 44100, false);
            Assert.Equal(0.5f, hub.PlayOneShot(click));
            Assert.Equal(0f, hub.PlayOneShot(click, AudioSourceType.Countdown));
            hub.SetAudioGroupOn(AudioGroupType.Sound, false);
            Assert.False(hub.IsAudioGroupOn(AudioGroupType.Sound));
            Assert.Equal(0f, hub.PlayOneShot(click));

            // A loop follows mute-all and its group.
            var music = AudioClip.Create("music", 441000, 2, 44100, false);
            hub.PlayLoop(music, AudioSourceType.BGM);
            Assert.True(bgm.isPlaying && bgm.loop && bgm.clip == music);
            hub.IsMuteAll = true;
            Assert.False(bgm.isPlaying);
            hub.IsMuteAll = false;
            Assert.True(bgm.isPlaying);
            Assert.False(hub.ToggleAudioGroupOn(AudioGroupType.BGM));
            Assert.False(bgm.isPlaying);
            hub.IsMuteAll = true;
            hub.IsMuteAll = false;
            Assert.False(bgm.isPlaying);
            hub.SetAudioGroupOn(AudioGroupType.BGM, true);
            Assert.True(bgm.isPlaying);
            hub.Stop(AudioSourceType.BGM);
            hub.IsMuteAll = true;
            hub.IsMuteAll = false;
            Assert.False(bgm.isPlaying);
            Assert.Equal(new[] { (AudioGroupType.Sound, false), (AudioGroupType.BGM, false), (AudioGroupType.BGM, true) }, switched);

            // The settings' volumes are kept per group, full until set.
            Assert.Equal(1f, hub.GetAudioVolume(AudioGroupType.Rtc));
            hub.SetAudioGroupVolume(AudioGroupType.Rtc, 0.3f);
            Assert.Equal(0.3f, hub.GetAudioVolume(AudioGroupType.Rtc));

            // An old source's late unregister leaves the newer one of its type.
            hub.SetAudioGroupOn(AudioGroupType.Sound, true);
            var newer = Source("newer");
            hub.Register(AudioSourceType.Sound, newer);
            models.Publish(new AudioSourceRegisterEvent(false, sound));
            Assert.Same(newer, hub.GetAudioSource(AudioSourceType.Sound));
            models.Publish(new AudioSourceRegisterEvent(false, newer));
            Assert.Null(hub.GetAudioSource(AudioSourceType.Sound));
            hub.Dispose();
            models.Publish(new AudioSourceRegisterEvent(true, sound));
            Assert.Null(hub.GetAudioSource(AudioSourceType.Sound));
        }

        [Fact]
        public void TheSettingsVolumeReachesTheMixerInDecibels()
        {
            // As App's audio settings set the root mixer: 0 dB at full, about -6 dB at half, -80 dB muted.
            var mixer = new AudioMixer();
            var controller = new AudioMixerController(mixer);
            controller.SetVolume(AudioGroupType.Sound, 1f, false);
            controller.SetVolume(AudioGroupType.BGM, 0.5f, false);
            Assert.True(mixer.GetFloat("SoundVolume", out var full));
            Assert.Equal(0f, full, 3);
            Assert.True(mixer.GetFloat("BGMVolume", out var half));
            Assert.Equal(-6.02f, half, 2);
            controller.SetVolume(AudioGroupType.Sound, 1f, true);
            mixer.GetFloat("SoundVolume", out var muted);
            Assert.Equal(-80f, muted, 3);
        }

        class Banner : ModelingViewInTime<string>
        {
            public readonly List<string> Shown = new List<string>();

            protected override void UpdateModel(string model, ref float timeTaken)
            {
                Shown.Add(model);
                if (model == "quick") timeTaken = 0;
            }
        }

        static async Task Await(InterruptibleWaitForSeconds wait) => await wait;

        [Fact]
        public void AViewTakesTheTimeItsModelNeedsAndTheWaitsResumeOnTheFrameLoop()
        {
            var view = new GameObject("Banner").AddComponent<Banner>();
            Set(view, "_defaultTimeTaken", 0.5f);
            var models = new PubSub();
            models.Subscribe(view);
            Assert.True(models.Publish("quick").IsCompleted);
            var start = Time.time;
            var shown = models.Publish("hello");
            Assert.Equal(new[] { "quick", "hello" }, view.Shown);
            for (var i = 0; i < 200 && !shown.IsCompleted; i++) Engine.Step();
            Assert.True(shown.IsCompletedSuccessfully);
            Assert.InRange(Time.time - start, 0.5f, 0.5f + 4 * Time.deltaTime);

            // A server event's wait ends early once it is closed.
            var close = new CancellationTokenSource();
            var waited = Await(new InterruptibleWaitForSeconds(10, close.Token));
            for (var i = 0; i < 5; i++) Engine.Step();
            Assert.False(waited.IsCompleted);
            close.Cancel();
            for (var i = 0; i < 3; i++) Engine.Step();
            Assert.True(waited.IsCompletedSuccessfully);

            // A task's continuation runs on the frame loop, not where the task ended.
            var ran = false;
            Task.CompletedTask.ContinueWithUnityContext(_ => ran = true).Wait();
            Assert.False(ran);
            Engine.Step();
            Assert.True(ran);
        }

        [Fact]
        public void AMaterialIsMadeOncePerKeyAndMadeAgainWhenItsShaderIsGone()
        {
            var cache = MaterialCacheMgr.Get("lib-test");
            Assert.Same(cache, MaterialCacheMgr.Get("lib-test"));
            var baseMat = new Material(Shader.Find("lib-test-base"));
            var made = 0;
            Material Red() => cache.GetCachedMat(baseMat, "red", m => { made++; m.color = Color.red; });
            var red = Red();
            Assert.NotSame(baseMat, red);
            Assert.Equal(Color.red, red.color);
            Assert.NotEqual(Color.red, baseMat.color);
            Assert.Same(red, Red());
            Assert.NotSame(red, cache.GetCachedMat("blue", () => new Material(baseMat)));
            Assert.Equal(1, made);

            var gone = Shader.Find("lib-test-gone");
            red.shader = gone;
            UnityEngine.Object.DestroyImmediate(gone);
            Assert.NotSame(red, Red());
            Assert.Equal(2, made);
        }

        [Fact]
        public void AServerColourIsReadFromItsHexTextAndTextIsColoured()
        {
            // As BtnView reads the server's button colours.
            Assert.True(ColorString.Hex2Color("#FF8000", out var orange));
            Assert.Equal((1f, 128 / 255f, 0f, 1f), (orange.r, orange.g, orange.b, orange.a));
            Assert.True(ColorString.Hex2Color("#00ff0080", out var green));
            Assert.Equal(128 / 255f, green.a);
            Assert.Equal("#00FF0080", ColorString.Color2Hex(green));
            foreach (var bad in new[] { "", "FF8000", "#FF80", "#GG8000", "#FF8000ZZ" })
            {
                Assert.False(ColorString.Hex2Color(bad, out var white));
                Assert.Equal(Color.white, white);
            }
            // As the rank board colours a count.
            Assert.Equal("<color=#FF0000FF>3</color>", ColorString.ColorRichText("3", Color.red));
        }

        [Fact]
        public void ADeadlineIsCountedFromTheEpochTimeNow()
        {
            // As TimeLimitView sets its countdowns' deadlines: now, in epoch milliseconds.
            var before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            var now = TimeData.CurrentEpochTime;
            Assert.InRange(now, before, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        }
    }
}
