/*
 * Defines two multimethods in the legacy-view namespace and adds two methods to open-hyperlink
 * from the hyperlink namespace. open-bridge-view-link dispatches on the hyperlink's
 * :bridge-view-id, and legacy-view-link->ui dispatches on its :legacy-view-id. Every method takes
 * (context, hyperlink) and returns a map or nil. The open-hyperlink methods take :hyperlink out of
 * the request and forward it to one of the two multimethods, reading that var's root at call time.
 * The defmulti steps (expr_0, expr_5) keep an existing MultiFn root, so reloading does not drop
 * methods already added. Each addMethod step casts its var root to MultiFn, so it must run after
 * its defmulti step.
 */
using System;
using clojure.lang;

/// <summary>
/// Dispatch function of open-bridge-view-link: returns the :bridge-view-id of the hyperlink and
/// ignores the context. A missing key or a nil hyperlink gives nil, and with no method for nil the
/// MultiFn uses the :default method.
/// </summary>
public class BridgeViewIdAccessor : AFunction
{
    internal static Keyword BridgeViewIdKeyword;

    static BridgeViewIdAccessor()
    {
        BridgeViewIdKeyword = Keyword.intern(null,"bridge-view-id");
    }
        
    public BridgeViewIdAccessor()
    {
    }
    
