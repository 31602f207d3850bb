/*
 * Builds a ReactUI over a fresh resource cache and the root canvas, renders Clojure component
 * trees into it, then changes ReactAtoms and calls Refresh to check how the views change. Each
 * test registers its prefixed prefabs, and any images, before it calls BuildUI. It then reads
 * three things: the resulting Transform tree under _root, the load and release counts that
 * CountingProvider keeps below the cache, and the exceptions that the error handlers put into
 * _errors. Where a check depends on a view being destroyed or a resource being released, the test
 * calls Engine.Step first. xUnit creates one instance per test, so _root, _errors and _loads
 * belong to a single test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppIntegrated;
using clojure.lang;
using Nornerio.ClojureTool;
using Nornerio.ResourceManager;
using Nornerio.ResourceManager.Unity;
using Nornerio.UI;
using Nornerio.UI.React;
using Nornerio.UI.Unity;
using Nornerio.UI.Unity.Addressable;
using Nornerio.UI.Unity.Anim;
using Nornerio.UI.Unity.BasicViews;
using Nornerio.UI.Unity.Components;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Support.Tests
{
    /// <summary>
    /// The Clojure UI as UIContext.BuildReactUI joins it (addressable prefabs over the cached resource provider, the
    /// Unity adapter, the unity-view syncer as the default) and as CljSystem.InitUI drives it (Render, then Refresh).
    /// Prefab kinds carry a per-test prefix, so the registered resources of one test never meet another's.
    /// </summary>
    [Collection("Unity engine")]
    public class ReactUITests : IDisposable
    {
        static Keyword K(string name) => Clj.Keyword(name);
        /// <summary>
        /// The keys that El puts in every element map: entity-type picks the prefab kind, and ui-id
        /// becomes the view's ID, which Ids reads back through APrefabView.
        /// </summary>
        static readonly Keyword KType = K("entity-type"), KId = K("ui-id"), KChildren = K("children"), KActive = K("active");

        /// <summary>
        /// Eight hex digits taken from a fresh GUID, such as "rt1a2b3c4d-". Every kind that Prefab
        /// registers carries this prefix, and so does the prefab-info resource that BuildUI
        /// registers.
        /// </summary>
        readonly string _p = "rt" + Guid.NewGuid().ToString("N").Substring(0, 8) + "-";
        /// <summary>
        /// BuildUI passes this NodeView as the root UnityView, so each top-level rendered view
        /// becomes a direct child of this transform.
        /// </summary>
        readonly NodeView _root = new GameObject("RootCanvas", typeof(RectTransform)).AddComponent<NodeView>();
        /// <summary>
        /// The handler that BuildUI gives to both UnityViewSyncer and ReactUI. Most tests finish by
        /// asserting that it is still empty.
        /// </summary>
        readonly List<Exception> _errors = new List<Exception>();
        /// <summary>
        /// Sits below the CachedResourceProvider, so its counts show how often the cache goes to
        /// the engine, not how often views ask the cache.
        /// </summary>
        readonly CountingProvider _loads = new CountingProvider();

        /// <summary>
        /// Boots the Clojure runtime in JIT mode before each test runs.
        /// </summary>
        public ReactUITests() => Clj.Boot(Clj.Mode._JIT);

        /// <summary>
        /// Destroying the root also destroys every view rendered under it. The registered prefabs
        /// stay in Resources, which is why each test prefixes its kinds.
        /// </summary>
        public void Dispose() => UnityEngine.Object.DestroyImmediate(_root.gameObject);

        /// <summary>Counts the loads and releases reaching the engine's resources, below the app's shared cache.</summary>
        class CountingProvider : IResourceProvider
        {
            readonly IResourceProvider _inner = new UnityAddressableProvider();
            public readonly Dictionary<string, int> Loads = new Dictionary<string, int>(), Releases = new Dictionary<string, int>();
            /// <summary>
            /// Counts are keyed by id alone, so the same id asked for under two domains adds to one
            /// count, as the cache test relies on.
            /// </summary>
            public IResource GetResource(string domain, string id)
            {
                Loads[id] = Loads.GetValueOrDefault(id) + 1;
                // Wraps the real handle so that disposing it is also counted as a release of this
                // id.
                return new Res { Inner = _inner.GetResource(domain, id), OnDispose = () => Releases[id] = Releases.GetValueOrDefault(id) + 1 };
            }
            class Res : IResource
            {
                public IResource Inner; public Action OnDispose;
                public T Resource<T>() => Inner.Resource<T>();
                public Task<object> ResourceAsync() => Inner.ResourceAsync();
                /// <summary>
                /// Releases the inner handle first, then records the release.
                /// </summary>
                public void Dispose() { Inner.Dispose(); OnDispose(); }
            }
        }

        /// <summary>A syncer for a kind whose real syncer needs art: records what it is given.</summary>
        class NodeRecorder : AUISyncer<NodeView>
        {
            /// <summary>
            /// Set by the test to a prefixed kind. SupportType returns it, so this recorder handles
            /// that kind.
            /// </summary>
            public string Kind;
            public readonly List<string> Seen = new List<string>();
            public override string SupportType => Kind;
            /// <summary>
            /// Records "sync &lt;ui-id&gt;", so a test can check the order in which syncs and
            /// post-syncs run across a tree.
            /// </summary>
            public override void Sync(object data, NodeView ui) => Seen.Add("sync " + data.Get(KId));
            protected override void PostSync(object data, NodeView ui) => Seen.Add("post " + data.Get(KId));
        }

        /// <summary>A blank UI prefab under "prefab/kind", as start/Host registers the base widgets; "$" in prefab
        /// info stands for the prefix.</summary>
        string Prefab(string kind, bool nodeView = false, string childName = null)
        {
            var go = new GameObject(_p + kind, typeof(RectTransform));
            // The registered template stays inactive. The icon test adds an Image to it after
            // registration, so later instances carry that Image.
            go.SetActive(false);
            if (nodeView) go.AddComponent<NodeView>();
            // An optional named child. Component data in a test addresses it by :name, such as
            // "Label" or "Pic".
            if (childName != null) new GameObject(childName, typeof(RectTransform)).transform.SetParent(go.transform, false);
            // Registered under "prefab/<kind>". The returned kind is also the id that _loads
            // counts, as in Loads[box].
            Resources.Register("prefab/" + _p + kind, go);
            return _p + kind;
        }

        /// <summary>
        /// The default prefab info "{:ui {}}" gives no kind a depth radius. Any syncers passed in
        /// are handed to the UISyncer next to the default unity-view syncer.
        /// </summary>
        async Task<ReactUI> BuildUI(string prefabInfo = "{:ui {}}", params IUISyncer[] syncers)
        {
            // The layer canvas and shadow UISyncer ask for by their plain ids, registered once for every test.
            foreach (var id in new[] { "canvas", "shadow-ui" })
                if (Resources.Load<GameObject>("prefab/" + id) == null) Resources.Register("prefab/" + id, new GameObject(id));
            // "$" becomes the prefix, so for example "{:ui {5 #{:$a}}}" names the keyword of this
            // test's own "a" kind.
            Resources.Register(_p + "info", new TextAsset(prefabInfo.Replace("$", _p)));
            // As UIContext.BuildReactUI: the game's cached provider (IntegratedResourceProvider's, over a counting one), the
            // addressable prefabs, the image bridge and the shared-session unity-view syncer as the default.
            var resGame = new CachedResourceProvider(_loads);
            var provider = new AddressablePrefabProvider();
            // Awaited before the UI is built, so the provider has already read the prefab info
            // when the first Render runs.
            await provider.Initialize(resGame, _p + "info");
            // The image bridge uses the same cache, so sprites are counted and released in _loads
            // just like prefabs. Errors from the syncer go to _errors.
            var unityViewSyncer = new UnityViewSyncer(ResourceProviderBridge.CreateResourceProvider(resGame), _ => { }, _ => { },
                _errors.Add, null, UnityViewSessionHub.CreateDefault());
            return new ReactUI(new UISyncer<UnityView>(new UnityAdapter(), syncers, provider, new UnityView { Comp = _root }, null, unityViewSyncer),
                _errors.Add, null);
        }

        /// <summary>
        /// For example, El("box", 1, KActive, false) gives {:entity-type :&lt;prefix&gt;box, :ui-id
        /// 1, :active false}. The extra arguments are key/value pairs.
        /// </summary>
        IPersistentMap El(string kind, object id, params object[] more) =>
            Clj.Map(new object[] { KType, Clj.Keyword(_p + kind), KId, id }.Concat(more).ToArray());

        static Transform[] Kids(Transform t) => Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray();
        /// <summary>
        /// Assumes every child carries an APrefabView, and returns their ids in sibling order.
        /// </summary>
        static object[] Ids(Transform t) => Kids(t).Select(c => c.GetComponent<APrefabView>().ID).ToArray();
        /// <summary>
        /// Derefs inside the running watcher, so the reaction that is rendering follows this atom
        /// and is marked dirty when the atom changes.
        /// </summary>
        static object Watch(ReactAtom atom) => ((IReactSource)atom).DerefInWatcher();

        [Fact]
        public async Task RenderBuildsTheComponentTreeAsViewsUnderTheRootCanvas()
        {
            Prefab("panel"); Prefab("box", childName: "Label");
            var ui = await BuildUI();
            // A function component: the vector [item 7] calls it with 7, so its position [7 2 0]
            // should become anchoredPosition (7, 2).
            IFn item = Clj.Fn(n => El("box", n, K("position"), Clj.Vector(n, 2, 0)));
            ui.Render(Clj.Vector(Clj.Fn(() => El("panel", 0, KChildren, Clj.Vector(
                El("box", 1, K("components"), Clj.Vector(Clj.Vector(K("name"), "Label",
                    Clj.Keyword("comp", "game-object"), Clj.Map(KActive, false)))),
                Clj.Vector(item, 7))))));
            // The panel is the only top-level view, and its children keep the order in which they
            // were declared.
            var panel = Assert.Single(Kids(_root.transform));
            Assert.Equal(new object[] { 1, 7 }, Ids(panel));
            // Only box 1's components entry turns its Label off through :comp/game-object. Box 7's
            // Label keeps the template's active state.
            Assert.False(panel.GetChild(0).Find("Label").gameObject.activeSelf);
            Assert.True(panel.GetChild(1).Find("Label").gameObject.activeSelf);
            Assert.Equal(new Vector2(7, 2), ((RectTransform)panel.GetChild(1)).anchoredPosition);
            Assert.Empty(_errors);
        }

        [Fact]
        public async Task RefreshReRendersWhenTheSystemStateChangesUpdatingAddingAndRemovingViews()
        {
            Prefab("panel"); Prefab("box"); Prefab("card");
            var ui = await BuildUI();
            // The reaction and system constructors UIContext hands the script side.
            var context = UIContext.BuildContext().Get(K("context"));
            // The system map sets :active as well as the ids, so a later change to :active alone
            // changes the system but not the query's result.
            var system = (ReactAtom)((IFn)context.Get(Clj.Keyword("system-map->system"))).invoke(Clj.Map(KId, Clj.Vector(1, 2), KActive, 0));
            // A reaction that picks the ui-id vector out of the system. The component reads it
            // with a plain deref.
            var items = (IDeref)((IFn)context.Get(K("make-reaction"))).invoke(system, Clj.Fn(s => s.Get(KId)), KId);
            var renders = 0;
            ui.Render(Clj.Vector(Clj.Fn(() =>
            {
                renders++;
                return El("panel", 0, KChildren, Clj.Vector(((IEnumerable<object>)items.deref()).Select(n =>
                    El((int)n < 0 ? "card" : "box", n, K("position"), Clj.Vector(n, 0, 0))).ToArray()));
            })));
            var panel = _root.transform.GetChild(0);
            var first = Kids(panel);
            system.reset(Clj.Map(KId, Clj.Vector(1, 2), KActive, 1)); // the query's result is unchanged
            ui.Refresh();
            // The reaction's value is still [1 2], so the component is not run again.
            Assert.Equal(1, renders);
            system.reset(Clj.Map(KId, Clj.Vector(2, 3, 4)));
            ui.Refresh();
            Assert.Equal(2, renders);
            Assert.Equal(new object[] { 2, 3, 4 }, Ids(panel));
            // The first two views are the same objects as before; only the third is new.
            Assert.Equal(first, Kids(panel).Take(2)); // matched by position, updated in place
            // Id 3 is second in [2 3 4], so its position [3 0 0] gives x = 3.
            Assert.Equal(3f, ((RectTransform)panel.GetChild(1)).anchoredPosition.x);
            // Ids below zero render as "card", so -5 puts a different kind in the second place.
            system.reset(Clj.Map(KId, Clj.Vector(2, -5, 4)));
            ui.Refresh();
            Engine.Step();
            Assert.Equal(new object[] { 2, -5, 4 }, Ids(panel));
            Assert.Same(first[0], panel.GetChild(0));
            Assert.StartsWith(_p + "card", panel.GetChild(1).name); // another kind replaces the view in its place
            // A destroyed Unity object compares as false, so this shows that the replaced box view
            // was destroyed.
            Assert.False(first[1]);
            Assert.Empty(_errors);
        }

        [Fact]
        public async Task PrefabInstancesShareOneLoadedResourceReleasedWithTheLastAndUnmountDisposesTheViews()
        {
            string panel = Prefab("panel"), box = Prefab("box");
            var ui = await BuildUI();
            var shown = new ReactAtom(Clj.Vector(1, 2));
            ui.Render(Clj.Vector(Clj.Fn(() => Watch(shown) is IPersistentVector ids
                ? El("panel", 0, KChildren, Clj.Vector(ids.CastEnumerable().Select(n => El("box", n)).ToArray()))
                : null)));
            // Two box views are made from one load of the box prefab.
            Assert.Equal(1, _loads.Loads[box]);
            shown.reset(Clj.Vector(1));
            ui.Refresh();
            Engine.Step();
            // One box view is still alive, so the shared prefab is not released yet.
            Assert.Equal(0, _loads.Releases.GetValueOrDefault(box));
            shown.reset(null); // the component renders nothing: its views go, and their prefabs with the last of them
            ui.Refresh();
            Engine.Step();
            Assert.Equal(0, _root.transform.childCount);
            // Both kinds are released exactly once, when their last view goes.
            Assert.Equal(1, _loads.Releases[box]);
            Assert.Equal(1, _loads.Releases[panel]);
            shown.reset(Clj.Vector(3));
            ui.Refresh();
            Assert.Equal(new object[] { 3 }, Ids(_root.transform.GetChild(0)));
            // The prefab was released earlier, so showing a box again loads it a second time.
            Assert.Equal(2, _loads.Loads[box]);
            Assert.Empty(_errors);
        }

        [Fact]
        public void CachedProviderSharesAResourcePerDomainAndIdAndReleasesItWithTheLastHandle()
        {
            var id = Prefab("shared");
            var cache = new CachedResourceProvider(_loads);
            var a = cache.GetResource("prefab", id);
            var b = cache.GetResource("prefab", id);
            var other = cache.GetResource(null, id);
            // Three handles but two loads: a and b share one cached entry, and the null-domain
            // request is its own entry under the same counted id.
            Assert.Equal(2, _loads.Loads[id]); // one per (domain, id)
            Assert.Same(a.Resource<GameObject>(), b.Resource<GameObject>());
            // The prefab is registered only under "prefab/<id>", so the bare id finds nothing.
            Assert.Null(other.Resource<GameObject>()); // no domain: the id alone is the address
            a.Dispose();
            a.Dispose(); // a handle releases once
            Assert.Equal(0, _loads.Releases.GetValueOrDefault(id));
            b.Dispose();
            // Only the last live handle's dispose reaches the engine.
            Assert.Equal(1, _loads.Releases[id]);
            Assert.NotNull(cache.GetResource("prefab", id).Resource<GameObject>()); // loaded anew after the release
            Assert.Equal(3, _loads.Loads[id]);
        }

        [Fact]
        public void ReactionsRecomputeOnlyAfterAWatchedSourceChanges()
        {
            var atom = new ReactAtom(1);
            var computed = 0;
            // The first slot of the argument vector is not passed. The other two are the
            // arguments, so 1 + 10 + 100 = 111.
            var lazy = new ReactionLazy(Clj.Fn((a, b) => { computed++; return (int)Watch(atom) + (int)a + (int)b; }),
                Clj.Vector(null, 10, 100));
            Assert.Equal(111, lazy.deref());
            atom.reset(atom.deref()); // the same value: no watcher is told
            Assert.Equal(111, lazy.deref());
            Assert.Equal(1, computed);
            atom.reset(2);
            Assert.Equal(1, computed); // lazy: nothing runs before the next deref
            // Recomputed once on deref: 2 + 10 + 100 = 112.
            Assert.Equal(112, lazy.deref());
            Assert.False(atom.compareAndSet(2, 3)); // another boxed 2: compared by reference
            // swap passes the extra argument to the function: 2 + 5 = 7.
            Assert.Equal(7, atom.swap(Clj.Fn((v, d) => (int)v + (int)d), 5));
            // 7 + 110 = 117. This is the third computation, after the reset and then the swap.
            Assert.Equal(117, lazy.deref());
            Assert.Equal(3, computed);
            var vector = Clj.Var("clojure.core", "vector"); // more than four arguments go through applyTo
            // Here the first slot holds the function itself, and the six numbers after it are the
            // arguments.
            Assert.True(Clj.Equiv(Clj.Vector(1, 2, 3, 4, 5, 6), new ReactionLazy(vector, Clj.Vector(vector, 1, 2, 3, 4, 5, 6)).deref()));
            ReactionLazy self = null;
            // A reaction whose function derefs the reaction itself.
            self = new ReactionLazy(Clj.Fn(() => self.deref()), null);
            Assert.Contains("Can't watch self", Assert.ThrowsAny<Exception>(() => self.deref()).Message);
        }

        [Fact]
        public async Task AReplacedOrRemovedComponentsReactionIsNoLongerToldOfItsSourcesChanges()
        {
            Prefab("panel"); Prefab("box");
            var ui = await BuildUI();
            var ids = new ReactAtom(Clj.Vector(1));
            var shown = new ReactAtom(0);
            // The box's id depends on shown, so each box component's reaction watches shown as
            // well as getting n.
            IFn box = Clj.Fn(n => El("box", (int)n + (int)Watch(shown)));
            ui.Render(Clj.Vector(Clj.Fn(() => Watch(ids) is IPersistentVector v
                ? El("panel", 0, KChildren, Clj.Vector(v.CastEnumerable().Select(n => Clj.Vector(box, n)).ToArray()))
                : null)));
            var dirty = 0;
            // ReactContext.Logger is static, so it is cleared in the finally block and cannot
            // outlive this test.
            ReactContext.Logger = s => dirty += s.StartsWith("ReactionLazy, SetDirty") ? 1 : 0;
            try
            {
                // A new argument gives the box component a new reaction. The old reactions should
                // stop being told of changes to shown.
                ids.reset(Clj.Vector(2)); // the box's component gets a new reaction
                ui.Refresh();
                ids.reset(Clj.Vector(3));
                ui.Refresh();
                dirty = 0;
                shown.reset(1);
                // Only one SetDirty is logged after two replacements, so the older reactions no
                // longer follow shown.
                Assert.Equal(1, dirty); // only the shown box's reaction
                ui.Refresh();
                // The box is now 3 + 1 = 4.
                Assert.Equal(new object[] { 4 }, Ids(_root.transform.GetChild(0)));
                ids.reset(null); // the panel goes, with the box inside it
                ui.Refresh();
                dirty = 0;
                shown.reset(2);
                // Once the panel and its box have gone, a change to shown dirties nothing.
                Assert.Equal(0, dirty);
            }
            finally
            {
                ReactContext.Logger = null;
            }
            Assert.Empty(_errors);
        }

        [Fact]
        public void AnUnfilledTextUpdateKeepsTheOutlineWidthItsDataLeavesOut()
        {
            var text = new GameObject("Text").AddComponent<TextMeshProUGUI>();
            text.font = ScriptableObject.CreateInstance<TMP_FontAsset>();
            text.fontSharedMaterial = new Material(Shader.Find("text"));
            text.outlineWidth = 0.2f;
            // The outline map gives only a color. "#FF0000" parses to (255, 0, 0, 255), and the
            // width set before the update must survive.
            text.UpdateText(Clj.Map(K("outline"), Clj.Map(K("color"), "#FF0000")), false);
            Assert.Equal((new Color32(255, 0, 0, 255), 0.2f), (text.outlineColor, text.outlineWidth));
            UnityEngine.Object.DestroyImmediate(text.gameObject);
        }

        [Fact]
        public async Task SyncersRunChildrenBeforeTheirParentsPostSyncAndEffectFailuresGoToTheHandler()
        {
            Prefab("wrap"); Prefab("node", nodeView: true); Prefab("bad");
            var nodes = new NodeRecorder { Kind = _p + "node" };
            var ui = await BuildUI("{:ui {}}", nodes, new NodeRecorder { Kind = _p + "bad" });
            // A component that is not a function, or an element without entity-type, makes Render
            // throw instead of reporting to _errors.
            Assert.Contains("Missing component's fn", Assert.ThrowsAny<Exception>(() => ui.Render(Clj.Vector(1))).Message);
            Assert.Contains("Missing entity-type", Assert.ThrowsAny<Exception>(() => ui.Render(Clj.Vector(Clj.Fn(() => Clj.Map(KId, 1))))).Message);
            ui.Render(Clj.Vector(Clj.Fn(() => El("wrap", 0, KChildren, Clj.Vector(
                El("node", 1, KChildren, Clj.Vector(El("node", 2), El("node", 3, KActive, false))))))));
            // A parent syncs first, then each child syncs and post-syncs in order, and the
            // parent's post-sync runs last.
            Assert.Equal(new[] { "sync 1", "sync 2", "post 2", "sync 3", "post 3", "post 1" }, nodes.Seen);
            var node1 = _root.transform.GetChild(0).GetChild(0);
            // Node 3 was rendered with :active false, so only node 2 is active.
            Assert.Equal(new[] { true, false }, Kids(node1).Select(c => c.gameObject.activeSelf));
            nodes.Seen.Clear();
            ui.Refresh(); // nothing changed: only the post-syncs run again
            Assert.Equal(new[] { "post 2", "post 3", "post 1" }, nodes.Seen);
            Assert.Empty(_errors);
            // The "bad" prefab has no NodeView. Its syncer's failure goes to _errors while sibling
            // 5 is still synced.
            ui.Render(Clj.Vector(Clj.Fn(() => El("wrap", 0, KChildren, Clj.Vector(El("bad", 4), El("node", 5))))));
            Assert.Contains(_errors, e => e.Message.Contains("Expected " + typeof(NodeView)));
            Assert.Contains("sync 5", nodes.Seen);
        }

        [Fact]
        public async Task ChildrenStackInDepthBySafetyRadiusAndTransparent3DGetsItsOwnCanvasLayer()
        {
            Prefab("root"); Prefab("a"); Prefab("b"); Prefab("m");
            // After "$" is replaced: a has radius 5 and b radius 3 in the ui layer, and m has
            // radius 4 as transparent 3D.
            var ui = await BuildUI("{:ui {5 #{:$a} 3 #{:$b}} :transparent-3d {4 #{:$m}}}");
            var count = new ReactAtom(4);
            ui.Render(Clj.Vector(Clj.Fn(() => El("root", 0, K("is-root"), true, KChildren, Clj.Vector(
                new[] { El("a", 1), El("b", 2), El("m", 3), El("a", 4) }.Take((int)Watch(count)).ToArray())))));
            var root = _root.transform.GetChild(0);
            var views = Kids(root).Take(2).ToArray();
            // Each view is placed after the depth used by the views before it: a at -5 uses 10,
            // and b at -(10 + 3) = -13.
            Assert.Equal(new[] { -5f, -13f }, views.Select(v => v.localPosition.z));
            // The see-through model and the plain view after it each go into a new canvas layer.
            Assert.Equal(4, root.childCount);
            Transform layer3 = root.GetChild(2), layer4 = root.GetChild(3);
            Assert.Equal(new object[] { 3, 4 }, Ids(layer3).Concat(Ids(layer4)));
            // The depth keeps running across layers: after a (10) and b (6), m sits at -(16 + 4) =
            // -20.
            Assert.Equal(-20f, layer3.GetChild(0).localPosition.z);
            count.reset(3); // the last view goes, and its layer with it
            ui.Refresh();
            Engine.Step();
            // Removing the last view removes its layer too, while the earlier views and layer are
            // kept.
            Assert.Equal(new[] { views[0], views[1], layer3 }, Kids(root));
            Assert.Empty(_errors);
        }

        [Fact]
        public async Task UnityViewMethodValuesApplyOncePerSession()
        {
            Prefab("box", childName: "Label");
            var ui = await BuildUI();
            // The first element is a session object. A method value applies again only when this
            // object changes.
            var state = new ReactAtom(Clj.Vector(new object(), 1));
            ui.Render(Clj.Vector(Clj.Fn(() => Watch(state) is IPersistentVector s ? El("box", s.nth(1), K("components"),
                Clj.Vector(Clj.Vector(K("name"), "Label", Clj.Keyword("comp", "game-object"), Clj.Map(Clj.Keyword("method", "SetActive"),
                    Clj.Map(K("session"), s.nth(0), Clj.Keyword("method", "args"), Clj.Vector(false)))))) : null)));
            var label = _root.transform.GetChild(0).Find("Label").gameObject;
            Assert.False(label.activeSelf);
            label.SetActive(true);
            // Same session, new id: the view updates, but SetActive(false) is not applied again.
            state.reset(Clj.Vector(((IPersistentVector)state.deref()).nth(0), 2)); // the same session
            ui.Refresh();
            Assert.Equal(2, _root.transform.GetChild(0).GetComponent<APrefabView>().ID);
            Assert.True(label.activeSelf);
            // A new session object makes the method value apply once more.
            state.reset(Clj.Vector(new object(), 3));
            ui.Refresh();
            Assert.False(label.activeSelf);
            Assert.Empty(_errors);
        }

        [Fact]
        public async Task LayoutDataShapesTheRectAndALayoutGroupStopsChildrenStackingInDepth()
        {
            Prefab("list"); Prefab("a"); Prefab("b");
            var ui = await BuildUI("{:ui {5 #{:$a} 3 #{:$b}}}");
            var layout = new ReactAtom(Clj.Map(K("child-layout"), K("vertical"), K("size-relation"), K("extend-spacing"),
                K("spacing"), Clj.Vector(8), K("padding"), Clj.Vector(1, 2, 3, 4), K("anchor"), Clj.Vector(0.25, 0.5), K("size"), Clj.Vector(100, 50)));
            ui.Render(Clj.Vector(Clj.Fn(() => ((IPersistentMap)Watch(layout)).assoc(KType, Clj.Keyword(_p + "list"))
                .assoc(KChildren, Clj.Vector(El("a", 2), El("b", 3))))));
            var list = (RectTransform)_root.transform.GetChild(0);
            Assert.Equal((new Vector2(0.25f, 0.5f), new Vector2(0.25f, 0.5f), new Vector2(100, 50)), (list.anchorMin, list.anchorMax, list.sizeDelta));
            var group = list.GetComponent<VerticalLayoutGroup>();
            // Padding [1 2 3 4] gives left 1 and bottom 4. With extend-spacing the group controls
            // neither child size and force-expands both.
            Assert.Equal((8f, 1, 4, false, false, true, true), (group.spacing, group.padding.left, group.padding.bottom,
                group.childControlHeight, group.childControlWidth, group.childForceExpandHeight, group.childForceExpandWidth));
            // Inside a layout group each child's z is only its own radius; children do not stack.
            Assert.Equal(new[] { -5f, -3f }, Kids(list).Select(v => v.localPosition.z)); // laid out side by side
            layout.reset(Clj.Map(K("child-layout"), K("grid"), K("cell-size"), Clj.Vector(10, 20),
                K("grid-limit"), 3, K("size-relation"), K("extend-parent")));
            ui.Refresh();
            var grid = list.GetComponent<LayoutGroup>() as GridLayoutGroup;
            // A grid-limit of 3 becomes a fixed column count of 3.
            Assert.Equal((new Vector2(10, 20), GridLayoutGroup.Constraint.FixedColumnCount, 3), (grid.cellSize, grid.constraint, grid.constraintCount));
            Assert.Equal(ContentSizeFitter.FitMode.MinSize, list.GetComponent<ContentSizeFitter>().verticalFit);
            layout.reset(Clj.Map(K("ignore-layout"), true));
            ui.Refresh();
            // With ignore-layout, both the layout group and the fitter are removed from the view.
            Assert.True(list.GetComponent<LayoutGroup>() == null && list.GetComponent<ContentSizeFitter>() == null);
            Assert.True(list.GetComponent<LayoutElement>().ignoreLayout);
            // With no group the children stack again: -5, then -(10 + 3).
            Assert.Equal(new[] { -5f, -13f }, Kids(list).Select(v => v.localPosition.z));
            Assert.Empty(_errors);
        }

        [Fact]
        public async Task AViewsImageHoldsItsSpriteUntilReplacedOrTheViewGoes()
        {
            var icon = Prefab("icon", childName: "Pic");
            // The Image is added to the registered template, so each instance has one on its Pic
            // child.
            Resources.Load<GameObject>("prefab/" + icon).transform.Find("Pic").gameObject.AddComponent<Image>();
            var sprites = new[] { "star", "moon" }.ToDictionary(n => n, n => Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero));
            // The keyword :icons/<prefix><name> in the component data addresses these
            // registrations.
            foreach (var e in sprites) Resources.Register("icons/" + _p + e.Key, e.Value);
            var ui = await BuildUI();
            var shown = new ReactAtom("star");
            ui.Render(Clj.Vector(Clj.Fn(() => Watch(shown) is string name ? El("icon", 1, K("components"), Clj.Vector(Clj.Vector(K("name"), "Pic",
                Clj.Keyword("comp", "image"), Clj.Map(K("image"), Clj.Keyword("icons", _p + name))))) : null)));
            var pic = _root.transform.GetChild(0).Find("Pic").GetComponent<Image>();
            Assert.Same(sprites["star"], pic.sprite);
            shown.reset("moon");
            ui.Refresh();
            Assert.Same(sprites["moon"], pic.sprite);
            // Switching to moon releases star once, and moon is still held by the view.
            Assert.Equal((1, 0), (_loads.Releases.GetValueOrDefault(_p + "star"), _loads.Releases.GetValueOrDefault(_p + "moon")));
            shown.reset(null);
            ui.Refresh();
            Engine.Step();
            // Removing the view releases the sprite it held.
            Assert.Equal((1, 1), (_loads.Releases.GetValueOrDefault(_p + "star"), _loads.Releases.GetValueOrDefault(_p + "moon")));
            Assert.Empty(_errors);
        }
    }
}
