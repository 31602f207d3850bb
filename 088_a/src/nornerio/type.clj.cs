/*
 * Supplies matchers for seven hand-combination types and registers each one on the
 * find-type-matches multimethod under a keyword. Every matcher is a three-argument function. The
 * single and pair matchers read an options map and build match specs through gen-match and the
 * helper functions. The triple, bomb, connected-pair, connected-triple and straight matchers hand
 * off to find-connects, passing fixed numbers. Each Clojure function is fetched from its var root
 * at call time, so rebinding those vars changes behaviour without rebuilding these classes.
 */
using clojure.lang;

/// <summary>
/// Builds single-card matches: one plain match per card under :normal, followed by one
/// universal-substitution match per card under :universal.
/// </summary>
public class SingleTypeMatcher : clojure.lang.AFunction {
    internal static Keyword SuitKey = Keyword.intern(null, "suit");
    internal static Keyword NumKey = Keyword.intern(null, "num");
    internal static Keyword SingleKey = Keyword.intern(null, "single");
    internal static Keyword UniversalKey = Keyword.intern(null, "universal");
    internal static Keyword NormalKey = Keyword.intern(null, "normal");
    internal static Keyword CardsKey = Keyword.intern(null, "cards");
    internal static Var SelectKeysVar = RT.var("clojure.core", "select-keys");
    internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    internal static Var MapVar = RT.var("clojure.core", "map");
    internal static Var ConcatVar = RT.var("clojure.core", "concat");
    internal static Var UniversalMatchVar = RT.var("nornerio.gd.combination.type", "universal-match");
    internal static Var GenMatchVar = RT.var("nornerio.gd.combination.type", "gen-match");
    internal static Var SeqVar = RT.var("clojure.core", "seq");

    public override object invoke(object typeKey, object options, object hand) {
        // Options may arrive as a seq of alternating keys and values. When seq? is true, the pairs
        // are packed into a hash map; otherwise the value is used as a map directly. The bool test
        // follows Clojure truthiness, where only false and nil count as false.
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        object optionMap = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options))
            : options;
        object cards = RT.get(optionMap, CardsKey);
        object universal = RT.get(optionMap, UniversalKey);
        object normal = RT.get(optionMap, NormalKey);
        // An empty or nil :cards returns nil, meaning no matches at all, even when :normal or
        // :universal hold cards.
        if (((IFn)SeqVar.getRawRoot()).invoke(cards) == null) {
            return null;
        }
        // universal-match is evaluated once per call from the hand, and that one result is shared
        // by every universal single.
        object universalCondition = ((IFn)UniversalMatchVar.getRawRoot()).invoke(hand);
        // map is lazy, so gen-match runs only when the caller consumes the result.
        object normalSingles = ((IFn)MapVar.getRawRoot()).invoke(new SuitNumSingleSelector(), normal);
        SingleMatchBuilder builder = new SingleMatchBuilder();
        builder.MatchCondition = universalCondition;
        // Normal singles come first, then universal ones. For example, 2 normal and 1 universal
        // card give a lazy seq of 3 matches; nil parts are treated as empty by concat.
        return ((IFn)ConcatVar.getRawRoot()).invoke(normalSingles, ((IFn)MapVar.getRawRoot()).invoke(builder, universal));
    }

    /// <summary>
    /// Only the three-argument call is reported as supported; every other arity returns false.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Builds pair matches from three sources: equal-num pairs, pairs built from each card under
