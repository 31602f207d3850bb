/*
 * Builds the private function make-score-cards-fn. The function takes an options value and returns
 * score-cards partially applied to that value's :cards-score. An options seq of alternating keys
 * and values is first turned into a hash map, and any other value is used as given. Define binds a
 * new instance as the root of nornerio.eqw.playing/make-score-cards-fn and attaches arglists and
 * doc metadata. Define must run before code that reads that var's root, such as
 * advance-throw-failed.
 */
using System;
using System.Collections;
using clojure.lang;

public class ScoreCardsFn : AFunction
{
    internal static readonly Keyword CardsScoreKey = Keyword.intern(null, "cards-score");
    /// <summary>
    /// These vars are resolved once, when the class initialises, but getRawRoot is read on each
    /// call, so a later root rebinding is picked up while thread-local bindings are ignored.
    /// </summary>
    internal static readonly Var ScoreCardsVar = RT.var("nornerio.eqw.core", "score-cards");
    internal static readonly Var PartialVar = RT.var("clojure.core", "partial");
    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
    internal static readonly Var SeqPredVar = RT.var("clojure.core", "seq?");

    public override Object invoke(Object options)
    {
        Object i = options;
        var seq_pred = SeqPredVar.getRawRoot();
        Object is_seq = ((IFn)seq_pred).invoke(i);
        Object options_map;
        // Clojure truthiness: only null and a boxed false count as false.
        if (is_seq is bool b1 ? b1 : is_seq != null)
        {
            var xr = SeqVar.getRawRoot();
            // A keyword-argument seq such as (:cards-score 3) becomes the map {:cards-score 3}.
            options_map = PersistentHashMap.create((ISeq)((IFn)xr).invoke((ISeq)i));
        }
        else
        {
            options_map = i;
        }

        // This is null when the key is absent or options_map is null, and partial then fixes nil
        // as the first argument.
        Object cards_score = RT.get(options_map, CardsScoreKey);
        var partialr = PartialVar.getRawRoot();
        var score_cardsr = ScoreCardsVar.getRawRoot();
        // Calling the result with x calls score-cards with the stored cards-score followed by x.
        return ((IFn)partialr).invoke(score_cardsr, cards_score);
    }

    public override bool HasArity(int arity)
    {
        // Only one-argument calls are reported as supported.
        if (arity != 1) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class playing_expr_71
    {
        public static void Define()
        {
            Var make_score_cards_fn = RT.var("nornerio.eqw.playing", "make-score-cards-fn");
            make_score_cards_fn.bindRoot(new ScoreCardsFn());
            make_score_cards_fn.setMeta(
                (IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                    Keyword.intern(null, "private"), Magic.Constants.True,
                    Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] {
                        ((APersistentVector)(RT.vector((APersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"), ((APersistentVector)(RT.vector(Symbol.intern((string)null, "cards-score"))))
                            ))))))) }),
                    Keyword.intern(null, "doc"), "构造 score-cards 偏函数，用于 advance-round 中提取分牌",
                    Keyword.intern(null, "source-span"), (APersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                        Keyword.intern(null, "start-line"), (1115),
                        Keyword.intern(null, "start-column"), (2),
                        Keyword.intern(null, "end-line"), (1118),
                        Keyword.intern(null, "end-column"), (42)
                        )))),
                    Keyword.intern(null, "column"), (2),
                    Keyword.intern(null, "line"), (1115),
                    Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"
                    )))));
        }
    }
}
