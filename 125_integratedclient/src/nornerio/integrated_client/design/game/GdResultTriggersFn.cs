/*
 * Builds the result-phase timeline for a game summary, returned as a two-element vector of a total
 * duration and a vector of triggers. It also binds that function, marked private, to the
 * game-perform var gd-result-triggers. Every variant shows the summary in the game-3d-text-result
 * bridge view, followed by the entries of result-common-hyperlinks. When safe> applied to
 * base-score and init-base-score gives a truthy result, a final-score-view hyperlink is added. The
 * double-down? flag then chooses the total duration and whether that hyperlink joins the first
 * trigger or runs in a second, delayed trigger.
 */
using System;
using System.Collections;
using clojure.lang;

/// <summary>
/// Unlike the move-timeline methods, this returns a vector [duration triggers] rather than a map.
/// </summary>
public class GdResultTriggersFn : AFunction
{
    internal static Keyword BridgeViewIdKey;
    internal static Keyword BridgeViewTypeKey;
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword InitBaseScoreKey;
    internal static Keyword SummaryKey;
    internal static Keyword FinalScoreViewKey;
    internal static Keyword StartOffsetKey;
    internal static Keyword GameObjectViewTypeKey;
    internal static Keyword DoubleDownKey;
    internal static Keyword HyperlinksKey;
    internal static Keyword GameObjectIdKey;
    internal static Keyword Game3dTextResultKey;
    internal static Keyword BaseScoreKey;
    internal static Var IntoVar;
    internal static Var ResultCommonHyperlinksVar;
    internal static Var SafeVar;
    internal static Var SeqVar;
    internal static Var SeqPredVar;
    internal static Var ConjVar;
    static GdResultTriggersFn()
    {
        BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
        BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        InitBaseScoreKey = Keyword.intern(null, "init-base-score");
        SummaryKey = Keyword.intern(null, "summary");
        FinalScoreViewKey = Keyword.intern("game-object-view", "final-score-view");
        StartOffsetKey = Keyword.intern(null, "start-offset");
        GameObjectViewTypeKey = Keyword.intern("hyperlink.type", "game-object-view");
        DoubleDownKey = Keyword.intern(null, "double-down?");
        HyperlinksKey = Keyword.intern(null, "hyperlinks");
        GameObjectIdKey = Keyword.intern(null, "game-object-id");
        Game3dTextResultKey = Keyword.intern("bridge-view-id", "game-3d-text-result");
        BaseScoreKey = Keyword.intern(null, "base-score");
        IntoVar = RT.var("clojure.core", "into");
        ResultCommonHyperlinksVar = RT.var("nornerio.integrated-client.design.game.game-perform", "result-common-hyperlinks");
        SafeVar = RT.var("nornerio.integrated-client.utils", "safe>");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
        ConjVar = RT.var("clojure.core", "conj");
    }
    public GdResultTriggersFn()
    {
    }
    public override APersistentVector invokeTyped (Object summaryArg)
    {
        // A summary given as a seq of alternating keys and values is rebuilt into a map. The
        // normalised map is what the lookups below read and what gets embedded as :summary.
        Object isSeq = ((IFn) SeqPredVar . getRawRoot ()) . invoke (summaryArg);
        Object summary = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create ((ISeq) ((IFn) SeqVar . getRawRoot ()) . invoke ((ISeq) summaryArg)) : summaryArg;
        Object doubleDown = RT.get (summary, DoubleDownKey);
        Object baseScore = RT.get (summary, BaseScoreKey);
        Object initBaseScore = RT.get (summary, InitBaseScoreKey);
        // The result bridge view is placed first, then into appends each item of
        // result-common-hyperlinks after it.
        Object hyperlinks = ((IFn) IntoVar . getRawRoot ()) . invoke (RT.vector (RT.mapUniqueKeys (HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, Game3dTextResultKey, SummaryKey, summary)), ResultCommonHyperlinksVar . getRawRoot ());
        // safe> is called with base-score then init-base-score. Only the truthiness of its result
        // is used below.
        Object scoreChanged = ((IFn) SafeVar . getRawRoot ()) . invoke (baseScore, initBaseScore);
        // The final-score hyperlink exists only when that result is truthy; otherwise it stays
        // null, which selects the first branch.
        Object finalScoreHyperlink = (scoreChanged is bool ? (bool) scoreChanged : scoreChanged != null) ? RT.mapUniqueKeys (HyperlinkTypeKey, GameObjectViewTypeKey, GameObjectIdKey, FinalScoreViewKey, SummaryKey, summary) : null;
        // This is Clojure truthiness: nil and false are false, and any other value, including 0,
        // is true.
        bool isDoubleDown = doubleDown is bool ? (bool) doubleDown : doubleDown != null;
        if (finalScoreHyperlink == null)
        {
            // With no final-score view, a single trigger lasts 4000 when doubling down and 2500
            // otherwise.
            return (APersistentVector) RT.vector (isDoubleDown ? 4000L : 2500L, RT.vector (RT.mapUniqueKeys (HyperlinksKey, hyperlinks)));
        }
        if (isDoubleDown)
        {
            // Double down with a final score gives 5500 in total. The first trigger runs the
            // shared hyperlinks, and a second trigger starting at 1200 holds only the final-score
            // view; the result is [5500 [{:hyperlinks ...} {:start-offset 1200 :hyperlinks
            // [final]}]].
            return (APersistentVector) RT.vector (5500L, RT.vector (RT.mapUniqueKeys (HyperlinksKey, hyperlinks), RT.mapUniqueKeys (StartOffsetKey, 1200L, HyperlinksKey, RT.vector (finalScoreHyperlink))));
        }
        // Otherwise conj appends the final-score view to the end of the same hyperlink vector, all
        // in one trigger lasting 4500.
        return (APersistentVector) RT.vector (4500L, RT.vector (RT.mapUniqueKeys (HyperlinksKey, ((IFn) ConjVar . getRawRoot ()) . invoke (hyperlinks, finalScoreHyperlink))));
    }
    public override Object invoke (Object summaryArg)
    {
        return invokeTyped(summaryArg);
    }
    public override bool HasArity (int i)
    {
        // Only one-argument calls are supported.
        switch (i)
        {
            case 1:
            return true;
        }
        return false;
    }
}
namespace nornerio.integrated_client.design.game
{
	public static class game_perform_expr_32
	{
		
		
		