/// :normal-without-king, and a pair made of two universals. Duplicates are then removed and each
/// condition map is turned into a :pair match.
/// </summary>
public class PairTypeMatcher : clojure.lang.AFunction {
    internal static Keyword NormalWithoutKingKey = Keyword.intern(null, "normal-without-king");
    internal static Keyword NumKey = Keyword.intern(null, "num");
    internal static Keyword StartLineKey = Keyword.intern(null, "start-line");
    internal static Keyword SourceSpanKey = Keyword.intern(null, "source-span");
    internal static Keyword PairKey = Keyword.intern(null, "pair");
    internal static Keyword UniversalKey = Keyword.intern(null, "universal");
    internal static Keyword FilterConditionsKey = Keyword.intern(null, "filter-conds");
    internal static Keyword EndColumnKey = Keyword.intern(null, "end-column");
    internal static Keyword ColumnKey = Keyword.intern(null, "column");
    internal static Keyword NormalNumToCardsKey = Keyword.intern(null, "normal-num->cards");
    internal static Keyword ReplaceConditionsKey = Keyword.intern(null, "replace-conds");
    internal static Keyword LineKey = Keyword.intern(null, "line");
    internal static Keyword EndLineKey = Keyword.intern(null, "end-line");
    internal static Keyword StartColumnKey = Keyword.intern(null, "start-column");
    internal static Var EqualsVar = RT.var("clojure.core", "=");
    internal static Var DeduplicateMatchConditionsVar = RT.var("nornerio.gd.combination.type", "deduplicate-match-conds");
    internal static Var CountVar = RT.var("clojure.core", "count");
    internal static Var NthVar = RT.var("clojure.core", "nth");
    internal static Var FilterVar = RT.var("clojure.core", "filter");
    internal static Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    internal static Var MapVar = RT.var("clojure.core", "map");
    internal static Var ConcatVar = RT.var("clojure.core", "concat");
    internal static Var UniversalMatchVar = RT.var("nornerio.gd.combination.type", "universal-match");
    internal static Var GenMatchVar = RT.var("nornerio.gd.combination.type", "gen-match");
    internal static Var SeqVar = RT.var("clojure.core", "seq");

    /// <summary>
    /// Attaches :line, :column and a nested :source-span map to a function object with withMeta.
    /// The numbers are stored exactly as given. The returned object carries the metadata, so
    /// callers must use the return value rather than the argument.
    /// </summary>
    private static IObj WithSourceSpan(IObj fn, int line, int column, int endLine, int endColumn) {
        return fn.withMeta(RT.mapUniqueKeys(
            LineKey, line,
            ColumnKey, column,
            SourceSpanKey, RT.mapUniqueKeys(
                StartLineKey, line,
                StartColumnKey, column,
                EndLineKey, endLine,
                EndColumnKey, endColumn)));
    }

    public override object invoke(object typeKey, object options, object hand) {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        object optionMap = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? (object)PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options))
            : options;
        object universal = RT.get(optionMap, UniversalKey);
        object normalWithoutKing = RT.get(optionMap, NormalWithoutKingKey);
        object normalNumToCards = RT.get(optionMap, NormalNumToCardsKey);
        // Computed once, then shared by the mixed pairs and the two-universal pair.
        object universalCondition = ((IFn)UniversalMatchVar.getRawRoot()).invoke(hand);

        // Captured here but used only in the final mapping step.
        IFn map = (IFn)MapVar.getRawRoot();
        IObj readConditions = WithSourceSpan(new PairConditionsReader(), 638, 16, 639, 62);

        // Takes the [num cards] entries of :normal-num->cards, keeps those with at least two
        // cards, and turns each into two {:num n} filter slots. For example, [5 [c1 c2 c3]] yields
        // {:filter-conds [{:num 5} {:num 5}]}, while [7 [c1]] is dropped.
        object normalPairs = ((IFn)MapVar.getRawRoot()).invoke(
            WithSourceSpan(new PairNumFilterBuilder(), 628, 23, 628, 76),
            ((IFn)FilterVar.getRawRoot()).invoke(
                WithSourceSpan(new PairCountCheck(), 627, 26, 627, 83),
                normalNumToCards));

        object universalPairs;
        // With no universal card, the mixed pairs are skipped entirely. Note that the replace
        // builder is mapped over :normal-without-king, not over the universal cards.
        if (((IFn)SeqVar.getRawRoot()).invoke(universal) == null) {
            universalPairs = null;
        } else {
            PairReplaceBuilder replaceBuilder = new PairReplaceBuilder();
            replaceBuilder.MatchCondition = universalCondition;
            universalPairs = ((IFn)MapVar.getRawRoot()).invoke(
                WithSourceSpan(replaceBuilder, 631, 25, 632, 87),
                normalWithoutKing);
        }

        APersistentVector universalOnlyPair;
        // The two-universal pair is added only when exactly two universal cards are present; with
        // 0, 1 or 3 it stays nil. Both of its slots filter on the universal condition, and both
        // replacements are the condition paired with itself.
        if (RT.count(universal) != 2) {
            universalOnlyPair = null;
        } else {
            universalOnlyPair = (APersistentVector)RT.vector(
                RT.mapUniqueKeys(
                    FilterConditionsKey, RT.vector(universalCondition, universalCondition),
                    ReplaceConditionsKey, RT.vector(
                        RT.vector(universalCondition, universalCondition),
                        RT.vector(universalCondition, universalCondition))));
        }

        // concat treats the nil parts as empty. deduplicate-match-conds collapses repeated
        // condition maps from the three sources before PairConditionsReader turns each one into a
        // :pair match.
        return map.invoke(
            readConditions,
            ((IFn)DeduplicateMatchConditionsVar.getRawRoot()).invoke(
                ((IFn)ConcatVar.getRawRoot()).invoke(normalPairs, universalPairs, universalOnlyPair)));
    }

    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Passes its second argument to find-connects as the hand and ignores its third argument.
