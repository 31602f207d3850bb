/// <summary>
/// Builds the timeline for a declare-level move. The result is a zero-duration map whose single
/// trigger, with no :start-offset, carries one bridge-view hyperlink for the declare-level view.
/// That hyperlink passes along the move taken from args. Neither ctx nor the state link changes the
/// result.
/// </summary>
public class DeclareLevelTimelineFunction : clojure.lang.AFunction
{
    static internal readonly clojure.lang.Keyword BridgeViewIdKey;

    static internal readonly clojure.lang.Keyword BridgeViewHyperlinkTypeKey;

    static internal readonly clojure.lang.Keyword HyperlinkTypeKey;

    static internal readonly clojure.lang.Keyword DeclareLevelViewKey;

    static internal readonly clojure.lang.Keyword MoveKey;

    static internal readonly clojure.lang.Keyword DurationKey;

    static internal readonly clojure.lang.Keyword TriggersKey;

    static internal readonly clojure.lang.Keyword HyperlinksKey;

    static internal readonly clojure.lang.Var SeqVar;

    static internal readonly clojure.lang.Var IsSeqVar;

    static DeclareLevelTimelineFunction() {
        BridgeViewIdKey = clojure.lang.Keyword.intern(null, "bridge-view-id");
        BridgeViewHyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
        DeclareLevelViewKey = clojure.lang.Keyword.intern("bridge-view-id", "declare-level-view");
        MoveKey = clojure.lang.Keyword.intern(null, "move");
        DurationKey = clojure.lang.Keyword.intern(null, "duration");
        TriggersKey = clojure.lang.Keyword.intern(null, "triggers");
        HyperlinksKey = clojure.lang.Keyword.intern(null, "hyperlinks");
        SeqVar = clojure.lang.RT.var("clojure.core", "seq");
        IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
    }

    public DeclareLevelTimelineFunction() {
    }

    /// <summary>
    /// args may be a seq of alternating keys and values, which is converted to a hash map first. A
    /// missing :move yields nil inside the hyperlink rather than an error.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object ctx, object args, object stateLink) {
        object argsIsSeq = ((global::clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(args);
        object argsMap = (argsIsSeq is bool ? (bool)argsIsSeq : argsIsSeq != null) ?
            ((global::clojure.lang.IPersistentMap)clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)((global::clojure.lang.ISeq)args))))
             :
            args;
        object move = clojure.lang.RT.get((object)argsMap, MoveKey);
        // Result shape: {:duration 0 :triggers [{:hyperlinks [{:hyperlink/type
        // :hyperlink.type/bridge-view :bridge-view-id :bridge-view-id/declare-level-view :move
        // move}]}]}.
        return (clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {DurationKey, 0L, TriggersKey, clojure.lang.RT.vector(new object[]
        {clojure.lang.RT.mapUniqueKeys(new object[]{HyperlinksKey, clojure.lang.RT.vector(new object[] {clojure.lang.RT.mapUniqueKeys(new
        object[] {HyperlinkTypeKey, BridgeViewHyperlinkTypeKey, BridgeViewIdKey, DeclareLevelViewKey, MoveKey, move})})})})});
    }

    /// <summary>
    /// Calls through the general IFn entry point are forwarded to invokeTyped, so both return the
    /// same map.
    /// </summary>
    public override object invoke(object ctx, object args, object stateLink) {
        return invokeTyped(ctx, args, stateLink);
    }

    /// <summary>
    /// Only the three-argument form is accepted.
    /// </summary>
    public override bool HasArity(int i) {
        switch (i) {
            case 3:
                return true;
            default:
                return false;
        }
    }
}