		/// <summary>
		/// Binds gd-result-triggers to a new instance and replaces its metadata with :private true,
		/// its source position, and an arglist. The arglist destructures double-down?, base-score
		/// and init-base-score from a map named summary.
		/// </summary>
		public static void Define()
		{
			System.Object temp1 = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-perform", "gd-result-triggers");
			((clojure.lang.Var)temp1).bindRoot(new GdResultTriggersFn());
			((clojure.lang.Var)temp1).setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new System.Object[]{((clojure.lang.APersistentVector)clojure.lang.RT.vector(((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "keys"), ((clojure.lang.APersistentVector)clojure.lang.RT.vector(clojure.lang.Symbol.intern(null, "double-down?"), clojure.lang.Symbol.intern(null, "base-score"), clojure.lang.Symbol.intern(null, "init-base-score"))), clojure.lang.Keyword.intern(null, "as"), clojure.lang.Symbol.intern(null, "summary")))))}), clojure.lang.Keyword.intern(null, "source-span"), ((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern(null, "start-line"), 401, clojure.lang.Keyword.intern(null, "start-column"), 2, clojure.lang.Keyword.intern(null, "end-line"), 419, clojure.lang.Keyword.intern(null, "end-column"), 33)), clojure.lang.Keyword.intern(null, "column"), 2, clojure.lang.Keyword.intern(null, "line"), 401, clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform.clj")));
		}
	}
}
