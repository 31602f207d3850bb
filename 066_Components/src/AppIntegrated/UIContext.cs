/*
 * Connects the app to a Clojure-driven reactive UI. BuildContext gives the Clojure side functions
 * for UI time, new ids, sessions and reactions. BuildReactUI preloads prefabs and builds the text
 * and image syncers, which the other syncers reuse, then wraps them all in a ReactUI on the given
 * root canvas. It also sets PropConfig and SyncerImage, so they stay null until it has finished.
 * Route lookups check registered ModelingView handlers by name before a scene-wide search by name.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.ClojureTool;
using Nornerio.ResourceManager;
using Nornerio.UI;
using Nornerio.UI.React;
using Nornerio.UI.Unity.Addressable;
using Nornerio.UI.Unity.Anim;
using Nornerio.UI.Unity.BasicViews;
using UniRx;

namespace AppIntegrated {
public static class UIContext {
    private const string Tag = "[CljSystem][UI]";

    /// 时间
    private static long UITime => Components.App.database.NowMsInPropSvr;


    #region UI 静态扩展
    /// <summary>
    /// Each entry is a function evaluated on every call, so time and ids are fresh each time. The
    /// nested context map holds the reaction factory and the map-to-atom conversion.
    /// </summary>
    public static object BuildContext() {
        return Clj.Map(
            Clj.Keyword("f-ui-time"), Clj.Fn(() => UITime),
            Clj.Keyword("f-new-ui-id"), Clj.Fn(() => Guid.NewGuid()),
            Clj.Keyword("f-new-session"), Clj.Fn(() => new object()),
            Clj.Keyword("context"), Clj.Map(
                Clj.Keyword("make-reaction"), Clj.Fn(new clojure.lang.FFunc<object, object, object, object>(MakeReaction)),
                Clj.Keyword("system-map->system"), Clj.Fn(new clojure.lang.FFunc<object, object>(Map2System))));
    }

    /// <summary>
    /// Cached clojure.core/nth, used to read route elements by index.
    /// </summary>
    private static readonly clojure.lang.IFn Nth = Clj.Var("clojure.core", "nth");

    /// <summary>
    /// The reaction is keyed by a one-element vector holding queryId. Each evaluation reads the
    /// system's state through DerefInWatcher and passes it to queryFn. A system that is not an
    /// IReactSource, or a queryFn that is not an IFn, only fails when the reaction runs.
    /// </summary>
    private static object MakeReaction(object system, object queryFn, object queryId) {
        return new ReactionSmart(Clj.Fn(() => {
            var state = ((IReactSource)system).DerefInWatcher();
            return ((clojure.lang.IFn)queryFn).invoke(state);
        }), Clj.Vector(queryId));
    }

    /// <summary>
    /// Wraps the plain map in a ReactAtom so the Clojure side gets a reactive container instead of
    /// a static map.
    /// </summary>
    private static object Map2System(object map) {
        return new ReactAtom(map);
    }

    /// <summary>
    /// Assigned only by BuildReactUI and null before it runs.
    /// </summary>
    public static Components.Prop.PropAndRewardObjectConfig PropConfig { get; private set; }
    public static Nornerio.UI.Unity.BasicViews.ImageSyncer SyncerImage { get; private set; }

    /// <summary>
    /// Requests all listed prefabs at once and completes when every one has loaded. A failure in
    /// any one faults the whole task.
    /// </summary>
    private static async Task Preload(IResourceProvider resourceProvider) {
        await Task.WhenAll(
            new[] {
                "text", "image", "button", "input", "mask", "scroll-view", "entity-photo",
                "node", "canvas", "shadow-ui", "prop-ui", "atlas-basic"
            }.Select(id => resourceProvider.GetResource("prefab", id).ResourceAsync())
        );
    }
    #endregion


    #region[ReactUI]
    /// <summary>
    /// Syncers that wrap others get the same text and image syncer instances, so every view type
    /// shares one image syncer, which is also exposed as SyncerImage.
    /// </summary>
    public static async Task<ReactUI> BuildReactUI(
        Nornerio.UI.Unity.APrefabView rootCanvas,
        TMPro.TMP_FontAsset font,
        Components.Prop.PropAndRewardObjectConfig propCfg) {
        PropConfig = propCfg;

        // Preload needs the resource provider that PreloadResource returns, so these awaits must
        // stay in this order.
        var resGame = await Components.App.PreloadResource();
        await Preload(resGame);

        var provider = new AddressablePrefabProvider();
        await provider.Initialize(resGame, new[] { "prefab-info-prop-ui" });
        var efProvider = ResourceProviderBridge.CreateResourceProvider(resGame);

        var textSyncer = new TextSyncer(font, efProvider);
        var imgSyncer = new ImageSyncer(efProvider);
        SyncerImage = imgSyncer;
        var buttonSyncer = new ButtonSyncer(textSyncer, imgSyncer, HyperlinkContext.OpenHyperlinks);
        var inputSyncer = new InputSyncer(textSyncer, imgSyncer, Components.App.CljSystem.Dispatch);
        var propSyncer = new AppIntegrated.UIBridge.PropUISyncer(propCfg);
        var scrollViewSyncer = new ScrollViewSyncer(imgSyncer);
        var maskSyncer = new MaskSyncer(imgSyncer);
        var modelSyncer = new EntityPhotoSyncer(RenderContext.EntityIndexer, RenderContext.FindSubEntity, HyperlinkContext.OpenHyperlinks);

        var sessionHub = UnityViewSessionHub.CreateDefault(); // 使用default 保证所有unityView共享destroy事件
        // On every scene unload, the hub shared by all Unity views clears its destroyed views.
        Components.App.SceneLoader.OnSceneUnload.Subscribe(Observer.Create<SceneType>(_ => sessionHub.ClearDestroyedView()));
        UnityViewSyncer unityViewSyncer = new(
            efProvider,
            HyperlinkContext.OpenHyperlinks,
            Components.App.CljSystem.Dispatch,
            DebugWrapper.LogException,
            SafeFindGameObject,
            (IUnityViewSessionHub)sessionHub);

        // The root view wraps rootCanvas. Exceptions from both the UI syncer and the ReactUI go to
        // DebugWrapper.LogException.
        var reactUI = new ReactUI(new UISyncer<Nornerio.UI.Unity.UnityView>(
                new Nornerio.UI.Unity.UnityAdapter(),
                new Nornerio.UI.IUISyncer[] {
                    textSyncer, imgSyncer, buttonSyncer, inputSyncer, propSyncer, scrollViewSyncer, maskSyncer, modelSyncer
                },
                provider,
                new Nornerio.UI.Unity.UnityView { Comp = rootCanvas },
                null,
                unityViewSyncer),
                DebugWrapper.LogException,
                null);

        return reactUI;
    }

    private static readonly clojure.lang.Keyword KeyName = Clj.Keyword("name");
    /// <summary>
    /// Any exception from the lookup, such as a route too short for nth, is logged, and null is
    /// returned instead of being thrown into view syncing.
    /// </summary>
    private static UnityEngine.GameObject SafeFindGameObject(UnityEngine.GameObject go, object route) {
        try {
            return FindGameObject(go, route);
        }
        catch (Exception e) {
            DebugWrapper.LogException(e);
        }
        return null;
    }

    /// <summary>
    /// The route is read as [type name], and only the :name type resolves. For example, [:name
    /// "Shop"] returns the first registered ModelingView named "Shop", or else
    /// GameObject.Find("Shop"). Any other type gives null.
    /// </summary>
    private static UnityEngine.GameObject FindGameObject(UnityEngine.GameObject a, object route) {
        var type = Nth.invoke(route, 0);
        var name = Nth.invoke(route, 1);
        if (KeyName.Equals(type)) {
            var nameStr = ClojureObjectConverter.CastString(name);
            var viewModel = Components.App.viewModelPubsub.GetAllHandler()
                .Where(subscriber => subscriber is Components.ModelingView view && view != null && view.name == nameStr)
                .Cast<Components.ModelingView>() // mvc+reactui 用.name查找
                .FirstOrDefault();
            if (viewModel != null) {
                return viewModel.gameObject;
            }

            return UnityEngine.GameObject.Find(nameStr);
        }

        return null;
    }

    #endregion


    #region Context ext
    /// <summary>
    /// Produces {:event-id :event-id/ui-time, :time now-ms}, using the same clock as the f-ui-time
    /// function.
    /// </summary>
    public static object BuildUITimeEvent() {
        return Clj.Map(
            Clj.Keyword("event-id"), Clj.Keyword("event-id", "ui-time"),
            Clj.Keyword("time"), UITime);
    }
    #endregion
}   // class
}   // namespace
