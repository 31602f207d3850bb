/*
 * Exercises the app's shared Unity UI components inside a running engine, one fact per behaviour:
 * view-model queue registration across a scene load and unload, the score board, sprite digits,
 * the name label, a fade effect, a ring item, URL images and a notifying text. Each fact builds
 * its GameObjects by hand and sets private serialized fields through UnityTestHost.Set. It then
 * drives frames with Engine.Step or Engine.Run and destroys what it made in a finally block, so
 * later facts start from an empty scene. The xUnit collection attribute keeps these facts from
 * running in parallel with the other engine tests that share the one frame loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Components;
using Components.UI;
using Components.UI.Money;
using Components.UI.PlayerInfo;
using Components.UI.Setting;
using Nornerio.Bamboo.PubSub;
using UIComponents.Main;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Support.Tests.UnityTestHost;
using Object = UnityEngine.Object;

namespace Support.Tests
{
    /// <summary>
    /// The app's shared UI pieces as its views use them: a view registered on the view-model queue redraws for its
    /// model, the score board and digit sprites show the numbers they are given, the name label shows the names its
    /// mode asks for, and a notifying text tells its listeners of each change.
    /// </summary>
    [Collection("Unity engine")]
    public class UiPartsTests
    {
        /// <summary>
        /// Runs once, before the first fact of this class; StartEngine joins its starter thread, so
        /// the engine is up before any fact builds objects.
        /// </summary>
        static UiPartsTests()
        {
            // The frame loop's thread holds the main-thread context that the async helpers post to.
            UnityTestHost.StartEngine();
        }

        /// <summary>The scene topics ViewsManager publishes (its topic classes are the app's own, not public).</summary>
        class SceneTopics : ISubscriber
        {
            /// <summary>
            /// Filled from whatever thread publishes the topic and read by the test while it steps
            /// frames, hence the lock around Add.
            /// </summary>
            public readonly List<string> Seen = new();
            public Task HandleTopic(object topic)
            {
                // Records each topic as "TypeName:SceneType", for example
                // "SceneViewLoadFinishTopic:XiaoXiaoLe"; a topic with no SceneType field makes
                // GetField return null and GetValue throw.
                lock (Seen) Seen.Add(topic.GetType().Name + ":" + topic.GetType().GetField("SceneType")!.GetValue(topic));
                // Nothing here waits, so an already completed task is returned.
                return Task.CompletedTask;
            }
            /// <summary>
            /// Resolves the two topic types by name from ViewsManager's assembly; passing true
            /// makes GetType throw for a missing name, so subscribing fails loudly instead of
            /// hearing nothing.
            /// </summary>
            public IEnumerable<Type> GetSupportTopics() => new[] { "SceneViewLoadFinishTopic", "SceneViewUnloadTopic" }
                .Select(n => typeof(ViewsManager).Assembly.GetType("Components." + n, true));
        }

        /// <summary>
        /// SetParent with worldPositionStays false keeps the new object's local position and scale
        /// as created; with no parent the object stays at the scene root.
        /// </summary>
        static Text NewText(string name, Transform parent = null)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            return go.AddComponent<Text>();
        }

        /// <summary>
        /// The format is a composite format string applied to the shown number, for example "x{0}"
        /// with -3 gives "x-3", as the score board fact asserts.
        /// </summary>
        static NumberView NewNumber(string format, Transform parent)
        {
            var text = NewText("score", parent);
            var view = text.gameObject.AddComponent<NumberView>();
            view.text = text;
            Set(view, "format", format);
            return view;
        }

        [Fact]
        public void TheViewsManagerRegistersItsScenesViewsWhenItStartsAndDropsThemWhenTheSceneGoes()
        {
            // The scene config as the build settings give it (start/ registers the same paths in this order).
            if (Resources.Load<ScenesConfig>("ScenesConfig") == null)
            {
                // Only built when no ScenesConfig resource exists, so a real or earlier registered
                // config is used as is.
                var paths = ScriptableObject.CreateInstance<ScenesConfig>();
                // Scene-config paths come first, then global scenes, and Distinct keeps the first
                // of any duplicate path, so each path gets one index.
                var all = paths.scenesConfig.Select(c => c.path).Concat(paths.globalScenes.Select(c => c.path)).Distinct().ToArray();
                // Each path's build index is its position in that list, for example the third
                // distinct path gets index 2.
                paths.buildIds = all.Select((p, i) => new BuildIndexInfo { path = p, buildIndex = i }).ToArray();
                Resources.Register("ScenesConfig", paths);
            }
            // Resolved through the config above; the scene is loaded by name but unloaded and
            // checked by this index.
            var buildIndex = SceneLoader.Instance.GetSceneBuildId(SceneType.XiaoXiaoLe);
            // Both are assigned only when the builder runs, so they stay null if the scene never
            // loads, which the null check in finally allows for.
            GameObject dot = null;
            SettingRedPointView view = null;
            SceneManager.RegisterBuilder("XiaoXiaoLe", buildIndex, scene =>
            {
                // An auto-registered view, on an inactive object as a closed panel is, and the scene's ViewsManager.
                var panel = new GameObject("panel");
                // The object is inactive before any component is added, so the fact relies on
                // AutoRegister putting the view on the queue without the object ever being active.
                panel.SetActive(false);
                dot = new GameObject("dot");
                dot.transform.SetParent(panel.transform, false);
                var flag = panel.AddComponent<FlagView>();
                flag.goActive = dot;
                view = panel.AddComponent<SettingRedPointView>();
                view.AutoRegister = true;
                Set(view, "redPoint", flag);
                // An empty views array leaves the auto-registered view as the only one from this
                // scene on the queue.
                new GameObject("ViewsManager").AddComponent<ViewsManager>().views = new ModelingView[0];
            });
            var topics = new SceneTopics();
            App.Topics.Subscribe(topics);
            // A view of a scene that stays.
            var other = new GameObject("other").AddComponent<SettingRedPointView>();
            // Registered by hand outside the loaded scene, so the unload can be shown to drop only
            // the scene's own views.
            other.RegMyUnityPubsub();
            try
            {
                SceneManager.LoadScene("XiaoXiaoLe", LoadSceneMode.Additive);
                // Bounded at 200 frames so a topic that never comes fails on the next assert
                // instead of hanging.
                for (var i = 0; i < 200 && topics.Seen.Count == 0; i++) Engine.Step();
                Assert.Equal(new[] { "SceneViewLoadFinishTopic:XiaoXiaoLe" }, topics.Seen);
                // The app hands the models to show to the queue: they are shown in the order they came, and a model
                // of another view leaves this one alone.
                ViewsManager.ReceiveViewModel(new SettingRedPointView.Model { isShow = true });
                // isShow true reaches the FlagView through the redPoint field and activates its
                // goActive object, the dot.
                Assert.True(dot.activeSelf);
                ViewsManager.ReceiveViewModel(new SettingRedPointView.Model { isShow = false });
                // A model of another view type comes after the hide, and the dot is expected to
                // stay inactive.
                ViewsManager.ReceiveViewModel(new FreezeSelfMoneyView.Model { freeze = false });
                Assert.False(dot.activeSelf);

                // With its scene gone, the scene's views are off the queue.
                SceneManager.UnloadSceneAsync(buildIndex);
                // Waits for a second topic, the unload one, with the same 200-frame bound.
                for (var i = 0; i < 200 && topics.Seen.Count == 1; i++) Engine.Step();
                Assert.Equal("SceneViewUnloadTopic:XiaoXiaoLe", topics.Seen.Last());
                Assert.DoesNotContain(view, App.viewModelPubsub.GetAllHandler());
                Assert.Contains(other, App.viewModelPubsub.GetAllHandler());
            }
            finally
            {
                // Runs even when an assert failed midway, so it unsubscribes both views and the
                // topic listener and unloads the scene only if it is still loaded.
                App.Topics.UnSubscribe(topics);
                App.viewModelPubsub.UnSubscribe(other);
                Object.DestroyImmediate(other.gameObject);
                if (view != null) App.viewModelPubsub.UnSubscribe(view);
                if (SceneManager.GetSceneByBuildIndex(buildIndex).IsValid()) SceneManager.UnloadSceneAsync(buildIndex);
                // One frame lets the asynchronous unload and the destroys take effect before the
                // next fact.
                Engine.Step();
            }
        }

        [Fact]
        public void TheScoreBoardShowsEachScoreInItsFormatOnItsViewAndShadowAndClearsThem()
        {
            var root = new GameObject("board");
            var active = new GameObject("active");
            active.SetActive(false);
            // Two score views with different formats share one shadow, so Show gives the shadow
            // only the first score.
            var scores = new[] { NewNumber("{0}", root.transform), NewNumber("x{0}", root.transform) };
            var shadows = new[] { NewNumber("{0}", root.transform) };
            var board = root.AddComponent<ScoreboardView>();
            Set(board, "vScores", scores);
            Set(board, "vScoreShadows", shadows);
            Set(board, "goActive", active);
            try
            {
                // As the game result views show a round's scores: more scores than views are left out.
                board.Show(new[] { 12, -3, 99 });
                // Show also activates the board's goActive object.
                Assert.True(active.activeSelf);
                Assert.Equal("12", scores[0].text.text);
                Assert.Equal("x-3", scores[1].text.text);
                // The shadow repeats the first score's text; 99 has no view and is not shown
                // anywhere.
                Assert.Equal("12", shadows[0].text.text);

                board.SetFontSize(0, 30);
                Assert.Equal(30, scores[0].text.fontSize);
                // The fact expects the shadow's font to be 5 larger than the score's, 30 giving
                // 35.
                Assert.Equal(35, shadows[0].text.fontSize);

                // Clear is expected to empty every score and shadow text without touching formats.
                board.Clear();
                Assert.Equal("", scores[0].text.text);
                Assert.Equal("", scores[1].text.text);
                Assert.Equal("", shadows[0].text.text);

                // A hidden number view shows itself again with its number.
                scores[1].Show(false);
                // The long overload reactivates a view hidden with Show(false) and formats through
                // "x{0}".
                scores[1].Show(7L);
                Assert.True(scores[1].gameObject.activeSelf);
                Assert.Equal("x7", scores[1].text.text);
            }
            finally
            {
                Object.DestroyImmediate(root);
                Object.DestroyImmediate(active);
            }
        }

        [Fact]
        public void ASpriteNumberShowsOneDigitSpritePerPlaceAndHidesThePlacesItNoLongerNeeds()
        {
            var root = new GameObject("number");
            var template = new GameObject("digit").AddComponent<Image>();
            var sprites = new Sprite[10];
            // Sprite i stands for digit i; a null texture is enough because the fact compares
            // sprites only by reference.
            for (var i = 0; i < 10; i++) sprites[i] = Sprite.Create(null, default, default);
            var number = root.AddComponent<SpriteNumber>();
            Set(number, "digitSprites", sprites);
            Set(number, "digitTemplate", template);
            try
            {
                // 407 needs three places, filled most significant first: 4, 0, 7.
                number.SetNumber(407);
                var digits = root.GetComponentsInChildren<Image>(true);
                // Includes inactive children; the template sits outside root, so only the three
                // places are counted.
                Assert.Equal(3, digits.Length);
                Assert.Same(sprites[4], digits[0].sprite);
                Assert.Same(sprites[0], digits[1].sprite);
                Assert.Same(sprites[7], digits[2].sprite);

                // A shorter number reuses the first places and hides the rest.
                number.SetNumber(5);
                // The count stays at three because the single digit reuses the first place and the
                // other two are hidden, not destroyed.
                Assert.Equal(3, root.GetComponentsInChildren<Image>(true).Length);
                Assert.True(digits[0].gameObject.activeSelf);
                Assert.Same(sprites[5], digits[0].sprite);
                Assert.False(digits[1].gameObject.activeSelf);
                Assert.False(digits[2].gameObject.activeSelf);

                // A minus sign has no sprite.
                number.SetNumber(-8);
                // The minus sign takes the first place with a null sprite, and the digit 8 takes
                // the second place, which is shown again.
                Assert.Null(digits[0].sprite);
                Assert.Same(sprites[8], digits[1].sprite);
                Assert.True(digits[1].gameObject.activeSelf);
            }
            finally
            {
                Object.DestroyImmediate(root);
                Object.DestroyImmediate(template.gameObject);
            }
        }

        [Fact]
        public void TheNameLabelShowsTheNamesItsModeAsksAndASwitchLabelTogglesOnClick()
        {
            var root = new GameObject("name");
            // Kept inactive while the private fields are set and activated only afterwards, so
            // whatever the label does on enable finds them wired.
            root.SetActive(false);
            var text = NewText("txt", root.transform);
            var effect = new GameObject("effect");
            var switcher = new GameObject("switch").AddComponent<FlagView>();
            switcher.btn = switcher.gameObject.AddComponent<Button>();
            var label = root.AddComponent<UserAndAliasNameView>();
            Set(label, "txt", text);
            Set(label, "goAliasEffect", effect);
            Set(label, "vSwitchName", switcher);
            root.SetActive(true);
            try
            {
                // The default mode shows both names, the alias first, with the alias effect.
                label.Show("bob", "Ace");
                // The default mode joins the alias and the user name with a hyphen, alias first,
                // for example "Ace" and "bob" giving "Ace-bob".
                Assert.Equal("Ace-bob", text.text);
                Assert.True(effect.activeSelf);
                Assert.Equal("bob", label.GetUserName());
                // Clicking switches nothing outside the switch mode.
                switcher.btn.onClick.Invoke();
                Assert.Equal("Ace-bob", text.text);

                // AliasFirst shows only the alias when there is one.
                label.Show("bob", "Ace", UserAndAliasNameView.Mode.AliasFirst);
                Assert.Equal("Ace", text.text);
                // Without an alias the user name shows, without the effect.
                label.Show("bob", "");
                Assert.Equal("bob", text.text);
                Assert.False(effect.activeSelf);
                // A null user name with an alias shows the alias and turns the alias effect back
                // on.
                label.Show(null, "Ace");
                Assert.Equal("Ace", text.text);
                Assert.True(effect.activeSelf);

                // The switch mode starts on the alias and each click flips to the other name.
                label.Show("bob", "Ace", UserAndAliasNameView.Mode.SwitchAliasFirst);
                Assert.Equal("Ace", text.text);
                switcher.btn.onClick.Invoke();
                Assert.Equal("bob", text.text);
                Assert.False(effect.activeSelf);
                switcher.btn.onClick.Invoke();
                Assert.Equal("Ace", text.text);
                Assert.True(effect.activeSelf);
            }
            finally
            {
                Object.DestroyImmediate(root);
                Object.DestroyImmediate(effect);
                Object.DestroyImmediate(switcher.gameObject);
            }
        }

        // A fade-in asked for while a fade-out runs stays shown, and a fade in and out built as one tween shows, then hides.
        [Fact]
        public void AFadeInDuringAFadeOutStaysShownAndAFadeInOutShowsThenHides()
        {
            var go = new GameObject("fade", typeof(RectTransform));
            var group = go.AddComponent<CanvasGroup>();
            var fx = go.AddComponent<Components.Effects.FadeInOutEffect>();
            // Every fade in this fact uses this duration.
            fx.fadeDuration = 0.5f;
            try
            {
                fx.FadeIn();
                Engine.Run(60);
                fx.FadeOut();
                // Only 10 frames into the fade-out, so the next FadeIn interrupts it partway.
                Engine.Run(10);
                fx.FadeIn();
                Engine.Run(60);
                Assert.True(go.activeSelf);
                // After the interrupted fade-out the object is expected to stay active at full
                // alpha.
                Assert.Equal(1f, group.alpha);

                fx.FadeOut();
                Engine.Run(60);
                fx.FadeInOut(0.5f);
                var shown = 0f;
                // Tracks the highest alpha over the frames, because the peak passes during the run
                // and only its maximum can be asserted afterwards.
                for (var i = 0; i < 120; i++) { Engine.Step(); shown = Mathf.Max(shown, group.alpha); }
                Assert.Equal(1f, shown);
                // After the combined tween the object is expected to end inactive.
                Assert.False(go.activeSelf);
            }
            finally
            {
                Object.DestroyImmediate(go);
            }
        }

        // A ring item raised by its selection goes back down on cancel even when its view was updated while raised.
        [Fact]
        public void ARingItemUpdatedWhileRaisedStillLowersOnCancel()
        {
            var go = new GameObject("ring item");
            var item = go.AddComponent<Components.Audio.Gramophones.Scripts.RingScroll3DItem>();
            var disc = new GameObject("disc").transform;
            // The click area is a FlagView on the item itself; the disc is the transform that
            // selection moves.
            Set(item, "clickArea", go.AddComponent<FlagView>());
            Set(item, "moveTransform", disc);
            Set(item, "selectMoveDistance", Vector3.up);
            try
            {
                item.UpdateView(new Components.Audio.Gramophones.Scripts.RingScroll3DItem.Model { visible = true });
                item.OnSelect();
                // Selection is expected to raise the disc by selectMoveDistance within 3 frames.
                Engine.Run(3);
                Assert.Equal(Vector3.up, disc.localPosition);
                // The view is updated again while the disc is raised, before the cancel.
                item.UpdateView(new Components.Audio.Gramophones.Scripts.RingScroll3DItem.Model { visible = true });
                item.OnCancelSelect();
                Engine.Run(3);
                Assert.Equal(Vector3.zero, disc.localPosition);
            }
            finally
            {
                Object.DestroyImmediate(go);
                Object.DestroyImmediate(disc.gameObject);
            }
        }

        [Fact]
        public void AUrlImageSetAgainDestroysTheImageItMadeBeforeButNotItsPlaceholder()
        {
            var placeholder = Sprite.Create(new Texture2D(1, 1), default, default);
            var image = new GameObject("url image").AddComponent<Image>();
            var urlImage = image.gameObject.AddComponent<UrlImage>();
            Set(urlImage, "posTokenImg", placeholder);
            Set(urlImage, "cacheImg", true);
            const string url = "http://img.example/a.png";
            // Kept so finally can delete the cache file.
            var cached = GameBase.CacheHelper.GetFullPath(GameBase.CacheHelper.url2CacheName(url));
            // A 2x2 PNG written under the URL's cache name lets SetUrl load from the cache rather
            // than the network.
            GameBase.CacheHelper.WriteCache(new Texture2D(2, 2).EncodeToPNG(), GameBase.CacheHelper.url2CacheName(url));
            try
            {
                // As a reused list item shows its image again from the cache.
                urlImage.SetUrl(url);
                // Captures the first load's sprite and texture, so they can be checked after the
                // second SetUrl.
                var (sprite, texture) = (image.sprite, image.sprite.texture);
                urlImage.SetUrl(url);
                // One frame lets the destroys from the second SetUrl take effect.
                Engine.Step();
                // Unity's overloaded == reports destroyed objects as null, so this checks that
                // both were destroyed.
                Assert.True(sprite == null && texture == null);
                // The new sprite is set, and the placeholder and its texture are expected to still
                // exist.
                Assert.True(image.sprite != null && placeholder != null && placeholder.texture != null);
            }
            finally
            {
                Object.DestroyImmediate(image.gameObject);
                System.IO.File.Delete(cached);
            }
        }

        [Fact]
        public void AUrlImagesEarlierDownloadAnsweringLateDoesNotReplaceTheNewerImage()
        {
            // Port 0 makes the OS pick a free port; the probe is stopped so the HttpListener can
            // bind that port.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            var root = $"http://127.0.0.1:{((System.Net.IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            using var server = new System.Net.HttpListener();
            server.Prefixes.Add(root);
            server.Start();
            // Writes a fresh PNG and closes the response; an HttpListenerException, such as when
            // the client has gone, is ignored.
            void Answer(System.Net.HttpListenerContext c)
            {
                var png = new Texture2D(2, 2).EncodeToPNG();
                try { c.Response.OutputStream.Write(png, 0, png.Length); c.Response.Close(); }
                catch (System.Net.HttpListenerException) { }
            }
            var image = new GameObject("url image").AddComponent<Image>();
            var urlImage = image.gameObject.AddComponent<UrlImage>();
            try
            {
                // A reused list item asks for its first image, then for its next one, which comes first.
                var first = server.GetContextAsync();
                urlImage.SetUrl(root + "a.png");
                Assert.True(first.Wait(5000));
                var next = server.GetContextAsync();
                urlImage.SetUrl(root + "b.png");
                Assert.True(next.Wait(5000));
                Answer(next.Result);
                // Polls up to 300 frames, sleeping 10 ms each, for the newer image to appear.
                for (var i = 0; i < 300 && image.sprite == null; i++) { Engine.Step(); System.Threading.Thread.Sleep(10); }
                var shown = image.sprite;
                Assert.NotNull(shown);
                // The earlier request is answered only after the newer image is shown.
                Answer(first.Result);
                for (var i = 0; i < 50; i++) { Engine.Step(); System.Threading.Thread.Sleep(10); }
                // The late answer must not replace the shown sprite.
                Assert.Same(shown, image.sprite);
            }
            finally
            {
                Object.DestroyImmediate(image.gameObject);
            }
        }

        [Fact]
        public void ANotifyingTextTellsItsListenersOfEachNewTextOnce()
        {
            var text = new GameObject("notify").AddComponent<TextWithNotification>();
            var told = new List<string>();
            text.textChanged.AddListener(told.Add);
            text.text = "3";
            // The same text set twice is expected to notify once.
            text.text = "3";
            text.text = "4";
            Object.DestroyImmediate(text.gameObject);
            Assert.Equal(new[] { "3", "4" }, told);
        }
    }
}
