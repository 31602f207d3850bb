/// <summary>
/// Implements card-combination helpers as Clojure functions: verifiers added to the
/// verify-cards-types multimethod, and the points-maybe-cards and pre-process-cards helpers bound
/// to vars. Each verifier takes a type key, the played cards and the universal cards. It returns a
/// one-element vector built by gen-type, or nil when the cards do not form that type.
/// pre-process-cards splits cards via group-cards and builds a map of derived views, whose
/// :points-cards entry comes from points-maybe-cards. Every Clojure function is fetched from its
/// var root at call time, so the Register methods must run before any caller invokes these vars.
/// The small function classes take per-call state in instance fields that must be set before they
/// are invoked.
/// </summary>
public class BombTypeVerifier : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword SuitKey;

    internal static clojure.lang.Keyword GroupCountKey;

    internal static clojure.lang.Keyword UniversalKey;

    internal static clojure.lang.Keyword NormalKey;

    internal static clojure.lang.Keyword JKey;

    internal static clojure.lang.Keyword BombKey;

    internal static clojure.lang.Var EqualsVar;

    internal static clojure.lang.Var GenTypeVar;

    internal static clojure.lang.Var CountVar;

    internal static clojure.lang.Var NotVar;

    internal static clojure.lang.Var IsSeqVar;

    internal static clojure.lang.Var GenReplaceCardsVar;

    internal static clojure.lang.Var CardsSimpleInfoVar;

    internal static clojure.lang.Var FirstVar;

    internal static clojure.lang.Var SomeVar;

    internal static clojure.lang.Var SeqVar;

    /// <summary>
    /// Keywords and vars are resolved once here. Vars are interned by name, so their roots can be
    /// bound later; each invoke reads the current root, and a later rebinding is picked up without
    /// rebuilding this object.
    /// </summary>
    static BombTypeVerifier()
    {
        SuitKey = clojure.lang.Keyword.intern(null, "suit");
        GroupCountKey = clojure.lang.Keyword.intern(null, "group-cnt");
        UniversalKey = clojure.lang.Keyword.intern(null, "universal");
        NormalKey = clojure.lang.Keyword.intern(null, "normal");
        JKey = clojure.lang.Keyword.intern(null, "j");
        BombKey = clojure.lang.Keyword.intern(null, "bomb");
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
        GenTypeVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "gen-type");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
        NotVar = clojure.lang.RT.@var("clojure.core", "not");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
        GenReplaceCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "gen-replace-cards");
        CardsSimpleInfoVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "cards-simple-info");
        FirstVar = clojure.lang.RT.@var("clojure.core", "first");
        SomeVar = clojure.lang.RT.@var("clojure.core", "some");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
    }

    public BombTypeVerifier()
    {
    }

    /// <summary>
    /// Returns a one-element vector holding the :bomb type, or nil. A hand qualifies only when all
    /// of these hold: at least four cards, no card for which JackSuitMatcher is truthy, and a
    /// :group-cnt of exactly 1 from cards-simple-info.
    /// </summary>
    public override object invoke(object typeKey, object cards, object universalCards)
    {
        // RT.count yields an int, which is widened to long for the numeric comparison. A
        // three-card hand fails here, so the result is nil and no other helper is called.
        bool enoughCards = clojure.lang.Numbers.gte((long) clojure.lang.RT.count(cards), 4L);
        bool isCandidate;
        if (!enoughCards)
        {
            isCandidate = enoughCards;
        }
        else
        {
            // some returns the first truthy matcher result or nil. Any truthy value, with only nil
            // and false counting as falsey, makes the hand not a candidate.
            object hasJoker = ((clojure.lang.IFn) (object) SomeVar.getRawRoot()).invoke((object) new JackSuitMatcher(), cards);
            isCandidate = !(hasJoker is bool ? (bool) hasJoker : hasJoker != null);
        }

        clojure.lang.APersistentVector result;
        if (!isCandidate)
        {
            result = null;
        }
        else
        {
            // cards-simple-info is called with Clojure false as its third argument. Its result may
            // be a map or a seq of alternating keys and values. A seq is turned into a hash map so
            // that the keyword lookups below work on either shape.
            object info = ((clojure.lang.IFn) (object) CardsSimpleInfoVar.getRawRoot()).invoke(cards, universalCards, (object) Magic.Constants.False);
            object isSeq = ((clojure.lang.IFn) (object) IsSeqVar.getRawRoot()).invoke(info);
            object infoMap =
                (isSeq is bool ? (bool) isSeq : isSeq != null) ?
                clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) (object) SeqVar.getRawRoot()).invoke((object)
                    (clojure.lang.ISeq) info)) :
                info;
            object universal = clojure.lang.RT.@get(infoMap, (object) UniversalKey);
            object normal = clojure.lang.RT.@get(infoMap, (object) NormalKey);
            object groupCount = clojure.lang.RT.@get(infoMap, (object) GroupCountKey);
            // Clojure = compares numbers by value across integer types, so an int or long 1
            // passes. nil or any other count gives nil; for example, a :group-cnt of 2 returns nil
            // even with enough cards.
            object isSingleGroup = ((clojure.lang.IFn) (object) EqualsVar.getRawRoot()).invoke(groupCount, (object) 1L);
            if (!(isSingleGroup is bool ? (bool) isSingleGroup : isSingleGroup != null))
            {
                result = null;
            }
            else
            {
                // Replacements come from the first normal card and the number of universal cards.
                // For example, with two universal cards the call is gen-replace-cards(first
                // normal, 2). If normal is empty, first yields nil and that nil is passed on.
                object replaceCards = ((clojure.lang.IFn) (object) GenReplaceCardsVar.getRawRoot()).invoke(
                    (object) ((clojure.lang.IFn) (object) FirstVar.getRawRoot()).invoke(normal),
                    (object) clojure.lang.RT.count(universal));
                // gen-type takes, in order, the type keyword, the full hand, the universal cards,
                // the normal cards and the replacements. The king-bomb verifier below uses the
                // same order.
                result = (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[]{
                    ((clojure.lang.IFn) (object) GenTypeVar.getRawRoot()).invoke(
                        (object) BombKey, cards, universal, normal, replaceCards
                    )
                });
            }
        }

        return result;
    }

    /// <summary>
    /// Only the three-argument shape (type key, cards, universal cards) is accepted, matching how
    /// the multimethod is called.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 3)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination
{
    public static class type_expr_25
    {
        /// <summary>
        /// Adds a BombTypeVerifier as the :bomb method of verify-cards-types. The cast throws
        /// unless the var's root is already a MultiFn, so the multimethod must exist first. Calling
        /// Register again replaces the :bomb method with a new instance.
        /// </summary>
        public static void Register()
        {
            ((clojure.lang.MultiFn) (object) clojure.lang.RT.@var(
                "nornerio.gd.combination.type",
                "verify-cards-types"
            ).getRawRoot()).addMethod(
                (object) clojure.lang.Keyword.intern(null, "bomb"),
                (clojure.lang.IFn) new BombTypeVerifier()
            );
        }
    }
}

