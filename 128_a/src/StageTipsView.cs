/// <summary>
/// (defn stage-tips-view "根据所有玩家的可用操作推断游戏阶段提示。\n  C# 侧通过 phase 映射到 GameStageTipsView，复用已有视图。\n  phase 首次变化时 C# 侧播放系统语音。\n  self-bidding? 时 phase 不变（保持 :bid），但 :hide? true 隐藏视觉。\n  in-game-history? 时 :mute? true 禁止播音。" [all-next-acts self-bidding? in-game-history?] (let [acts (set (mapcat val all-next-acts)) phase (some acts [:bid :trump :bury]) view {:hyperlink/type :hyperlink.type/bridge-view :bridge-view-id :bridge-view-id/game-stage-tips :phase phase}] (cond-> view self-bidding? (assoc :hide? true) in-game-history? (assoc :mute? true))))
/// </summary>
public class StageTipsView : clojure.lang.AFunction
{
    /// <summary>
    /// The keywords are interned once, here, so every call reuses the same instances. The
    /// namespaced ones (hyperlink/type, hyperlink.type/bridge-view, bridge-view-id/game-stage-tips)
    /// must keep their exact namespace, because a keyword with a different namespace is a different
    /// key.
    /// </summary>
    internal static clojure.lang.Keyword BridgeViewIdKey;

    internal static clojure.lang.Keyword BridgeViewTypeKey;

    internal static clojure.lang.Keyword HyperlinkTypeKey;

    internal static clojure.lang.Keyword MuteKey;

    internal static clojure.lang.Keyword HideKey;

    internal static clojure.lang.Keyword TrumpKey;

    internal static clojure.lang.Keyword GameStageTipsKey;

    internal static clojure.lang.Keyword PhaseKey;

    internal static clojure.lang.Keyword BuryKey;

    /// <summary>
    /// BidKey, TrumpKey and BuryKey make up the priority vector in invoke. Their order in that
    /// vector, not the order of these fields, decides which phase wins.
    /// </summary>
    internal static clojure.lang.Keyword BidKey;

    /// <summary>
    /// The clojure.core vars are resolved once. invoke calls getRawRoot on each use, so it reads
    /// the current root value and ignores any thread-local binding.
    /// </summary>
    internal static clojure.lang.Var SetVar;

    internal static clojure.lang.Var ValVar;

    internal static clojure.lang.Var SomeVar;

    internal static clojure.lang.Var AssocVar;

    internal static clojure.lang.Var MapcatVar;

    /// <summary>
    /// The static constructor runs before the class is first used, so every field is set before any
    /// invoke.
    /// </summary>
    static StageTipsView()
    {
        BridgeViewIdKey = clojure.lang.Keyword.intern((string)null, "bridge-view-id");
        BridgeViewTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        MuteKey = clojure.lang.Keyword.intern((string)null, "mute?");
        HideKey = clojure.lang.Keyword.intern((string)null, "hide?");
        TrumpKey = clojure.lang.Keyword.intern((string)null, "trump");
        GameStageTipsKey = clojure.lang.Keyword.intern("bridge-view-id", "game-stage-tips");
        PhaseKey = clojure.lang.Keyword.intern((string)null, "phase");
        BuryKey = clojure.lang.Keyword.intern((string)null, "bury");
        BidKey = clojure.lang.Keyword.intern((string)null, "bid");
        SetVar = clojure.lang.RT.var("clojure.core", "set");
        ValVar = clojure.lang.RT.var("clojure.core", "val");
        SomeVar = clojure.lang.RT.var("clojure.core", "some");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        MapcatVar = clojure.lang.RT.var("clojure.core", "mapcat");
    }

    public StageTipsView()
    {
    }