/// </summary>
public class TripleTypeMatcher : clojure.lang.AFunction {
    internal static Keyword TripleKey = Keyword.intern(null, "triple");
    internal static Var FindConnectsVar = RT.var("nornerio.gd.combination.type", "find-connects");

    public override object invoke(object typeKey, object hand, object options) {
        // Calls find-connects with :triple, followed by 1 and 3 as the last two arguments.
        return ((IFn)FindConnectsVar.getRawRoot()).invoke(hand, TripleKey, 1L, 3L);
    }

    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }
        return true;
    }
}

public class BombTypeMatcher : clojure.lang.AFunction {
    internal static Keyword BombKey = Keyword.intern(null, "bomb");
    internal static Var MapcatVar = RT.var("clojure.core", "mapcat");
    internal static Var FindConnectsVar = RT.var("nornerio.gd.combination.type", "find-connects");
    internal static Var RangeVar = RT.var("clojure.core", "range");

    /// <summary>
    /// Tries every bomb size from 4 through 10, because range excludes the upper bound 11.
    /// BombConnectMatcher calls find-connects once per size, and mapcat concatenates the seven
    /// results into one seq.
    /// </summary>
    public override object invoke(object typeKey, object hand, object options) {
        IFn mapcat = (IFn)MapcatVar.getRawRoot();
        BombConnectMatcher matcher = new BombConnectMatcher();
        matcher.Hand = hand;
        return mapcat.invoke(matcher, ((IFn)RangeVar.getRawRoot()).invoke(4L, 11L));
    }

    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }
        return true;
    }
}

public class ConnectedPairsMatcher : clojure.lang.AFunction {
    internal static Keyword ConnectedPairsKey = Keyword.intern(null, "connected-pairs");
    internal static Var FindConnectsVar = RT.var("nornerio.gd.combination.type", "find-connects");

    public override object invoke(object typeKey, object hand, object options) {
        // Same call shape as the triple matcher, with :connected-pairs and then 3 and 2 as the
        // last two arguments.
        return ((IFn)FindConnectsVar.getRawRoot()).invoke(hand, ConnectedPairsKey, 3L, 2L);
    }

    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }
        return true;
    }
}

public class ConnectedTriplesMatcher : clojure.lang.AFunction {
    internal static Keyword ConnectedTriplesKey = Keyword.intern(null, "connected-triples");
    internal static Var FindConnectsVar = RT.var("nornerio.gd.combination.type", "find-connects");

    public override object invoke(object typeKey, object hand, object options) {
        // Same call shape, with :connected-triples and then 2 and 3 as the last two arguments.
        return ((IFn)FindConnectsVar.getRawRoot()).invoke(hand, ConnectedTriplesKey, 2L, 3L);
    }

    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }
        return true;
    }
}