    public override Object invoke(Object context, Object hyperlink) {
        
        return ((IFn)(BridgeViewIdKeyword)).invoke(hyperlink);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Default method of open-bridge-view-link. It hands the hyperlink unchanged to the legacy opener,
/// e.g. {:bridge-view-id :x} becomes {:open-legacy-hyperlink {:bridge-view-id :x}}.
/// </summary>
public class LegacyHyperlinkDispatch : AFunction
{
    internal static Keyword OpenLegacyHyperlinkKeyword;

    static LegacyHyperlinkDispatch()
    {
        OpenLegacyHyperlinkKeyword = Keyword.intern(null,"open-legacy-hyperlink");
    }
        
    public LegacyHyperlinkDispatch()
    {
    }
    
    public override clojure.lang.APersistentMap invokeTyped(Object context, Object hyperlink) {
        return (APersistentMap)RT.mapUniqueKeys(OpenLegacyHyperlinkKeyword, hyperlink);
    }
    public override Object invoke(Object context, Object hyperlink) {
        return invokeTyped(context, hyperlink);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Method for :bridge-view-id/home-entrance. It stores the link in the user session and also opens
/// it, e.g. link L gives {:db-tx [[:db/assoc-in [:user-session :home-entrance] L]]
/// :open-legacy-hyperlink L}.
/// </summary>
public class HomeEntranceBridgeMethod : AFunction
{
    internal static Keyword AssocInKeyword;
    internal static Keyword HomeEntranceKeyword;
    internal static Keyword DbTxKeyword;
    internal static Keyword OpenLegacyHyperlinkKeyword;
    internal static Keyword UserSessionKeyword;

    static HomeEntranceBridgeMethod()
    {
        AssocInKeyword = Keyword.intern("db","assoc-in");
        HomeEntranceKeyword = Keyword.intern(null,"home-entrance");
        DbTxKeyword = Keyword.intern(null,"db-tx");
        OpenLegacyHyperlinkKeyword = Keyword.intern(null,"open-legacy-hyperlink");
        UserSessionKeyword = Keyword.intern(null,"user-session");
    }
        
    public HomeEntranceBridgeMethod()
    {
    }
    
    public override clojure.lang.APersistentMap invokeTyped(Object context, Object link) {
        // :db-tx holds a vector of transaction steps, here a single assoc-in step; the outer
        // vector must stay even with one entry.
        return (APersistentMap)(RT.mapUniqueKeys(DbTxKeyword,(APersistentVector)(RT.vector((APersistentVector)RT.vector(AssocInKeyword,(APersistentVector)(RT.vector(UserSessionKeyword,HomeEntranceKeyword)),link)))
    
    ,OpenLegacyHyperlinkKeyword,link));
    }
    public override Object invoke(Object context, Object link) {
        return invokeTyped(context, link);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Method for :raw-view-model. It turns a request to switch to the gd view with a hand layout reset
/// into a card-buff hyperlink; every other link goes to the legacy opener.
/// </summary>
public class RawViewModelLinkMethod : AFunction
{
    internal static Keyword CardAreaHandKeyword;
    internal static Keyword HyperlinkTypeKeyword;
    internal static Keyword GdViewSwitchKeyword;
    internal static Keyword ResetCustomGroupKeyword;
    internal static Keyword CardBuffKeyword;
    internal static Keyword BuffAreaKeyword;
    internal static Keyword ResetHandLayoutKeyword;
    internal static Keyword HyperlinkKeyword;
    internal static Keyword TargetKeyword;
    internal static Keyword OpenLegacyHyperlinkKeyword;
    internal static Keyword BuffTypeKeyword;
    internal static Var EqualsVar;
    internal static Var IsSeqVar;
    internal static Var SeqVar;

    static RawViewModelLinkMethod()
    {
        CardAreaHandKeyword = Keyword.intern("card-area-type","hand");
        HyperlinkTypeKeyword = Keyword.intern("hyperlink","type");
        GdViewSwitchKeyword = Keyword.intern(null,"gd-view-switch");
        ResetCustomGroupKeyword = Keyword.intern("buff-type","reset-custom-group");
        CardBuffKeyword = Keyword.intern("hyperlink.type","card-buff");
        BuffAreaKeyword = Keyword.intern(null,"buff-area");
        ResetHandLayoutKeyword = Keyword.intern(null,"reset-hand-layout?");
        HyperlinkKeyword = Keyword.intern(null,"hyperlink");
        TargetKeyword = Keyword.intern(null,"target");
        OpenLegacyHyperlinkKeyword = Keyword.intern(null,"open-legacy-hyperlink");
        BuffTypeKeyword = Keyword.intern(null,"buff-type");
        EqualsVar = RT.var("clojure.core","=");
        IsSeqVar = RT.var("clojure.core","seq?");
        SeqVar = RT.var("clojure.core","seq");
    }
        
    public RawViewModelLinkMethod()
    {
    }
    
    public override clojure.lang.APersistentMap invokeTyped(Object context, Object linkArg) {

        object linkInput = linkArg;
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(linkInput);
        // Accepts keyword arguments passed as a seq, e.g. (:target :gd-view-switch
        // :reset-hand-layout? true), by turning the seq into a hash map; maps and nil pass through
        // as they are.
        object link = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)linkInput)) : linkInput;
        
        Object target = RT.get(link, TargetKeyword);
        Object resetHandLayout = RT.get(link, ResetHandLayoutKeyword);
        Object isGdViewSwitch = ((IFn)(EqualsVar.getRawRoot())).invoke(target, GdViewSwitchKeyword);
        // Same as (and (= target :gd-view-switch) reset-hand-layout?): when target differs, the
        // result is the false from =; when it matches, the flag's own value decides.
        Object shouldResetHand = RT.booleanCast(isGdViewSwitch) ? resetHandLayout : isGdViewSwitch;

        // With {:target :gd-view-switch :reset-hand-layout? true} the result is {:hyperlink
        // {:hyperlink/type :hyperlink.type/card-buff :buff-type :buff-type/reset-custom-group
        // :buff-area [[:card-area-type/hand 0]]}}. Otherwise it is {:open-legacy-hyperlink link},
        // where link is the map form even if a seq came in.
        return RT.booleanCast(shouldResetHand) ? (APersistentMap)RT.mapUniqueKeys(HyperlinkKeyword,(APersistentMap)RT.mapUniqueKeys(HyperlinkTypeKeyword,CardBuffKeyword,BuffTypeKeyword,ResetCustomGroupKeyword,BuffAreaKeyword,(APersistentVector)RT.vector((APersistentVector)RT.vector(CardAreaHandKeyword,0L)))) : (APersistentMap)RT.mapUniqueKeys(OpenLegacyHyperlinkKeyword,link);
    }
    public override Object invoke(Object context, Object linkArg) {
        return invokeTyped(context, linkArg);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// open-hyperlink method for :hyperlink.type/bridge-view. It takes :hyperlink out of the request
/// and passes it, with the context, to open-bridge-view-link.
/// </summary>
public class BridgeViewOpenMethod : AFunction
{
    internal static Keyword HyperlinkKeyword;
    internal static Var IsSeqVar;
    internal static Var OpenBridgeViewLinkVar;
    internal static Var SeqVar;

    static BridgeViewOpenMethod()
    {
        HyperlinkKeyword = Keyword.intern(null,"hyperlink");
        IsSeqVar = RT.var("clojure.core","seq?");
        OpenBridgeViewLinkVar = RT.var("nornerio.integrated-client.legacy-view","open-bridge-view-link");
        SeqVar = RT.var("clojure.core","seq");
    }
        
    public BridgeViewOpenMethod()
    {
    }
    
    public override Object invoke(Object context, Object request) {

        object requestInput = request;
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(requestInput);
        // Like the other methods here, this accepts a seq of key/value pairs as well as a map.
        object requestMap = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)requestInput)) : requestInput;

        object hyperlink = RT.get(requestMap, HyperlinkKeyword);
       
        // The var root is read on every call, so methods added to open-bridge-view-link after this
        // method was registered are still used.
        return ((IFn)OpenBridgeViewLinkVar.getRawRoot()).invoke(context, hyperlink);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Dispatch function of legacy-view-link-&gt;ui: returns the hyperlink's :legacy-view-id, or nil,
/// which falls through to the :default method.
/// </summary>
public class LegacyViewIdAccessor : AFunction
{
    internal static Keyword LegacyViewIdKeyword;

    static LegacyViewIdAccessor()
    {
        LegacyViewIdKeyword = Keyword.intern(null,"legacy-view-id");
    }
        
    public LegacyViewIdAccessor()
    {
    }
    
    public override Object invoke(Object context, Object hyperlink) {
        
        return ((IFn)(LegacyViewIdKeyword)).invoke(hyperlink);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// Default method of legacy-view-link-&gt;ui. Returning nil makes UiLinkMethod return nil for any
/// legacy view id with no method of its own.
/// </summary>
public class NullUiLinkMethod : AFunction
{
    public NullUiLinkMethod()
    {
    }
    
    public override Object invoke(Object context, Object by) {
        return null;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// open-hyperlink method for :hyperlink.type/legacy-view. It asks legacy-view-link-&gt;ui for a UI
/// description and, when one comes back, turns the hyperlink into a UI hyperlink carrying it.
/// </summary>
public class UiLinkMethod : AFunction
{
    internal static Keyword HyperlinkTypeKeyword;
    internal static Keyword UiKeyword;
    internal static Keyword HyperlinkKeyword;
    internal static Keyword UiTypeKeyword;
    internal static Var IsSeqVar;
    internal static Var LegacyViewLinkToUiVar;
    internal static Var AssocVar;
    internal static Var SeqVar;

    static UiLinkMethod()
    {
        HyperlinkTypeKeyword = Keyword.intern("hyperlink","type");
        UiKeyword = Keyword.intern(null,"ui");
        HyperlinkKeyword = Keyword.intern(null,"hyperlink");
        UiTypeKeyword = Keyword.intern("hyperlink.type","ui");
        IsSeqVar = RT.var("clojure.core","seq?");
        LegacyViewLinkToUiVar = RT.var("nornerio.integrated-client.legacy-view","legacy-view-link->ui");
        AssocVar = RT.var("clojure.core","assoc");
        SeqVar = RT.var("clojure.core","seq");
    }
        
    public UiLinkMethod()
    {
    }
    
    public override Object invoke(Object context, Object request) {

        object requestInput = request;
        object isSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(requestInput);
        object requestMap = RT.booleanCast(isSeq) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)requestInput)) : requestInput;

        object hyperlink = RT.get(requestMap, HyperlinkKeyword);
        // Dispatch happens on the inner hyperlink's :legacy-view-id, not on anything in the outer
        // request.
        object ui = ((IFn)LegacyViewLinkToUiVar.getRawRoot()).invoke(context,hyperlink);

        // With hyperlink H and a UI description U, the result is {:hyperlink (assoc H
        // :hyperlink/type :hyperlink.type/ui :ui U)}; when U is nil or false, the whole result is
        // nil.
        return RT.booleanCast(ui) ? (APersistentMap)RT.mapUniqueKeys(HyperlinkKeyword,((IFn)AssocVar.getRawRoot()).invoke(hyperlink, HyperlinkTypeKeyword, UiTypeKeyword, UiKeyword, ui)) : null;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

/// <summary>
/// legacy-view-link-&gt;ui method for :legacy-view-id/ddz-game-result. It builds a unity-view
/// description of GameOverView with four component entries. The context must hold :f-new-session
/// and :f-fast-next-game-model functions; if either is missing, invoking the null value throws
/// NullReferenceException.
/// </summary>
public class GameResultViewMethod : AFunction
{
    internal static Keyword FastNextGameModelKeyword;
    internal static Keyword PathKeyword;
    internal static Keyword PlayMethodKeyword;
    internal static Keyword EntityTypeKeyword;
    internal static Keyword UiAnimationPlaylistKeyword;
    internal static Keyword NameKeyword;
    internal static Keyword ModelingViewKeyword;
    internal static Keyword NewSessionFnKeyword;
    internal static Keyword ViewRouteKeyword;
    internal static Keyword ComponentsKeyword;
    internal static Keyword GameObjectKeyword;
    internal static Keyword ActiveKeyword;
    internal static Keyword UpdateViewMethodKeyword;
    internal static Keyword GameGiveUpKeyword;
    internal static Keyword UnityViewKeyword;
    internal static Keyword MethodArgsKeyword;
    internal static Keyword SessionKeyword;
    internal static Var IsSeqVar;
    internal static Var ConjVar;
    internal static Var SeqVar;

    static GameResultViewMethod()
    {
        FastNextGameModelKeyword = Keyword.intern(null,"f-fast-next-game-model");
        PathKeyword = Keyword.intern(null,"path");
        PlayMethodKeyword = Keyword.intern("method","Play");
        EntityTypeKeyword = Keyword.intern(null,"entity-type");
        UiAnimationPlaylistKeyword = Keyword.intern("class","Components.UIAnimation.UIAnimationPlaylist");
        NameKeyword = Keyword.intern(null,"name");
        ModelingViewKeyword = Keyword.intern("class","Components.ModelingView");
        NewSessionFnKeyword = Keyword.intern(null,"f-new-session");
        ViewRouteKeyword = Keyword.intern(null,"view-route");
        ComponentsKeyword = Keyword.intern(null,"components");
        GameObjectKeyword = Keyword.intern("comp","game-object");
        ActiveKeyword = Keyword.intern(null,"active");
        UpdateViewMethodKeyword = Keyword.intern("method","UpdateView");
        GameGiveUpKeyword = Keyword.intern(null,"game-give-up?");
        UnityViewKeyword = Keyword.intern("ui","unity-view");
        MethodArgsKeyword = Keyword.intern("method","args");
        SessionKeyword = Keyword.intern(null,"session");
        IsSeqVar = RT.var("clojure.core","seq?");
        ConjVar = RT.var("clojure.core","conj");
        SeqVar = RT.var("clojure.core","seq");
    }
        
    public GameResultViewMethod()
    {
    }
    
    public override clojure.lang.APersistentMap invokeTyped(Object contextArg, Object hyperlinkArg) {
        
        Object contextInput = contextArg;
        Object contextIsSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(contextInput);
        // The context, like the hyperlink below, may come in as a seq of key/value pairs and is
        // turned into a hash map first.
        Object context = RT.booleanCast(contextIsSeq) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)contextInput)) : contextInput;
        
        Object fastNextGameModel = RT.get(context, FastNextGameModelKeyword);
        Object newSession = RT.get(context, NewSessionFnKeyword);
                        
        Object hyperlinkInput = hyperlinkArg;
        Object hyperlinkIsSeq = ((IFn)(IsSeqVar.getRawRoot())).invoke(hyperlinkInput);
        Object hyperlink = RT.booleanCast(hyperlinkIsSeq) ? PersistentHashMap.create((ISeq)((IFn)(SeqVar.getRawRoot())).invoke((ISeq)hyperlinkInput)) : hyperlinkInput;

        Object active = RT.get(hyperlink, ActiveKeyword);
        Object gameGiveUp = RT.get(hyperlink, GameGiveUpKeyword);
       
        // A new session is made on every call, even when game-give-up? is falsey and the session
        // goes unused.
        Object session = ((IFn)newSession).invoke();

        Object[] components = new Object[4];
        // The first entry has an empty path, so it targets the view's root object and sets its
        // active state from the hyperlink's :active.
        components[0] = (APersistentVector)RT.vector(PathKeyword,PersistentVector.EMPTY,GameObjectKeyword,(APersistentMap)RT.mapUniqueKeys(ActiveKeyword,active));

        APersistentVector dismissBg = (APersistentVector)RT.vector(NameKeyword,"DismissBg",GameObjectKeyword,(APersistentMap)RT.mapUniqueKeys(ActiveKeyword,gameGiveUp));
        // When game-give-up? is truthy, conj appends the playlist class key and its Play call to
        // the vector, e.g. [:name "DismissBg" :comp/game-object {:active true}
        // :class/Components.UIAnimation.UIAnimationPlaylist {:method/Play {:method/args []
        // :session s}}]. When it is falsey, the object is only set inactive.
        components[1] = RT.booleanCast(gameGiveUp) ? ((IFn)(ConjVar.getRawRoot())).invoke(dismissBg,UiAnimationPlaylistKeyword,(APersistentMap)RT.mapUniqueKeys(PlayMethodKeyword,(APersistentMap)RT.mapUniqueKeys(MethodArgsKeyword,PersistentVector.EMPTY,SessionKeyword,session))) : dismissBg;

        APersistentVector dismissText = (APersistentVector)RT.vector(NameKeyword,"DismissText",GameObjectKeyword,(APersistentMap)RT.mapUniqueKeys(ActiveKeyword,gameGiveUp));
        // Same rule as DismissBg; both entries share the one session made above.
        components[2] = RT.booleanCast(gameGiveUp) ? ((IFn)(ConjVar.getRawRoot())).invoke(dismissText,UiAnimationPlaylistKeyword,(APersistentMap)RT.mapUniqueKeys(PlayMethodKeyword,(APersistentMap)RT.mapUniqueKeys(MethodArgsKeyword,PersistentVector.EMPTY,SessionKeyword,session))) : dismissText;

        // The fast-next-game function gets the map form of the hyperlink, and its result is the
        // only argument of UpdateView on the next-game button.
        components[3] = (APersistentVector)RT.vector(NameKeyword,"BtnNextGame_new",ModelingViewKeyword,(APersistentMap)RT.mapUniqueKeys(UpdateViewMethodKeyword,(APersistentMap)RT.mapUniqueKeys(MethodArgsKeyword,(APersistentVector)RT.vector(((IFn)fastNextGameModel).invoke(hyperlink)))));

        // RT.vector takes the array as its params argument, so :components becomes a vector of the
        // four entries in the order built above.
        return (APersistentMap)RT.mapUniqueKeys(EntityTypeKeyword,UnityViewKeyword,ViewRouteKeyword,(APersistentVector)RT.vector(NameKeyword,"GameOverView"),ActiveKeyword,active,ComponentsKeyword,(APersistentVector)RT.vector(components));
    }
    public override Object invoke(Object contextArg, Object hyperlinkArg) {
        return invokeTyped(contextArg, hyperlinkArg);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}

namespace nornerio
{
    namespace integrated_client
    {
        /// <summary>
        /// defmulti for open-bridge-view-link, dispatching on :bridge-view-id.
        /// </summary>
        public static class legacy_view_expr_0 
        {
            public static void Register()
            {
                Var multiVar = RT.var("nornerio.integrated-client.legacy-view", "open-bridge-view-link");
                multiVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_view.clj"));
                bool hasRoot = multiVar.hasRoot();
                // A new MultiFn is bound only when the var has no root or its root is not a
                // MultiFn. An existing MultiFn is kept together with its methods.
                if(!(hasRoot && multiVar.deref() is MultiFn))
                {
                    Var rootVar = RT.var("nornerio.integrated-client.legacy-view", "open-bridge-view-link");
                    // Source position metadata is attached to the dispatch function. The default
                    // dispatch value is :default, and derivation uses the global hierarchy var.
                    rootVar.bindRoot(new MultiFn("open-bridge-view-link", (IFn)((IObj)new BridgeViewIdAccessor()).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "line"), 7, Keyword.intern(null, "column"), 34, Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 7, Keyword.intern(null, "start-column"), 34, Keyword.intern(null, "end-line"), 7, Keyword.intern(null, "end-column"), 79))), Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                    rootVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_view.clj"));
                }
            }
        }

        /// <summary>
        /// Adds the :default method of open-bridge-view-link; needs the MultiFn root set by expr_0.
        /// </summary>
        public static class legacy_view_expr_1 
        {
            public static void Register()
            {
                ((MultiFn)RT.var("nornerio.integrated-client.legacy-view", "open-bridge-view-link").getRawRoot()).addMethod(Keyword.intern(null, "default"), new LegacyHyperlinkDispatch());
            }
        }

        /// <summary>
        /// The dispatch value is the qualified keyword :bridge-view-id/home-entrance; a hyperlink
        /// carrying the plain :home-entrance would go to the default method instead.
        /// </summary>
        public static class legacy_view_expr_2 
        {
            public static void Register()
            {
                ((MultiFn)RT.var("nornerio.integrated-client.legacy-view", "open-bridge-view-link").getRawRoot()).addMethod(Keyword.intern("bridge-view-id", "home-entrance"), new HomeEntranceBridgeMethod());
            }
        }

        /// <summary>
        /// Registers under the unqualified keyword :raw-view-model.
        /// </summary>
        public static class legacy_view_expr_3 
        {
            public static void Register()
            {
                ((MultiFn)RT.var("nornerio.integrated-client.legacy-view", "open-bridge-view-link").getRawRoot()).addMethod(Keyword.intern(null, "raw-view-model"), new RawViewModelLinkMethod());
            }
        }

        /// <summary>
        /// Extends open-hyperlink from the hyperlink namespace. The cast works only after the ns
        /// setup has required that namespace and its multimethod is defined.
        /// </summary>
        public static class legacy_view_expr_4 
        {
            public static void Register()
            {
                ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "bridge-view"), new BridgeViewOpenMethod());
            }
        }

        /// <summary>
        /// defmulti for legacy-view-link-&gt;ui, dispatching on :legacy-view-id, with the same
        /// keep-existing-root rule as expr_0.
        /// </summary>
        public static class legacy_view_expr_5 
        {
            public static void Register()
            {
                Var multiVar = RT.var("nornerio.integrated-client.legacy-view", "legacy-view-link->ui");
                multiVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_view.clj"));
                bool hasRoot = multiVar.hasRoot();
                if(!(hasRoot && multiVar.deref() is MultiFn))
                {
                    Var rootVar = RT.var("nornerio.integrated-client.legacy-view", "legacy-view-link->ui");
                    rootVar.bindRoot(new MultiFn("legacy-view-link->ui", (IFn)((IObj)new LegacyViewIdAccessor()).withMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "line"), 31, Keyword.intern(null, "column"), 33, Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 31, Keyword.intern(null, "start-column"), 33, Keyword.intern(null, "end-line"), 31, Keyword.intern(null, "end-column"), 84))), Keyword.intern(null, "default"), RT.var("clojure.core", "global-hierarchy")));
                    rootVar.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/legacy_view.clj"));
                }
            }
        }

        /// <summary>
        /// Adds the nil-returning :default method of legacy-view-link-&gt;ui; needs the root set by
        /// expr_5.
        /// </summary>
        public static class legacy_view_expr_6 
        {
            public static void Register()
            {
                ((MultiFn)RT.var("nornerio.integrated-client.legacy-view", "legacy-view-link->ui").getRawRoot()).addMethod(Keyword.intern(null, "default"), new NullUiLinkMethod());
            }
        }

        /// <summary>
        /// Registers UiLinkMethod under :hyperlink.type/legacy-view in open-hyperlink.
        /// </summary>
        public static class legacy_view_expr_7 
        {
            public static void Register()
            {
                ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "legacy-view"), new UiLinkMethod());
            }
        }

        /// <summary>
        /// Registers the game-result view under the qualified keyword
        /// :legacy-view-id/ddz-game-result.
        /// </summary>
        public static class legacy_view_expr_8 
        {
            public static void Register()
            {
                ((MultiFn)RT.var("nornerio.integrated-client.legacy-view", "legacy-view-link->ui").getRawRoot()).addMethod(Keyword.intern("legacy-view-id", "ddz-game-result"), new GameResultViewMethod());
            }
        }
    }
}