    /// <summary>
    /// Builds the stage-tips view map in three steps: it collects the acts, picks the phase, then
    /// adds the optional flags. all_next_acts is treated as a map, or a seq of entries, whose
    /// values are collections of acts.
    /// </summary>
    public override object invoke(object all_next_acts, object self_bidding_p, object in_game_history_p)
    {
        // mapcat val joins the act collections of all players, and set removes duplicates. An
        // empty or nil all_next_acts gives an empty set. For example, {p1 [:bury] p2 [:trump
        // :bury]} gives #{:bury :trump}.
        object acts = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)MapcatVar.getRawRoot()).invoke(ValVar.getRawRoot(), all_next_acts));
        // A set called as a function returns the element if it is present, so some returns the
        // first of :bid, :trump and :bury found in acts. With #{:bury :trump} the result is
        // :trump; with none of the three it is nil.
        object phase = ((clojure.lang.IFn)SomeVar.getRawRoot()).invoke(acts, clojure.lang.RT.vector(new object[] { BidKey, TrumpKey, BuryKey }));
        // The :phase key is always present, and it holds nil when no phase matched.
        object view = clojure.lang.RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, GameStageTipsKey, PhaseKey, phase });
        // The condition follows Clojure truthiness: a bool is used as it is, any other non-null
        // value counts as true, and null counts as false. When true, :hide? true is added and
        // :phase is left unchanged.
        object hiddenView = (self_bidding_p is bool ? (bool)self_bidding_p : self_bidding_p != null) ? ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(view, HideKey, Magic.Constants.True) : view;
        // This is applied to hiddenView, so :hide? and :mute? can both be set. For example,
        // self_bidding_p true with in_game_history_p nil gives the view plus :hide? only.
        return (in_game_history_p is bool ? (bool)in_game_history_p : in_game_history_p != null) ? ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(hiddenView, MuteKey, Magic.Constants.True) : hiddenView;
    }

    /// <summary>
    /// Accepts exactly three arguments, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// (defn interact-ui ([out-btn pass-btn] [(merge {:hyperlink/type :hyperlink.type/bridge-view :bridge-view-id :bridge-view-id/simple-id-view :id "出牌按钮"} out-btn) (merge {:hyperlink/type :hyperlink.type/bridge-view :bridge-view-id :bridge-view-id/simple-id-view :id "不要按钮"} pass-btn)]))
/// </summary>
public class InteractUi : clojure.lang.AFunction
{
    /// <summary>
    /// These keywords are shared by both button view maps. SimpleIdViewKey is a namespaced value,
    /// so its namespace has to be kept.
    /// </summary>
    internal static clojure.lang.Keyword BridgeViewIdKey;

    internal static clojure.lang.Keyword BridgeViewTypeKey;

    internal static clojure.lang.Keyword HyperlinkTypeKey;

    internal static clojure.lang.Keyword SimpleIdViewKey;

    internal static clojure.lang.Keyword IdKey;

    /// <summary>
    /// merge is called with the fixed map first, so keys from the caller's map win.
    /// </summary>
    internal static clojure.lang.Var MergeVar;

    static InteractUi()
    {
        BridgeViewIdKey = clojure.lang.Keyword.intern((string)null, "bridge-view-id");
        BridgeViewTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        SimpleIdViewKey = clojure.lang.Keyword.intern("bridge-view-id", "simple-id-view");
        IdKey = clojure.lang.Keyword.intern((string)null, "id");
        MergeVar = clojure.lang.RT.var("clojure.core", "merge");
    }

    public InteractUi()
    {
    }

    /// <summary>
    /// Returns a two-element vector in a fixed order: the out button view, then the pass view. Each
    /// element is a fixed map with :hyperlink/type, :bridge-view-id and :id, merged with the
    /// caller's map. Because the later map wins, out_btn can even override :id. A nil argument
    /// leaves its fixed map as it is, so (nil, {:active false}) gives the first map unchanged and
    /// the second with :active false added.
    /// </summary>
    public override clojure.lang.APersistentVector invokeTyped(object out_btn, object pass_btn)
    {
        return (clojure.lang.APersistentVector)clojure.lang.RT.vector(new object[] { ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(clojure.lang.RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, SimpleIdViewKey, IdKey, "出牌按钮" }), out_btn), ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(clojure.lang.RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, SimpleIdViewKey, IdKey, "不要按钮" }), pass_btn) });
    }

    /// <summary>
    /// The untyped entry point delegates to invokeTyped, so both paths build the same vector.
    /// </summary>
    public override object invoke(object out_btn, object pass_btn)
    {
        return invokeTyped(out_btn, pass_btn);
    }

    /// <summary>
    /// Only the two-argument arity is supported.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}