public class StraightMatcher : clojure.lang.AFunction {
    internal static Keyword StraightKey = Keyword.intern(null, "straight");
    internal static Var FindConnectsVar = RT.var("nornerio.gd.combination.type", "find-connects");

    public override object invoke(object typeKey, object hand, object options) {
        // Same call shape, with :straight and then 5 and 1 as the last two arguments.
        return ((IFn)FindConnectsVar.getRawRoot()).invoke(hand, StraightKey, 5L, 1L);
    }

    public override bool HasArity(int i) {
        if (i != 3) {
            return false;
        }
        return true;
    }
}

namespace nornerio {
    namespace gd {
        namespace combination {
            /// <summary>
            /// Adds the single matcher as the :single method of find-type-matches. That var must
            /// already hold a MultiFn, or the cast throws.
            /// </summary>
            public static class type_expr_59
            {
                public static void Register() {
                    (
                        (global::clojure.lang.MultiFn)
                        RT.var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()
                    ).addMethod(
                        Keyword.intern(null, "single"),
                        new global::SingleTypeMatcher()
                    );
                }
            }
        }
    }
}
namespace nornerio {
    namespace gd {
        namespace combination {
            /// <summary>
            /// Registers the pair matcher for :pair. addMethod replaces any method already bound to
            /// that keyword.
            /// </summary>
            public static class type_expr_60
            {
                public static void Register() {
                    (
                        (global::clojure.lang.MultiFn)
                        RT.var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()
                    ).addMethod(
                        Keyword.intern(null, "pair"),
                        new global::PairTypeMatcher()
                    );
                }
            }
        }
    }
}
namespace nornerio {
    namespace gd {
        namespace combination {
            /// <summary>
            /// Registers the triple matcher for :triple on the same multimethod.
            /// </summary>
            public static class type_expr_61
            {
                public static void Register() {
                    (
                        (global::clojure.lang.MultiFn)
                        RT.var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()
                    ).addMethod(
                        Keyword.intern(null, "triple"),
                        new global::TripleTypeMatcher()
                    );
                }
            }
        }
    }
}
namespace nornerio {
    namespace gd {
        namespace combination {
            /// <summary>
            /// Registers the bomb matcher for :bomb on the same multimethod.
            /// </summary>
            public static class type_expr_62
            {
                public static void Register() {
                    (
                        (global::clojure.lang.MultiFn)
                        RT.var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()
                    ).addMethod(
                        Keyword.intern(null, "bomb"),
                        new global::BombTypeMatcher()
                    );
                }
            }
        }
    }
}
namespace nornerio {
    namespace gd {
        namespace combination {
            /// <summary>
            /// Registers the connected-pairs matcher for :connected-pairs on the same multimethod.
            /// </summary>
            public static class type_expr_63
            {
                public static void Register() {
                    (
                        (global::clojure.lang.MultiFn)
                        RT.var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()
                    ).addMethod(
                        Keyword.intern(null, "connected-pairs"),
                        new global::ConnectedPairsMatcher()
                    );
                }
            }
        }
    }
}
namespace nornerio {
    namespace gd {
        namespace combination {
            /// <summary>
            /// Registers the connected-triples matcher for :connected-triples on the same
            /// multimethod.
            /// </summary>
            public static class type_expr_64
            {
                public static void Register() {
                    (
                        (global::clojure.lang.MultiFn)
                        RT.var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()
                    ).addMethod(
                        Keyword.intern(null, "connected-triples"),
                        new global::ConnectedTriplesMatcher()
                    );
                }
            }
        }
    }
}
namespace nornerio {
    namespace gd {
        namespace combination {
            /// <summary>
            /// Registers the straight matcher for :straight on the same multimethod.
            /// </summary>
            public static class type_expr_65
            {
                public static void Register() {
                    (
                        (global::clojure.lang.MultiFn)
                        RT.var("nornerio.gd.combination.type", "find-type-matches").getRawRoot()
                    ).addMethod(
                        Keyword.intern(null, "straight"),
                        new global::StraightMatcher()
                    );
                }
            }
        }
    }
}
