/*
 * Applies Clojure view data to a Unity GameObject hierarchy. Sync may first reroute the root
 * through the GameObjectRouter, then walks the :components list, where each entry names a
 * GameObject by id and path, followed by pairs of component id and value map. Known component
 * types go through their typed updaters, any Behaviour gets the shared Behaviour update, and
 * namespaced keys set fields or properties or bind methods. A missing object or component, or a
 * failing namespaced key, is reported through the exception callback and skipped.
 */
using System;
using Nornerio.ClojureTool;
using Nornerio.UI.Unity.Components;
using Nornerio.UI.Utils;
using UnityEngine;
using IFn = clojure.lang.IFn;
using IPersistentMap = clojure.lang.IPersistentMap;
using IPersistentVector = clojure.lang.IPersistentVector;
using IPersistentSet = clojure.lang.IPersistentSet;
using Keyword = clojure.lang.Keyword;

namespace Nornerio.UI.Unity.BasicViews {
    public class UnityViewSyncer : IUISyncer {
        private static readonly Keyword KeyViewRoute = Clj.Keyword("view-route");
        private static readonly Keyword KeyComponents = Clj.Keyword("components");
        private static readonly IFn Nth = Clj.Var("clojure.core", "nth");
        private static readonly IFn Count = Clj.Var("clojure.core", "count");
        private static readonly Keyword KeySession = Clj.Keyword("session");

        private readonly Action<Exception> _onComponentException;
        private readonly ResourceProvider _resourceProvider;
        private readonly Action<object> _onClickButton;
        private readonly Action<object> _onEvent;
        private readonly GameObjectRouter _gameObjectRouter;
        private readonly IUnityViewSessionHub _unityViewSessionHub;

        public UnityViewSyncer(ResourceProvider resourceProvider, Action<object> onClickButton, Action<object> onEvent, Action<Exception> onComponentException, GameObjectRouter gameObjectRouter = null, IUnityViewSessionHub unityViewSessionHub = null) {
            _resourceProvider = resourceProvider;
            _onClickButton = onClickButton;
            _onEvent = onEvent;
            _onComponentException = onComponentException;
            _gameObjectRouter = gameObjectRouter;
            _unityViewSessionHub = unityViewSessionHub;
        }

        public string SupportType => "unity-view";

        public void Sync(object data, IUIEntity ui) {
            if (ui is UnityView view) {
                var root = view.Comp.gameObject;
                // When :view-route is present the router picks the actual root; with no router
                // configured, or a null result, the sync is reported and abandoned.
                if (ClojureObjectConverter.Get(data, KeyViewRoute) is var route && route != null) {
                    root = _gameObjectRouter?.Invoke(root, route);
                    if (root == null) {
                        _onComponentException?.Invoke(new Exception($"Can't route view for {data}"));
                        return;
                    }
                }
                UpdateComponents(root, ClojureObjectConverter.Get(data, KeyComponents), _onComponentException);
            }
        }

        private void UpdateComponents(GameObject root, object components, Action<Exception> onException = null) {
            foreach (var child in ClojureObjectConverter.CastEnumerable(components)) {
                // Element 0 is the id and element 1 the path that UnityComponents.FindGameObject
                // resolves under root.
                var id = Nth.invoke(child, 0);
                var path = Nth.invoke(child, 1);
                var go = UnityComponents.FindGameObject(root, id, path);
                if (go == null) {
                    onException?.Invoke(new Exception($"Can't find game object for {child}"));
                    continue;
                }
                // Pairs start at index 2, e.g. [id path :text {...} :rect-transform {...}] has
                // count 6, so j takes 2 and 4 and reads each id's map at j + 1.
                for (int i = ClojureObjectConverter.CastInt(Count.invoke(child), 0), j = 2; j < i; j += 2) {
                    var componentID = Nth.invoke(child, j);
                    var values = ClojureObjectConverter.CastMap(Nth.invoke(child, j + 1));
                    var comp = UnityComponents.GetComponent(go, componentID,
                        Memoization.Memoize<string, Type>(TypeMapper.GetType));
                    if (comp == null) {
                        onException?.Invoke(new Exception($"Can't find {componentID} component in {go}"));
                        continue;
                    }
                    // RectTransform must be matched before Transform, since it derives from
                    // Transform and would otherwise get only the plain transform update.
                    switch (comp) {
                        case GameObject targetGo:
                            UnityComponents.UpdateGameObject(targetGo, values);
                            break;
                        case RectTransform rect:
                            TransformComponents.UpdateRectTransform(rect, values, false);
                            break;
                        case Transform transform:
                            TransformComponents.UpdateTransform(transform, values, false);
                            break;
                        case UnityEngine.UI.Text text:
                            TextComponents.UpdateText(text, values, false);
                            break;
                        // Image and RawImage share one path: a RuntimeResourceView is reused or
                        // added on the GameObject and handed to
                        // GraphicComponents.UpdateImagesInData, whose callback applies the
                        // resource to the component as a Graphic.
                        case UnityEngine.UI.RawImage _:
                        case UnityEngine.UI.Image _:
                            var view = go.GetComponent<RuntimeResourceView>() ?? go.AddComponent<RuntimeResourceView>();
                            GraphicComponents.UpdateImagesInData(view, values, _resourceProvider, (res, external) => GraphicComponents.UpdateGraphicWithResource((UnityEngine.UI.Graphic)comp, values, res, external, false, false));
                            break;
                        case UnityEngine.UI.Button button:
                            ButtonComponents.UpdateButton(button, values, _onClickButton, false);
                            break;
                        case UnityEngine.UI.InputField input:
                            InputFieldComponents.UpdateInputField(input, values, _onEvent, false);
                            break;
                    }
                    // Runs in addition to the typed case, so a Button, for example, gets both its
                    // button update and the shared Behaviour update.
                    if (comp is Behaviour behaviour) {
                        UnityComponents.UpdateBehaviour(behaviour, values);
                    }
                    // Only keys in the field, property or method namespace act here, e.g.
                    // :property/text or :method/onClick; plain keys are left to the typed updaters
                    // above.
                    foreach (clojure.lang.IMapEntry entry in values) {
                        if (!(entry.key() is clojure.lang.Named kv)) {
                            continue;
                        }
                        // Each entry has its own try, so one failing key is reported and the rest
                        // still apply; errors from the typed updaters above are not caught here.
                        try {
                            switch(kv.getNamespace()) {
                                case "field":
                                    UnityComponents.UpdateField(comp, kv.getName(), entry.val());
                                    break;
                                case "property":
                                    UnityComponents.UpdateProperty(comp, kv.getName(), entry.val());
                                    break;
                                case "method":
                                    var fnname = kv.getName();
                                    var fn = entry.val();
                                    // Without a hub every method value is bound; with one, binding
                                    // happens only when WithNewSession reports that the :session
                                    // value of fn is new for this component and method name.
                                    if (_unityViewSessionHub == null || _unityViewSessionHub.WithNewSession(comp, fnname, KeySession.invoke(fn)))
                                        UnityComponents.UpdateMethod(comp, fnname, fn);
                                    break;
                            } 
                        } catch (Exception exp) {
                            onException?.Invoke(new Exception($"Can't update {componentID} component with {entry}", exp));
                        }
                    }
                }
            }
        }
    }
}