/// <summary>
/// True exactly when the card's :suit equals :j, because Clojure = is applied to :j and the keyword
/// lookup. A nil card, or a card without :suit, looks up nil and gives false.
/// </summary>
public class JokerCardPredicate : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword SuitKey;

    internal static clojure.lang.Keyword JKey;

    internal static clojure.lang.Var EqualsVar;

    static JokerCardPredicate()
    {
        SuitKey = clojure.lang.Keyword.intern(null, "suit");
        JKey = clojure.lang.Keyword.intern(null, "j");
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
    }

    public JokerCardPredicate()
    {
    }

    public override object invoke(object card)
    {
        return ((clojure.lang.IFn) (object) EqualsVar.getRawRoot()).invoke((object) JKey, (object) ((clojure.lang.IFn) (object) 
            SuitKey).invoke(card));
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Recognizes a hand of exactly four cards that all have suit :j.
/// </summary>
public class KingBombTypeVerifier : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword SuitKey;

    internal static clojure.lang.Keyword KingBombKey;

    internal static clojure.lang.Keyword JKey;

    internal static clojure.lang.Var EqualsVar;

    internal static clojure.lang.Var GenTypeVar;

    internal static clojure.lang.Var EveryVar;

    internal static clojure.lang.Var CountVar;

    static KingBombTypeVerifier()
    {
        SuitKey = clojure.lang.Keyword.intern(null, "suit");
        KingBombKey = clojure.lang.Keyword.intern(null, "king-bomb");
        JKey = clojure.lang.Keyword.intern(null, "j");
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
        GenTypeVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "gen-type");
        EveryVar = clojure.lang.RT.@var("clojure.core", "every?");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
    }

    public KingBombTypeVerifier()
    {
    }

    public override object invoke(object typeKey, object cards, object universalCards)
    {
        // The count must be exactly 4, so three or five :j cards return nil. every? then requires
        // each of the four cards to pass the :j suit test; an empty hand never reaches it.
        bool fourCards = clojure.lang.RT.count(cards) == 4L;
        bool isKingBomb;
        if (!fourCards)
        {
            isKingBomb = fourCards;
        }
        else
        {
            object allJokers = ((clojure.lang.IFn) (object) EveryVar.getRawRoot()).invoke((object) new JokerCardPredicate(), cards);
            isKingBomb = allJokers is bool ? (bool) allJokers : allJokers != null;
        }

        // A king bomb has no universal cards and no replacements. The whole hand goes in both the
        // cards and the normal positions of gen-type, and empty vectors fill the universal and
        // replacement positions.
        return isKingBomb ? (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[]{
            ((clojure.lang.IFn) (object) GenTypeVar.getRawRoot()).invoke(
                (object) KingBombKey,
                cards,
                (object) clojure.lang.PersistentVector.EMPTY,
                cards,
                (object) clojure.lang.PersistentVector.EMPTY
            )
        }) : null;
    }

    public override bool HasArity(int i)
    {
        if (i != 3)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination
{
    public static class type_expr_26
    {
        /// <summary>
        /// Adds a KingBombTypeVerifier under the :king-bomb dispatch value. Like the :bomb
        /// registration, it needs verify-cards-types to already hold a MultiFn.
        /// </summary>
        public static void Register()
        {
            ((clojure.lang.MultiFn) (object) clojure.lang.RT.@var(
                "nornerio.gd.combination.type",
                "verify-cards-types"
            ).getRawRoot()).addMethod(
                (object) clojure.lang.Keyword.intern(null, "king-bomb"),
                (clojure.lang.IFn) new KingBombTypeVerifier()
            );
        }
    }
}

/// <summary>
/// Fallback verifier: for any type key and any cards it returns nil, meaning no combination of that
/// type.
/// </summary>
public class DefaultTypeVerifier : clojure.lang.AFunction
{
    public DefaultTypeVerifier()
    {
    }

    public override object invoke(object typeKey, object cards, object universalCards)
    {
        return null;
    }

    public override bool HasArity(int i)
    {
        if (i != 3)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination
{
    public static class type_expr_27
    {
        /// <summary>
        /// Registered under :default, which MultiFn uses when no method matches the dispatch value.
        /// Type keys without their own verifier therefore yield nil instead of throwing.
        /// </summary>
        public static void Register()
        {
            ((clojure.lang.MultiFn) (object) clojure.lang.RT.@var(
                "nornerio.gd.combination.type",
                "verify-cards-types"
            ).getRawRoot()).addMethod(
                (object) clojure.lang.Keyword.intern(null, "default"),
                (clojure.lang.IFn) new DefaultTypeVerifier()
            );
        }
    }

    public static class type_expr_28
    {
        /// <summary>
        /// Sets metadata with :declared true and a :file entry on the find-types-cards var without
        /// binding a root. setMeta replaces any metadata the var already had.
        /// </summary>
        public static void Register()
        {
            clojure.lang.RT.@var(
                "nornerio.gd.combination.type",
                "find-types-cards"
            ).setMeta(
                (clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(
                    new object[]{
                        clojure.lang.Keyword.intern(null, "declared"),
                        Magic.Constants.True,
                        clojure.lang.Keyword.intern(null, "file"),
                        "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"
                    }
                )
            );
        }
    }
}

/// <summary>
/// Maps one [num cards] entry of a group-by result to [point cards]. The num is converted through
/// num-&gt;point and the card list is passed through unchanged.
/// </summary>
public class NumPointPairMapper : clojure.lang.AFunction
{
    internal static clojure.lang.Var NthVar;

    internal static clojure.lang.Var NumToPointVar;

    static NumPointPairMapper()
    {
        NthVar = clojure.lang.RT.@var("clojure.core", "nth");
        NumToPointVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "num->point");
    }

    public NumPointPairMapper()
    {
    }

    public override clojure.lang.APersistentVector invokeTyped(object entry)
    {
        object pair = entry;
        // nth with a nil default returns nil for a missing position instead of throwing, so a
        // short entry passes nil onward.
        object num = ((clojure.lang.IFn) (object) NthVar.getRawRoot()).invoke(pair, (object) 0L, (object) null);
        object cards = ((clojure.lang.IFn) (object) NthVar.getRawRoot()).invoke(pair, (object) 1L, (object) null);
        return (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[]{
            ((clojure.lang.IFn) (object) NumToPointVar.getRawRoot()).invoke(num),
            cards
        });
    }

    public override object invoke(object entry)
    {
        return invokeTyped(entry);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Reducing step that appends the universal cards to the card list stored under one point of the
/// accumulated map.
/// </summary>
public class AddUniversalCardsFn : clojure.lang.AFunction
{
    internal static clojure.lang.Var UpdateVar;

    internal static clojure.lang.Var ConcatVar;

    /// <summary>
    /// Set by PointsMaybeCardsFn right after construction and before the reduce starts. Left null,
    /// concat would append nothing.
    /// </summary>
    internal object universal;

    static AddUniversalCardsFn()
    {
        UpdateVar = clojure.lang.RT.@var("clojure.core", "update");
        ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
    }

    public AddUniversalCardsFn()
    {
    }

    /// <summary>
    /// update calls concat with the existing value and the universal cards. A point not yet present
    /// has nil there, and concat of nil with the universal cards gives just those cards, so every
    /// visited point becomes a key. Example: res {5 (c1)} with universal (u1 u2) gives {5 (c1 u1
    /// u2)} at point 5, and adds {6 (u1 u2)} at point 6.
    /// </summary>
    public override object invoke(object res, object point)
    {
        return ((clojure.lang.IFn) (object) UpdateVar.getRawRoot()).invoke(
            res,
            point,
            (object) ConcatVar.getRawRoot(),
            universal
        );
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Lists, for each card point, the cards that could play as that point: the normal cards of that
/// point plus the universal cards.
/// </summary>
public class PointsMaybeCardsFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword NumKey;

    internal static clojure.lang.Keyword StartLineKey;

    internal static clojure.lang.Keyword SourceSpanKey;

    internal static clojure.lang.Keyword EndColumnKey;

    internal static clojure.lang.Keyword ColumnKey;

    internal static clojure.lang.Keyword LineKey;

    internal static clojure.lang.Keyword EndLineKey;

    internal static clojure.lang.Keyword TwoKey;

    internal static clojure.lang.Keyword StartColumnKey;

    internal static clojure.lang.Keyword AceKey;

    internal static clojure.lang.Var SortByVar;

    internal static clojure.lang.Var IncVar;

    internal static clojure.lang.Var RangeVar;

    internal static clojure.lang.Var NthVar;

    internal static clojure.lang.Var DecVar;

    internal static clojure.lang.Var UpdateVar;

    internal static clojure.lang.Var MapVar;

    internal static clojure.lang.Var ConcatVar;

    internal static clojure.lang.Var ReduceVar;

    internal static clojure.lang.Var GroupByVar;

    internal static clojure.lang.Var NumToPointVar;

    internal static clojure.lang.Var IntoVar;

    internal static clojure.lang.Var FirstVar;

    static PointsMaybeCardsFn()
    {
        NumKey = clojure.lang.Keyword.intern(null, "num");
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        TwoKey = clojure.lang.Keyword.intern(null, "2");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        AceKey = clojure.lang.Keyword.intern(null, "a");
        SortByVar = clojure.lang.RT.@var("clojure.core", "sort-by");
        IncVar = clojure.lang.RT.@var("clojure.core", "inc");
        RangeVar = clojure.lang.RT.@var("clojure.core", "range");
        NthVar = clojure.lang.RT.@var("clojure.core", "nth");
        DecVar = clojure.lang.RT.@var("clojure.core", "dec");
        UpdateVar = clojure.lang.RT.@var("clojure.core", "update");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        ConcatVar = clojure.lang.RT.@var("clojure.core", "concat");
        ReduceVar = clojure.lang.RT.@var("clojure.core", "reduce");
        GroupByVar = clojure.lang.RT.@var("clojure.core", "group-by");
        NumToPointVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "num->point");
        IntoVar = clojure.lang.RT.@var("clojure.core", "into");
        FirstVar = clojure.lang.RT.@var("clojure.core", "first");
    }

    public PointsMaybeCardsFn()
    {
    }

    /// <summary>
    /// Normal cards are grouped by :num, and each num is converted to a point. Aces are listed
    /// again under the key 1. Every point from one below the point of :2 up to the point of :a then
    /// gets the universal cards appended, and the entries are sorted by point.
    /// </summary>
    public override object invoke(object universal, object normal)
    {
        // These two values bound the reduce below. range(lowestPoint, inc acePoint) covers
        // lowestPoint through acePoint inclusive, and lowestPoint sits one below the point of :2.
        object acePoint = ((clojure.lang.IFn) (object) NumToPointVar.getRawRoot()).invoke((object) AceKey);
        object lowestPoint = ((clojure.lang.IFn) (object) DecVar.getRawRoot()).invoke(
            (object) ((clojure.lang.IFn) (object) NumToPointVar.getRawRoot()).invoke((object) TwoKey));
        object numToCards = ((clojure.lang.IFn) (object) GroupByVar.getRawRoot()).invoke((object) NumKey, normal);
        clojure.lang.IFn into = (clojure.lang.IFn) (object) IntoVar.getRawRoot();
        clojure.lang.PersistentArrayMap emptyMap = clojure.lang.PersistentArrayMap.EMPTY;
        clojure.lang.IFn concat = (clojure.lang.IFn) (object) ConcatVar.getRawRoot();
        // map is lazy, so each group-by entry becomes [point cards] only when into consumes it.
        // The metadata attached to the mapper holds only source positions.
        object pointPairs = ((clojure.lang.IFn) (object) MapVar.getRawRoot()).invoke(
            (object) ((clojure.lang.IObj) (object) (clojure.lang.IObj) (object) new NumPointPairMapper()).withMeta(
                (clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) 
                clojure.lang.RT.mapUniqueKeys(new object[]{
                    LineKey,
                    (object) 319,
                    ColumnKey,
                    (object) 40,
                    SourceSpanKey,
                    (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[]{
                        StartLineKey,
                        (object) 319,
                        StartColumnKey,
                        (object) 40,
                        EndLineKey,
                        (object) 319,
                        EndColumnKey,
                        (object) 82
                    })
                })
            ),
            numToCards
        );
        // Aces are looked up by the :a num before any conversion. When present, they get a second
        // entry keyed 1 with the same card list. When absent, acePairs stays nil and concat adds
        // nothing.
        object aces = clojure.lang.RT.@get(numToCards, (object) AceKey);
        object acesTest = aces;
        object aceCards;
        clojure.lang.APersistentVector acePairs;
        if (!(aces is bool ? (bool) acesTest : acesTest != null))
        {
            acePairs = null;
        }
        else
        {
            aceCards = aces;
            acePairs = (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[]{
                (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[]{
                    (object) 1L,
                    aceCards
                })
            });
        }

        // into adds the entries in sequence, so the ace entry comes last. If a converted point
        // equals the key 1, the ace entry replaces it.
        object pointToCards = into.invoke((object) emptyMap, (object) concat.invoke(pointPairs, (object) acePairs));
        clojure.lang.IFn sortBy = (clojure.lang.IFn) (object) SortByVar.getRawRoot();
        object first = FirstVar.getRawRoot();
        clojure.lang.IFn reduce = (clojure.lang.IFn) (object) ReduceVar.getRawRoot();
        AddUniversalCardsFn addUniversal = new AddUniversalCardsFn();
        addUniversal.universal = universal;
        // Every point in the range receives the universal cards, including points with no normal
        // cards, which then hold only the universal cards. Keys outside the range keep just their
        // normal cards. sort-by first orders the entries by point ascending. Example: range 4..6
        // with {5 (c)} and universal (u) gives ([4 (u)] [5 (c u)] [6 (u)]).
        return sortBy.invoke(
            first,
            (object) reduce.invoke(
                (object) ((clojure.lang.IObj) (object) (clojure.lang.IObj) (object) addUniversal).withMeta(
                    (clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) 
                    clojure.lang.RT.mapUniqueKeys(new object[]{
                        LineKey,
                        (object) 323,
                        ColumnKey,
                        (object) 19,
                        SourceSpanKey,
                        (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[]{
                            StartLineKey,
                            (object) 323,
                            StartColumnKey,
                            (object) 19,
                            EndLineKey,
                            (object) 324,
                            EndColumnKey,
                            (object) 56
                        })
                    })
                ),
                pointToCards,
                (object) ((clojure.lang.IFn) (object) RangeVar.getRawRoot()).invoke(
                    lowestPoint,
                    (object) ((clojure.lang.IFn) (object) IncVar.getRawRoot()).invoke(acePoint)
                )
            )
        );
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination
{
    public static class type_expr_29
    {
        public static void Register()
        {
            clojure.lang.Var pointsMaybeCards = clojure.lang.RT.@var(
                "nornerio.gd.combination.type",
                "points-maybe-cards"
            );
            // Binds the root before setting metadata. pre-process-cards reads this var's root on
            // each call, so this registration must run before that function is used.
            pointsMaybeCards.bindRoot((object) new PointsMaybeCardsFn());
            // The metadata records the argument list [universal normal], a doc string and source
            // positions. It does not affect how the function is called.
            pointsMaybeCards.setMeta(
                (clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(
                    new object[]{
                        clojure.lang.Keyword.intern(null, "arglists"),
                        clojure.lang.PersistentList.create(
                            (System.Collections.IList) (object) new object[]{
                                (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(
                                    new object[]{
                                        clojure.lang.Symbol.intern(null, "universal"),
                                        clojure.lang.Symbol.intern(null, "normal")
                                    }
                                    )
                            }
                            ),
                        clojure.lang.Keyword.intern(null, "doc"),
                        "各牌点可能的牌，按牌点分组\n  特别地：\n    如果有 A ，则 A 同时作为牌点为1的牌和其本义的牌去参与分组\n    每个非王牌" +
                        "点的牌列表里都插入该玩家的万能牌,这些万能牌可能在使用中变成这些点的牌，使用时取排列组合再通过对牌进行唯一性处理来除重\n  返回值是个列表，其每个元素是个二元组，" +
                        "该二元组是kv对，k是牌点数值，v是这个牌点对应的牌，这些二元组是按k从小到大排序的",
                        clojure.lang.Keyword.intern(null, "source-span"),
                        (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(
                            new object[]{
                                clojure.lang.Keyword.intern(null, "start-line"),
                                (object) 309,
                                clojure.lang.Keyword.intern(null, "start-column"),
                                (object) 2,
                                clojure.lang.Keyword.intern(null, "end-line"),
                                (object) 326,
                                clojure.lang.Keyword.intern(null, "end-column"),
                                (object) 28
                            }
                        ),
                        clojure.lang.Keyword.intern(null, "column"),
                        (object) 2,
                        clojure.lang.Keyword.intern(null, "line"),
                        (object) 309,
                        clojure.lang.Keyword.intern(null, "file"),
                        "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combinatio" +
                        "n/type.cljc"
                    }
                )
            );
        }
    }
}

/// <summary>
/// Same test as JokerCardPredicate: true when the card's :suit equals :j. pre-process-cards applies
/// it to the whole cards argument, not only to the normal cards.
/// </summary>
public class KingCardPredicate : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword SuitKey;

    internal static clojure.lang.Keyword JKey;

    internal static clojure.lang.Var EqualsVar;

    static KingCardPredicate()
    {
        SuitKey = clojure.lang.Keyword.intern(null, "suit");
        JKey = clojure.lang.Keyword.intern(null, "j");
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
    }

    public KingCardPredicate()
    {
    }

    public override object invoke(object card)
    {
        return ((clojure.lang.IFn) (object) EqualsVar.getRawRoot()).invoke((object) JKey, (object) ((clojure.lang.IFn) (object) 
            SuitKey).invoke(card));
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// True when :suit is anything other than :j, including a missing suit (nil). invokeTyped gives a
/// CLR bool, and invoke boxes it into the shared true and false constants.
/// </summary>
public class NotJokerCardPredicate : clojure.lang.AFunction, Magic.Function<bool, object>
{
    internal static clojure.lang.Keyword SuitKey;

    internal static clojure.lang.Keyword JKey;

    internal static clojure.lang.Var NotEqualsVar;

    static NotJokerCardPredicate()
    {
        SuitKey = clojure.lang.Keyword.intern(null, "suit");
        JKey = clojure.lang.Keyword.intern(null, "j");
        NotEqualsVar = clojure.lang.RT.@var("clojure.core", "not=");
    }

    public NotJokerCardPredicate()
    {
    }

    public bool invokeTyped(object card)
    {
        object notJoker = ((clojure.lang.IFn) (object) NotEqualsVar.getRawRoot()).invoke((object) JKey, (object) ((clojure.lang.IFn) (
            object) SuitKey).invoke(card));
        return notJoker is bool ? (bool) notJoker : notJoker != null;
    }

    public override object invoke(object card)
    {
        return invokeTyped(card) ? (object) Magic.Constants.True : (object) Magic.Constants.False;
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Turns a [num cards] entry into [num count], where the count of nil is 0. Example: [n (c1 c2)]
/// gives [n 2].
/// </summary>
public class NumCountPairMapper : clojure.lang.AFunction
{
    internal static clojure.lang.Var CountVar;

    internal static clojure.lang.Var NthVar;

    static NumCountPairMapper()
    {
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
        NthVar = clojure.lang.RT.@var("clojure.core", "nth");
    }

    public NumCountPairMapper()
    {
    }

    public override clojure.lang.APersistentVector invokeTyped(object entry)
    {
        object pair = entry;
        object num = ((clojure.lang.IFn) (object) NthVar.getRawRoot()).invoke(pair, (object) 0L, (object) null);
        object cards = ((clojure.lang.IFn) (object) NthVar.getRawRoot()).invoke(pair, (object) 1L, (object) null);
        return (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[]{
            num,
            (object) clojure.lang.RT.count(cards)
        });
    }

    public override object invoke(object entry)
    {
        return invokeTyped(entry);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Builds the shared map of card views that the combination searches read.
/// </summary>
public class PreProcessCardsFn : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword SuitKey;

    internal static clojure.lang.Keyword KingCountKey;

    internal static clojure.lang.Keyword NormalWithoutKingKey;

    internal static clojure.lang.Keyword NumKey;

    internal static clojure.lang.Keyword StartLineKey;

    internal static clojure.lang.Keyword SourceSpanKey;

    internal static clojure.lang.Keyword PointsCardsKey;

    internal static clojure.lang.Keyword NormalSuitToCardsKey;

    internal static clojure.lang.Keyword UniversalKey;

    internal static clojure.lang.Keyword EndColumnKey;

    internal static clojure.lang.Keyword NormalKey;

    internal static clojure.lang.Keyword ColumnKey;

    internal static clojure.lang.Keyword NormalNumToCardsKey;

    internal static clojure.lang.Keyword UniversalCountKey;

    internal static clojure.lang.Keyword JKey;

    internal static clojure.lang.Keyword LineKey;

    internal static clojure.lang.Keyword CardsKey;

    internal static clojure.lang.Keyword EndLineKey;

    internal static clojure.lang.Keyword StartColumnKey;

    internal static clojure.lang.Keyword KingsKey;

    internal static clojure.lang.Keyword NormalNumToCountKey;

    internal static clojure.lang.Var EqualsVar;

    internal static clojure.lang.Var PointsMaybeCardsVar;

    internal static clojure.lang.Var CountVar;

    internal static clojure.lang.Var NthVar;

    internal static clojure.lang.Var FilterVar;

    internal static clojure.lang.Var IsSeqVar;

    internal static clojure.lang.Var MapVar;

    internal static clojure.lang.Var GroupCardsVar;

    internal static clojure.lang.Var GroupByVar;

    internal static clojure.lang.Var IntoVar;

    internal static clojure.lang.Var SeqVar;

    internal static clojure.lang.Var NotEqualsVar;

    static PreProcessCardsFn()
    {
        SuitKey = clojure.lang.Keyword.intern(null, "suit");
        KingCountKey = clojure.lang.Keyword.intern(null, "king-cnt");
        NormalWithoutKingKey = clojure.lang.Keyword.intern(null, "normal-without-king");
        NumKey = clojure.lang.Keyword.intern(null, "num");
        StartLineKey = clojure.lang.Keyword.intern(null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern(null, "source-span");
        PointsCardsKey = clojure.lang.Keyword.intern(null, "points-cards");
        NormalSuitToCardsKey = clojure.lang.Keyword.intern(null, "normal-suit->cards");
        UniversalKey = clojure.lang.Keyword.intern(null, "universal");
        EndColumnKey = clojure.lang.Keyword.intern(null, "end-column");
        NormalKey = clojure.lang.Keyword.intern(null, "normal");
        ColumnKey = clojure.lang.Keyword.intern(null, "column");
        NormalNumToCardsKey = clojure.lang.Keyword.intern(null, "normal-num->cards");
        UniversalCountKey = clojure.lang.Keyword.intern(null, "universal-cnt");
        JKey = clojure.lang.Keyword.intern(null, "j");
        LineKey = clojure.lang.Keyword.intern(null, "line");
        CardsKey = clojure.lang.Keyword.intern(null, "cards");
        EndLineKey = clojure.lang.Keyword.intern(null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern(null, "start-column");
        KingsKey = clojure.lang.Keyword.intern(null, "kings");
        NormalNumToCountKey = clojure.lang.Keyword.intern(null, "normal-num->cnt");
        EqualsVar = clojure.lang.RT.@var("clojure.core", "=");
        PointsMaybeCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "points-maybe-cards");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
        NthVar = clojure.lang.RT.@var("clojure.core", "nth");
        FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
        IsSeqVar = clojure.lang.RT.@var("clojure.core", "seq?");
        MapVar = clojure.lang.RT.@var("clojure.core", "map");
        GroupCardsVar = clojure.lang.RT.@var("nornerio.gd.combination.type", "group-cards");
        GroupByVar = clojure.lang.RT.@var("clojure.core", "group-by");
        IntoVar = clojure.lang.RT.@var("clojure.core", "into");
        SeqVar = clojure.lang.RT.@var("clojure.core", "seq");
        NotEqualsVar = clojure.lang.RT.@var("clojure.core", "not=");
    }

    public PreProcessCardsFn()
    {
    }

    /// <summary>
    /// group-cards splits the cards into :universal and :normal. A seq result is first turned into
    /// a hash map, the same way the bomb verifier treats cards-simple-info. Every returned view
    /// derives from these two lists or from the whole cards argument.
    /// </summary>
    public override clojure.lang.APersistentMap invokeTyped(object cards, object universalCards)
    {
        object grouped = ((clojure.lang.IFn) (object) GroupCardsVar.getRawRoot()).invoke(cards, universalCards);
        object isSeq = ((clojure.lang.IFn) (object) IsSeqVar.getRawRoot()).invoke(grouped);
        object groupedMap = (isSeq is bool ? (bool) isSeq : isSeq != null) ?
                   clojure.lang.PersistentHashMap.create((clojure.lang.ISeq) ((clojure.lang.IFn) (object) SeqVar.getRawRoot()).invoke((object)
                       (clojure.lang.ISeq) grouped)) :
                   grouped;
        object universal = clojure.lang.RT.@get(groupedMap, (object) UniversalKey);
        object normal = clojure.lang.RT.@get(groupedMap, (object) NormalKey);
        // kings filters the whole cards argument. numToCards is computed once and reused for both
        // :normal-num->cards and :normal-num->cnt.
        object kings = ((clojure.lang.IFn) (object) FilterVar.getRawRoot()).invoke((object) new KingCardPredicate(), cards);
        object numToCards = ((clojure.lang.IFn) (object) GroupByVar.getRawRoot()).invoke((object) NumKey, normal);
        // Returns :king-cnt and :kings from the :j-suit filter, :normal-without-king as normal
        // minus :j suits, and :points-cards from points-maybe-cards. It also returns
        // :normal-suit->cards and :normal-num->cards from group-by, :universal-cnt, and the raw
        // :universal, :normal and :cards. The filter results are lazy seqs. Example: two normal
        // cards of num n give :normal-num->cnt {n 2}.
        return (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[]{
            KingCountKey,
            (object) clojure.lang.RT.count(kings),
            NormalWithoutKingKey,
            ((clojure.lang.IFn) (object) FilterVar.getRawRoot()).invoke((object) new NotJokerCardPredicate(), normal),
            PointsCardsKey,
            ((clojure.lang.IFn) (object) PointsMaybeCardsVar.getRawRoot()).invoke(universal, normal),
            NormalSuitToCardsKey,
            ((clojure.lang.IFn) (object) GroupByVar.getRawRoot()).invoke((object) SuitKey, normal),
            UniversalKey,
            universal,
            NormalKey,
            normal,
            NormalNumToCardsKey,
            numToCards,
            UniversalCountKey,
            (object) clojure.lang.RT.count(universal),
            CardsKey,
            cards,
            KingsKey,
            kings,
            NormalNumToCountKey,
            ((clojure.lang.IFn) (object) IntoVar.getRawRoot()).invoke(
                (object) clojure.lang.PersistentArrayMap.EMPTY,
                (object) ((clojure.lang.IFn) (object) MapVar.getRawRoot()).invoke(
                    (object) ((clojure.lang.IObj) (object) (clojure.lang.IObj) (object) new NumCountPairMapper()).withMeta(
                        (clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) 
                        clojure.lang.RT.mapUniqueKeys(new object[]{
                            LineKey,
                            (object) 345,
                            ColumnKey,
                            (object) 56,
                            SourceSpanKey,
                            (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[]{
                                StartLineKey,
                                (object) 345,
                                StartColumnKey,
                                (object) 56,
                                EndLineKey,
                                (object) 345,
                                EndColumnKey,
                                (object) 81
                            })
                        })
                    ),
                    numToCards
                )
            )
        });
    }

    public override object invoke(object cards, object universalCards)
    {
        return invokeTyped(cards, universalCards);
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.gd.combination
{
    public static class type_expr_30
    {
        public static void Register()
        {
            clojure.lang.Var preProcessCards = clojure.lang.RT.@var(
                "nornerio.gd.combination.type",
                "pre-process-cards"
            );
            // Binds pre-process-cards to a new PreProcessCardsFn, then attaches its argument list
            // [cards universal-cards], a doc string and source positions.
            preProcessCards.bindRoot((object) new PreProcessCardsFn());
            preProcessCards.setMeta(
                (clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(
                    new object[]{
                        clojure.lang.Keyword.intern(null, "arglists"),
                        clojure.lang.PersistentList.create(
                            (System.Collections.IList) (object) new object[]{
                                (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(
                                    new object[]{
                                        clojure.lang.Symbol.intern(null, "cards"),
                                        clojure.lang.Symbol.intern(null, "universal-cards")
                                    }
                                    )
                            }
                            ),
                        clojure.lang.Keyword.intern(null, "doc"),
                        "在搜索指定牌型的所有牌组合前，对牌组进行预处理，包括：\n    划分出万能牌、普通牌（包括王）、王牌、去王普通牌\n    计算出每个普通牌点的牌" +
                        "张数、每个牌点的牌、每个花色的牌\n  属于提取的公共函数，本函数的结果，在搜索大部分牌型时都需要使用\n  以map结构返回",
                        clojure.lang.Keyword.intern(null, "source-span"),
                        (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(
                            new object[]{
                                clojure.lang.Keyword.intern(null, "start-line"),
                                (object) 328,
                                clojure.lang.Keyword.intern(null, "start-column"),
                                (object) 2,
                                clojure.lang.Keyword.intern(null, "end-line"),
                                (object) 348,
                                clojure.lang.Keyword.intern(null, "end-column"),
                                (object) 67
                            }
                        ),
                        clojure.lang.Keyword.intern(null, "column"),
                        (object) 2,
                        clojure.lang.Keyword.intern(null, "line"),
                        (object) 328,
                        clojure.lang.Keyword.intern(null, "file"),
                        "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combinatio" +
                        "n/type.cljc"
                    }
                )
            );
        }
    }
}

/// <summary>
/// Wraps clojure.math.combinatorics/combinations with a fixed size, so it can be passed where a
/// one-argument function is expected.
/// </summary>
public class CombinationsFn : clojure.lang.AFunction
{
    internal static clojure.lang.Var CombinationsVar;

    /// <summary>
    /// Combination size; must be set before invoke, and it is read on every call.
    /// </summary>
    internal object Size;

    static CombinationsFn()
    {
        CombinationsVar = clojure.lang.RT.@var("clojure.math.combinatorics", "combinations");
    }

    public CombinationsFn()
    {
    }

    /// <summary>
    /// Example: items (a b c) with Size 2 yield (a b), (a c) and (b c), in input order.
    /// </summary>
    public override object invoke(object items)
    {
        return ((clojure.lang.IFn) (object) CombinationsVar.getRawRoot()).invoke(items, Size);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Tests a [num count] entry, such as the entries of :normal-num-&gt;cnt, for a count of at least
/// MinCount.
/// </summary>
public class CountAtLeastPredicate : clojure.lang.AFunction, Magic.Function<bool, object>
{
    internal static clojure.lang.Var NthVar;

    /// <summary>
    /// Threshold that must be set to a number before the predicate runs; each call compares it with
    /// the entry's count.
    /// </summary>
    internal object MinCount;

    static CountAtLeastPredicate()
    {
        NthVar = clojure.lang.RT.@var("clojure.core", "nth");
    }

    public CountAtLeastPredicate()
    {
    }

    public bool invokeTyped(object entry)
    {
        object pair = entry;
        object num = ((clojure.lang.IFn) (object) NthVar.getRawRoot()).invoke(pair, (object) 0L, (object) null);
        object count = ((clojure.lang.IFn) (object) NthVar.getRawRoot()).invoke(pair, (object) 1L, (object) null);
        // Numeric comparison, so int and long counts compare by value. Example: with MinCount 3,
        // the entry [n 4] gives true and [n 2] gives false.
        return clojure.lang.Numbers.gte(count, MinCount);
    }

    public override object invoke(object entry)
    {
        return invokeTyped(entry) ? (object) Magic.Constants.True : (object) Magic.Constants.False;
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }

        return true;
    }
}
