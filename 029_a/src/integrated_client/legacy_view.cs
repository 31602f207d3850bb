/*
 * Two builders turn a dependency map and an options map into a Unity view description, and each is
 * added as a method of the legacy-view-link->ui multimethod under its own legacy-view-id keyword.
 * A call first turns each argument into a map if it arrives as a seq. It then takes the model and
 * session factories from deps and the callbacks from options. It returns one map holding the
 * entity type, the view route and one ModelingView component whose UpdateView call gets the built
 * model and a new session. Keywords and vars are shared statics set once per class, and the eval
 * methods must run before the multimethod can dispatch to either builder.
 */
using clojure.lang;
public class BigWinViewBuilder : AFunction {
    /// <summary>
    /// Interned keywords are the same instance for equal names, so the lookups and map keys built
    /// below match those used by other Clojure code.
    /// </summary>
    internal static Keyword PathKey;
    internal static Keyword BigWinModelKey;
    internal static Keyword EntityTypeKey;
    internal static Keyword NameKey;
    internal static Keyword ModelingViewClassKey;
    internal static Keyword NewSessionKey;
    internal static Keyword ViewRouteKey;
    internal static Keyword ComponentsKey;
    internal static Keyword UpdateViewMethodKey;
    internal static Keyword UnityViewKey;
    internal static Keyword OnFinishKey;
    internal static Keyword ArgsKey;
    internal static Keyword SessionKey;
    /// <summary>
    /// These vars are resolved once, and their root is read on every call, so a rebound root of
    /// seq? or seq is picked up.
    /// </summary>
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
    static BigWinViewBuilder() {
        PathKey = Keyword.intern((string)null, "path");
        BigWinModelKey = Keyword.intern((string)null, "f-game-big-win-model");
        EntityTypeKey = Keyword.intern((string)null, "entity-type");
        NameKey = Keyword.intern((string)null, "name");
        ModelingViewClassKey = Keyword.intern("class", "Components.ModelingView");
        NewSessionKey = Keyword.intern((string)null, "f-new-session");
        ViewRouteKey = Keyword.intern((string)null, "view-route");
        ComponentsKey = Keyword.intern((string)null, "components");
        UpdateViewMethodKey = Keyword.intern("method", "UpdateView");
        UnityViewKey = Keyword.intern("ui", "unity-view");
        OnFinishKey = Keyword.intern((string)null, "on-finish");
        ArgsKey = Keyword.intern("method", "args");
        SessionKey = Keyword.intern((string)null, "session");
        SeqPredicateVar = RT.@var("clojure.core", "seq?");
        SeqVar = RT.@var("clojure.core", "seq");
    }
    public BigWinViewBuilder() {
    }
    public override APersistentMap invokeTyped(object deps, object options) {
        // A seq argument such as (:f-new-session f :f-game-big-win-model g) becomes the map
        // {:f-new-session f, :f-game-big-win-model g}. Any other value, such as a map or nil, is
        // used unchanged, and RT.get on nil yields nil.
        object depsArg = deps;
        object depsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(depsArg);
        // The test follows Clojure truthiness: only Boolean false and null count as false.
        object depsMap = (depsIsSeq is bool ? (bool)depsIsSeq : depsIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)depsArg)) : depsArg;
        // Both factories must be present and callable, since the return expression casts them to
        // IFn and invokes them.
        object bigWinModel = RT.@get(depsMap, (object)BigWinModelKey);
        object newSession = RT.@get(depsMap, (object)NewSessionKey);
        object optionsArg = options;
        object optionsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(optionsArg);
        object optionsMap = (optionsIsSeq is bool ? (bool)optionsIsSeq : optionsIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)optionsArg)) : optionsArg;
        // A missing :on-finish gives nil, which is passed on to the model factory as it is.
        object onFinish = RT.@get(optionsMap, (object)OnFinishKey);
        // The result has the form {:entity-type :ui/unity-view, :view-route [:name
        // "DDZBalanceFirstView"], :components [[:path ["UICanvas" "FitRect" "Balance1"]
        // :class/Components.ModelingView {:method/UpdateView {:method/args [model] :session
        // s}}]]}. Array elements are evaluated left to right, so the model factory runs before the
        // session factory.
        return (APersistentMap)(object)RT.mapUniqueKeys(new object[]{EntityTypeKey, UnityViewKey, ViewRouteKey, (APersistentVector)(object)RT.vector(new object[]{NameKey, "DDZBalanceFirstView"}), ComponentsKey, (APersistentVector)(object)RT.vector(new object[]{(APersistentVector)(object)RT.vector(new object[]{PathKey, (APersistentVector)(object)RT.vector(new object[]{"UICanvas", "FitRect", "Balance1"}), ModelingViewClassKey, (APersistentMap)(object)RT.mapUniqueKeys(new object[]{UpdateViewMethodKey, (APersistentMap)(object)RT.mapUniqueKeys(new object[]{ArgsKey, (APersistentVector)(object)RT.vector(new object[]{((IFn)bigWinModel).invoke(onFinish)}), SessionKey, ((IFn)newSession).invoke()})})})})});
    }
    /// <summary>
    /// This is the untyped entry used when the builder is called as an IFn, for example through the
    /// multimethod.
    /// </summary>
    public override object invoke(object deps, object options) {
        return invokeTyped(deps, options);
    }
    /// <summary>
    /// Only two arguments are accepted: deps and options.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.integrated_client {
    public static class legacy_view_expr_9 {
        public static void eval() {
            ((MultiFn)(object)RT.@var("nornerio.integrated-client.legacy-view", "legacy-view-link->ui").getRawRoot()).addMethod((object)Keyword.intern("legacy-view-id", "ddz-game-big-win"), (IFn)new BigWinViewBuilder());
        }
    }
}
public class GameBalanceViewBuilder : AFunction {
    internal static Keyword PathKey;
    internal static Keyword EntityTypeKey;
    internal static Keyword NameKey;
    internal static Keyword ModelingViewClassKey;
    internal static Keyword NewSessionKey;
    internal static Keyword ViewRouteKey;
    internal static Keyword ComponentsKey;
    internal static Keyword GameBalanceModelKey;
    internal static Keyword OnNextGameKey;
    internal static Keyword UpdateViewMethodKey;
    internal static Keyword UnityViewKey;
    internal static Keyword OnExitGameKey;
    internal static Keyword OnFinishKey;
    internal static Keyword ArgsKey;
    internal static Keyword SessionKey;
    internal static Var SeqPredicateVar;
    internal static Var SeqVar;
    static GameBalanceViewBuilder() {
        PathKey = Keyword.intern((string)null, "path");
        EntityTypeKey = Keyword.intern((string)null, "entity-type");
        NameKey = Keyword.intern((string)null, "name");
        ModelingViewClassKey = Keyword.intern("class", "Components.ModelingView");
        NewSessionKey = Keyword.intern((string)null, "f-new-session");
        ViewRouteKey = Keyword.intern((string)null, "view-route");
        ComponentsKey = Keyword.intern((string)null, "components");
        GameBalanceModelKey = Keyword.intern((string)null, "f-game-balance-model");
        OnNextGameKey = Keyword.intern((string)null, "on-next-game");
        UpdateViewMethodKey = Keyword.intern("method", "UpdateView");
        UnityViewKey = Keyword.intern("ui", "unity-view");
        OnExitGameKey = Keyword.intern((string)null, "on-exit-game");
        OnFinishKey = Keyword.intern((string)null, "on-finish");
        ArgsKey = Keyword.intern("method", "args");
        SessionKey = Keyword.intern((string)null, "session");
        SeqPredicateVar = RT.@var("clojure.core", "seq?");
        SeqVar = RT.@var("clojure.core", "seq");
    }
    public GameBalanceViewBuilder() {
    }
    /// <summary>
    /// The argument handling matches BigWinViewBuilder, but this builder reads three callbacks and
    /// targets a different route.
    /// </summary>
    public override APersistentMap invokeTyped(object deps, object options) {
        object depsArg = deps;
        object depsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(depsArg);
        object depsMap = (depsIsSeq is bool ? (bool)depsIsSeq : depsIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)depsArg)) : depsArg;
        object gameBalanceModel = RT.@get(depsMap, (object)GameBalanceModelKey);
        object newSession = RT.@get(depsMap, (object)NewSessionKey);
        object optionsArg = options;
        object optionsIsSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(optionsArg);
        object optionsMap = (optionsIsSeq is bool ? (bool)optionsIsSeq : optionsIsSeq != null) ? PersistentHashMap.create((ISeq)(object)((IFn)SeqVar.getRawRoot()).invoke((object)(ISeq)optionsArg)) : optionsArg;
        object onFinish = RT.@get(optionsMap, (object)OnFinishKey);
        // Absent callbacks become nil, and the model factory still receives all three arguments.
        object onNextGame = RT.@get(optionsMap, (object)OnNextGameKey);
        object onExitGame = RT.@get(optionsMap, (object)OnExitGameKey);
        // The model factory is called with its arguments in the order onFinish, onNextGame,
        // onExitGame. The component path is an empty vector, whereas the big-win view uses a
        // three-element path, and the route name is "PerspectiveBalanceSecond".
        return (APersistentMap)(object)RT.mapUniqueKeys(new object[]{EntityTypeKey, UnityViewKey, ViewRouteKey, (APersistentVector)(object)RT.vector(new object[]{NameKey, "PerspectiveBalanceSecond"}), ComponentsKey, (APersistentVector)(object)RT.vector(new object[]{(APersistentVector)(object)RT.vector(new object[]{PathKey, PersistentVector.EMPTY, ModelingViewClassKey, (APersistentMap)(object)RT.mapUniqueKeys(new object[]{UpdateViewMethodKey, (APersistentMap)(object)RT.mapUniqueKeys(new object[]{ArgsKey, (APersistentVector)(object)RT.vector(new object[]{((IFn)gameBalanceModel).invoke(onFinish, onNextGame, onExitGame)}), SessionKey, ((IFn)newSession).invoke()})})})})});
    }
    public override object invoke(object deps, object options) {
        return invokeTyped(deps, options);
    }
    /// <summary>
    /// As with the other builder, the arity check accepts only 2.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
namespace nornerio.integrated_client {
    public static class legacy_view_expr_10 {
        public static void eval() {
            ((MultiFn)(object)RT.@var("nornerio.integrated-client.legacy-view", "legacy-view-link->ui").getRawRoot()).addMethod((object)Keyword.intern("legacy-view-id", "game-balance"), (IFn)new GameBalanceViewBuilder());
        }
    }
}
