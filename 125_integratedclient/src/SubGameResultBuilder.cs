/*
 * Builds the result entry for one finished sub-game: a map with a timeline id, a sort index, a
 * duration and a list of triggers. The design and sub-game arguments may each be a map or a seq of
 * key/value pairs; seqs are turned into maps first. The design's summary and type functions are
 * applied to the sub-game's state. A :gd type takes its duration and triggers from
 * gd-result-triggers; any other type gets zero duration and one trigger carrying the common
 * hyperlinks.
 */
using System;
using clojure.lang;

public class SubGameResultBuilder : AFunction
{
    /// <summary>
    /// Keywords are interned once at type initialization, so each call reuses the same instances
    /// for map lookups.
    /// </summary>
    internal static Keyword SubGameTypeKey;
    internal static Keyword SubGameSummaryKey;
    internal static Keyword DurationKey;
    internal static Keyword StateKey;
    internal static Keyword TriggersKey;
    internal static Keyword TimelineIdKey;
    internal static Keyword GdKey;
    internal static Keyword GameResultKey;
    internal static Keyword SnKey;
    internal static Keyword HyperlinksKey;
    internal static Keyword SortIndexKey;
    /// <summary>
    /// Vars are resolved once, but their roots are read on every call through getRawRoot, so root
    /// redefinitions take effect while thread-local bindings are ignored.
    /// </summary>
    internal static Var NthVar;
    internal static Var ResultCommonHyperlinksVar;
    internal static Var SnSortCoefVar;
    internal static Var GdResultTriggersVar;
    internal static Var TimelineIdVar;
    internal static Var SeqVar;
    internal static Var AddVar;
    internal static Var EqualsVar;
    internal static Var SeqPredVar;
    internal static Var MultiplyVar;
    static SubGameResultBuilder()
    {
        SubGameTypeKey = Keyword.intern("design", "f-sub-game-type");
        SubGameSummaryKey = Keyword.intern("design", "f-sub-game-summary");
        DurationKey = Keyword.intern(null, "duration");
        StateKey = Keyword.intern(null, "state");
        TriggersKey = Keyword.intern(null, "triggers");
        TimelineIdKey = Keyword.intern(null, "timeline-id");
        GdKey = Keyword.intern(null, "gd");
        GameResultKey = Keyword.intern(null, "game-result");
        SnKey = Keyword.intern(null, "sn");
        HyperlinksKey = Keyword.intern(null, "hyperlinks");
        SortIndexKey = Keyword.intern(null, "sort-index");
        NthVar = RT.var("clojure.core", "nth");
        ResultCommonHyperlinksVar = RT.var("nornerio.integrated-client.design.game.game-perform", "result-common-hyperlinks");
        SnSortCoefVar = RT.var("nornerio.integrated-client.design.game.game-perform", "sn-sort-coef");
        GdResultTriggersVar = RT.var("nornerio.integrated-client.design.game.game-perform", "gd-result-triggers");
        TimelineIdVar = RT.var("nornerio.integrated-client.design.game.game-perform", "timeline-id");
        SeqVar = RT.var("clojure.core", "seq");
        AddVar = RT.var("clojure.core", "+");
        EqualsVar = RT.var("clojure.core", "=");
        SeqPredVar = RT.var("clojure.core", "seq?");
        MultiplyVar = RT.var("clojure.core", "*");
    }
    public SubGameResultBuilder()
    {
    }
    public override APersistentMap invokeTyped (Object designArg, Object subGameArg)
    {
        // A seq argument, such as a flat key/value list, is rebuilt into a hash map so the keyword
        // lookups below work; a map passes through unchanged.
        Object designIsSeq = ((IFn) SeqPredVar . getRawRoot ()) . invoke (designArg);
        Object design = (designIsSeq is bool ? (bool) designIsSeq : designIsSeq != null) ? PersistentHashMap.create ((ISeq) ((IFn) SeqVar . getRawRoot ()) . invoke ((ISeq) designArg)) : designArg;
        Object subGameSummary = RT.get (design, SubGameSummaryKey);
        Object subGameType = RT.get (design, SubGameTypeKey);
        Object subGameIsSeq = ((IFn) SeqPredVar . getRawRoot ()) . invoke (subGameArg);
        Object subGame = (subGameIsSeq is bool ? (bool) subGameIsSeq : subGameIsSeq != null) ? PersistentHashMap.create ((ISeq) ((IFn) SeqVar . getRawRoot ()) . invoke ((ISeq) subGameArg)) : subGameArg;
        Object sn = RT.get (subGame, SnKey);
        Object state = RT.get (subGame, StateKey);
        // Both design functions receive the same state; if the design lacks either function, the
        // null invoke throws.
        Object summary = ((IFn) subGameSummary) . invoke (state);
        Object type = ((IFn) subGameType) . invoke (state);
        // Clojure equality against the plain :gd keyword, so a namespaced or string "gd" type
        // takes the default branch.
        Object isGd = ((IFn) EqualsVar . getRawRoot ()) . invoke (GdKey, type);
        // Both branches yield a pair of duration then triggers, which lets the nth calls below
        // treat them alike.
        Object durationAndTriggers = (isGd is bool ? (bool) isGd : isGd != null) ? ((IFn) GdResultTriggersVar . getRawRoot ()) . invoke (summary) : RT.vector (0L, RT.vector (RT.mapUniqueKeys (HyperlinksKey, ResultCommonHyperlinksVar . getRawRoot ())));
        // nth with a null default yields null rather than throwing when gd-result-triggers returns
        // fewer than two items.
        Object duration = ((IFn) NthVar . getRawRoot ()) . invoke (durationAndTriggers, 0L, null);
        Object triggers = ((IFn) NthVar . getRawRoot ()) . invoke (durationAndTriggers, 1L, null);
        // Sort index is sn times sn-sort-coef plus 10; for example, sn 3 with a coefficient of 100
        // gives 310.
        return (APersistentMap) RT.mapUniqueKeys (TimelineIdKey, ((IFn) TimelineIdVar . getRawRoot ()) . invoke (sn, GameResultKey), SortIndexKey, ((IFn) AddVar . getRawRoot ()) . invoke (((IFn) MultiplyVar . getRawRoot ()) . invoke (sn, SnSortCoefVar . getRawRoot ()), 10L), DurationKey, duration, TriggersKey, triggers);
    }
    /// <summary>
    /// The untyped entry point forwards to invokeTyped.
    /// </summary>
    public override Object invoke (Object designArg, Object subGameArg)
    {
        return invokeTyped(designArg, subGameArg);
    }
    public override bool HasArity (int i)
    {
        // Only the two-argument arity is reported as supported.
        switch (i)
        {
            case 2:
            return true;
        }
        return false;
    }
}
