// eqw.playing
using System.Collections;
using clojure.lang;

namespace nornerio.eqw
{
    /// <summary>
    /// Running this step has no effect, because eval has an empty body.
    /// </summary>
    public static class playing_expr_0
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Backs single-beat?. It returns a truthy value when card beats winnerCard and a falsy one
/// otherwise. A card wins in two cases: when it is main and the winner is not, or when both show
/// the same appear-suit and the card's rank is strictly lower.
/// </summary>
public class SingleBeatPredicate : clojure.lang.AFunction
{
    /// <summary>
    /// These vars are looked up once, when the class initializes. invoke reads each var's root on
    /// every call, so rebinding something like card-rank later still takes effect here.
    /// </summary>
    internal static clojure.lang.Var CardRankVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var MainCardVar;
    internal static clojure.lang.Var AppearSuitVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var LessThanVar;

    static SingleBeatPredicate()
    {
        CardRankVar = RT.var("nornerio.eqw.core", "card-rank");
        NotVar = RT.var("clojure.core", "not");
        MainCardVar = RT.var("nornerio.eqw.core", "main-card?");
        AppearSuitVar = RT.var("nornerio.eqw.core", "appear-suit");
        EqualsVar = RT.var("clojure.core", "=");
        LessThanVar = RT.var("clojure.core", "<");
    }

    /// <summary>
    /// Example: with equal appear-suits, a card of rank 3 against a winner of rank 5 gives (&lt; 3
    /// 5), which is true. If both cards are rank 5, the result is false, so on a tie the earlier
    /// winner keeps the trick.
    /// </summary>
    public override object invoke(object state, object card, object winnerCard)
    {
        object cardIsMain = ((clojure.lang.IFn)MainCardVar.getRawRoot()).invoke(state, card);
        object onlyCardIsMain;
        // This is Clojure truthiness: a boolean is read as itself, nil is false, and any other
        // value is true. The same test recurs in each class below.
        if (!(cardIsMain is bool ? (bool)cardIsMain : cardIsMain != null))
        {
            // When the card is not main, its falsy value is carried forward so that the suit and
            // rank comparison decides the result. Because that value is carried as is, the result
            // may be nil instead of false.
            onlyCardIsMain = cardIsMain;
        }
        else
        {
            object winnerIsMain = ((clojure.lang.IFn)MainCardVar.getRawRoot()).invoke(state, winnerCard);
            // This is true only when the card is main and the winner is not. Two main cards fall
            // through to the suit and rank comparison.
            onlyCardIsMain = !(winnerIsMain is bool ? (bool)winnerIsMain : winnerIsMain != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        }

        object result;
        if (!(onlyCardIsMain is bool ? (bool)onlyCardIsMain : onlyCardIsMain != null))
        {
            // When the suits differ, the result is the falsy equality result, whether or not the
            // cards are main.
            object sameSuit = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(((clojure.lang.IFn)AppearSuitVar.getRawRoot()).invoke(state, card), ((clojure.lang.IFn)AppearSuitVar.getRawRoot()).invoke(state, winnerCard));
            // Rank comparison happens only when the suits match, and a lower rank value beats a
            // higher one.
            result = (sameSuit is bool ? (bool)sameSuit : sameSuit != null) ? ((clojure.lang.IFn)LessThanVar.getRawRoot()).invoke(((clojure.lang.IFn)CardRankVar.getRawRoot()).invoke(state, card), ((clojure.lang.IFn)CardRankVar.getRawRoot()).invoke(state, winnerCard)) : sameSuit;
        }
        else
        {
            result = onlyCardIsMain;
        }
        return result;
    }

    /// <summary>
    /// Reports only three-argument calls as supported, matching invoke(state, card, winnerCard).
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

namespace nornerio.eqw
{
    /// <summary>
    /// Binds single-beat? to SingleBeatPredicate and marks it private. BeatPredicate reads this
    /// var's root whenever it is invoked, so this binding has to exist before beat? is first
    /// called.
    /// </summary>
    public static class playing_expr_1
    {
        public static void eval()
        {
            clojure.lang.Var singleBeat = RT.var("nornerio.eqw.playing", "single-beat?");
            singleBeat.bindRoot(new SingleBeatPredicate());
            singleBeat.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(
                Keyword.intern((string)null, "private"), Magic.Constants.True,
                Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern((string)null, "state"), Symbol.intern((string)null, "card"), Symbol.intern((string)null, "winner-card")) }),
                Keyword.intern((string)null, "doc"), "单张牌比大小函数",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 16, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 22, Keyword.intern((string)null, "end-column"), 81),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 16,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }

    /// <summary>
    /// Running this step has no effect, because eval has an empty body.
    /// </summary>
    public static class playing_expr_2
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Returns the card that comes first after sorting by RankKey, which is the one with the smallest
/// key. Example: for cards ranked 7, 2 and 5 it returns the rank-2 card. An empty collection yields
/// nil, because first of an empty sequence is nil.
/// </summary>
public class MinByRankFunction : clojure.lang.AFunction
{
    internal static clojure.lang.Var SortByVar;
    internal static clojure.lang.Var FirstVar;
    /// <summary>
    /// This is a one-argument key function, and it must be assigned before invoke. BeatPredicate
    /// sets it to card-rank partially applied to the current state.
    /// </summary>
    internal object RankKey;

    static MinByRankFunction()
    {
        SortByVar = RT.var("clojure.core", "sort-by");
        FirstVar = RT.var("clojure.core", "first");
    }

    public override object invoke(object cards)
    {
        return ((clojure.lang.IFn)FirstVar.getRawRoot()).invoke(((clojure.lang.IFn)SortByVar.getRawRoot()).invoke(RankKey, cards));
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
/// Backs beat?. It compares two plays of the same type by their lowest-ranked cards. If cardsTypeFn
/// gives different types for the two plays, the answer is false immediately. Otherwise the lowest
/// card of each play goes to single-beat?.
/// </summary>
public class BeatPredicate : clojure.lang.AFunction
{
    /// <summary>
    /// These keywords are used only to build the position metadata attached to the per-call helper
    /// function.
    /// </summary>
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var CardRankVar;
    internal static clojure.lang.Var SortByVar;
    internal static clojure.lang.Var FirstVar;
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var SingleBeatVar;
    internal static clojure.lang.Var NotEqualVar;

    static BeatPredicate()
    {
        StartLineKey = Keyword.intern((string)null, "start-line");
        SourceSpanKey = Keyword.intern((string)null, "source-span");
        EndColumnKey = Keyword.intern((string)null, "end-column");
        ColumnKey = Keyword.intern((string)null, "column");
        LineKey = Keyword.intern((string)null, "line");
        EndLineKey = Keyword.intern((string)null, "end-line");
        StartColumnKey = Keyword.intern((string)null, "start-column");
        CardRankVar = RT.var("nornerio.eqw.core", "card-rank");
        SortByVar = RT.var("clojure.core", "sort-by");
        FirstVar = RT.var("clojure.core", "first");
        PartialVar = RT.var("clojure.core", "partial");
        SingleBeatVar = RT.var("nornerio.eqw.playing", "single-beat?");
        NotEqualVar = RT.var("clojure.core", "not=");
    }

    public override object invoke(object state, object cardsTypeFn, object cards, object winnerCards)
    {
        // Partially applying card-rank to state produces a rank function that takes one card. It
        // is rebuilt on every call, so ranks always reflect the state passed in.
        object rankOf = ((clojure.lang.IFn)PartialVar.getRawRoot()).invoke(CardRankVar.getRawRoot(), state);
        // A new helper is made on each call because its key function depends on this call's state.
        MinByRankFunction minByRank = new MinByRankFunction();
        minByRank.RankKey = rankOf;
        clojure.lang.IObj firstByRank = ((clojure.lang.IObj)minByRank).withMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(LineKey, 53, ColumnKey, 19, SourceSpanKey, RT.mapUniqueKeys(StartLineKey, 53, StartColumnKey, 19, EndLineKey, 53, EndColumnKey, 66)));
        // cardsTypeFn is called once per play with (state, cards), so it must accept two
        // arguments.
        object typesDiffer = ((clojure.lang.IFn)NotEqualVar.getRawRoot()).invoke(((clojure.lang.IFn)cardsTypeFn).invoke(state, cards), ((clojure.lang.IFn)cardsTypeFn).invoke(state, winnerCards));
        // Example: for cards ranked [4, 4] against a winner ranked [6, 6] of the same type, the
        // rank-4 and rank-6 cards go to single-beat?. With matching suits, (< 4 6) makes cards
        // win. Different types return false without calling single-beat?.
        return (typesDiffer is bool ? (bool)typesDiffer : typesDiffer != null) ? (object)Magic.Constants.False : ((clojure.lang.IFn)SingleBeatVar.getRawRoot()).invoke(state, ((clojure.lang.IFn)firstByRank).invoke(cards), ((clojure.lang.IFn)firstByRank).invoke(winnerCards));
    }

    /// <summary>
    /// Reports only four-argument calls as supported.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 4)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw
{
    /// <summary>
    /// Binds beat? to BeatPredicate as a private function. The argument list recorded in its
    /// metadata is (state, f-cards-type, cards, winner-cards).
    /// </summary>
    public static class playing_expr_3
    {
        public static void eval()
        {
            clojure.lang.Var beat = RT.var("nornerio.eqw.playing", "beat?");
            beat.bindRoot(new BeatPredicate());
            beat.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(
                Keyword.intern((string)null, "private"), Magic.Constants.True,
                Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern((string)null, "state"), Symbol.intern((string)null, "f-cards-type"), Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "winner-cards")) }),
                Keyword.intern((string)null, "doc"), "比大小函数，不处理甩牌的比较",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 49, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 56, Keyword.intern((string)null, "end-column"), 71),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 49,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }

    /// <summary>
    /// Running this step has no effect, because eval has an empty body.
    /// </summary>
    public static class playing_expr_4
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Backs not-in-action-pos?. It returns the not-in-action-pos keyword when the move's pos differs
/// from the state's next-pos, and nil otherwise. The keyword serves as a truthy reason a caller can
/// report.
/// </summary>
public class NotInActionPosPredicate : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword NextPosKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword NotInActionPosKeyword;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var NotEqualVar;

    static NotInActionPosPredicate()
    {
        NextPosKey = Keyword.intern((string)null, "next-pos");
        PosKey = Keyword.intern((string)null, "pos");
        NotInActionPosKeyword = Keyword.intern((string)null, "not-in-action-pos");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
        NotEqualVar = RT.var("clojure.core", "not=");
    }

    public override object invoke(object state, object move)
    {
        object stateIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(state);
        // A sequence state is turned into a hash map by reading it as alternating keys and values,
        // in the manner of Clojure map destructuring. A state that is already a map is used as is.
        object stateMap = (stateIsSeq is bool ? (bool)stateIsSeq : stateIsSeq != null) ? PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)state)) : state;
        // A missing next-pos reads as nil. If the move also has no pos, nil equals nil and the
        // check passes.
        object nextPos = RT.get(stateMap, NextPosKey);

        object moveIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(move);
        object moveMap = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)move)) : move;
        object pos = RT.get(moveMap, PosKey);

        // Example: next-pos 2 with pos 3 returns the keyword, while next-pos 1 with pos 1 returns
        // nil.
        object differs = ((clojure.lang.IFn)NotEqualVar.getRawRoot()).invoke(pos, nextPos);
        return (differs is bool ? (bool)differs : differs != null) ? (object)NotInActionPosKeyword : null;
    }

    /// <summary>
    /// Reports only two-argument calls as supported.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw
{
    /// <summary>
    /// Binds not-in-action-pos? as a private function. The metadata records two map arguments,
    /// destructured for next-pos and pos.
    /// </summary>
    public static class playing_expr_5
    {
        public static void eval()
        {
            clojure.lang.Var notInActionPos = RT.var("nornerio.eqw.playing", "not-in-action-pos?");
            notInActionPos.bindRoot(new NotInActionPosPredicate());
            notInActionPos.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(
                Keyword.intern((string)null, "private"), Magic.Constants.True,
                Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), RT.vector(Symbol.intern((string)null, "next-pos"))), RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), RT.vector(Symbol.intern((string)null, "pos")))) }),
                Keyword.intern((string)null, "doc"), "检查出牌位置是否不在下一个行动位置",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 89, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 92, Keyword.intern((string)null, "end-column"), 49),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 89,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }

    /// <summary>
    /// Running this step has no effect, because eval has an empty body.
    /// </summary>
    public static class playing_expr_6
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Backs cards-empty?. It returns the cards-empty keyword when the move's cards value is nil or an
/// empty collection, and nil otherwise. The state argument is accepted but never read.
/// </summary>
public class CardsEmptyPredicate : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword CardsEmptyKeyword;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var EmptyVar;

    static CardsEmptyPredicate()
    {
        CardsKey = Keyword.intern((string)null, "cards");
        CardsEmptyKeyword = Keyword.intern((string)null, "cards-empty");
        SeqVar = RT.var("clojure.core", "seq");
        IsSeqVar = RT.var("clojure.core", "seq?");
        EmptyVar = RT.var("clojure.core", "empty?");
    }

    public override object invoke(object state, object move)
    {
        object moveIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(move);
        // A sequence move is turned into a map by reading it as key/value pairs, so keyword-style
        // arguments work too.
        object moveMap = (moveIsSeq is bool ? (bool)moveIsSeq : moveIsSeq != null) ? PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)move)) : move;
        object cards = RT.get(moveMap, CardsKey);
        // empty? is true for both nil and an empty collection. A move without a cards entry
        // therefore counts as empty.
        object isEmpty = ((clojure.lang.IFn)EmptyVar.getRawRoot()).invoke(cards);
        return (isEmpty is bool ? (bool)isEmpty : isEmpty != null) ? (object)CardsEmptyKeyword : null;
    }

    /// <summary>
    /// Reports only two-argument calls as supported.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 2)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw
{
    /// <summary>
    /// Binds cards-empty? as a private function. Its recorded argument list ignores the first
    /// parameter and destructures cards from the second.
    /// </summary>
    public static class playing_expr_7
    {
        public static void eval()
        {
            clojure.lang.Var cardsEmpty = RT.var("nornerio.eqw.playing", "cards-empty?");
            cardsEmpty.bindRoot(new CardsEmptyPredicate());
            cardsEmpty.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(
                Keyword.intern((string)null, "private"), Magic.Constants.True,
                Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern((string)null, "_"), RT.mapUniqueKeys(Keyword.intern((string)null, "keys"), RT.vector(Symbol.intern((string)null, "cards")))) }),
                Keyword.intern((string)null, "doc"), "检查出牌是否为空",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 99, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 103, Keyword.intern((string)null, "end-column"), 19),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 99,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }

    /// <summary>
    /// Running this step has no effect, because eval has an empty body.
    /// </summary>
    public static class playing_expr_8
    {
        public static void eval()
        {
        }
    }
}

/// <summary>
/// Decides whether a single move counts as an actual card play. The cards entry must be truthy, and
/// both throw-failed? and should-cards must be falsy.
/// </summary>
public class ValidMovePredicate : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword ShouldCardsKey;
    internal static clojure.lang.Keyword ThrowFailedKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Var NotVar;

    static ValidMovePredicate()
    {
        ShouldCardsKey = RT.keyword(null, "should-cards");
        ThrowFailedKey = RT.keyword(null, "throw-failed?");
        CardsKey = RT.keyword(null, "cards");
        NotVar = RT.var("clojure.core", "not");
    }

    public override object invoke(object move)
    {
        // Invoking a keyword looks it up in the move, so a missing key gives nil.
        object cards = ((clojure.lang.IFn)CardsKey).invoke(move);
        object result;
        // An empty collection counts as truthy here. A move with cards set to an empty vector
        // passes this first test.
        if (!(cards is bool ? (bool)cards : cards != null))
        {
            // Without cards, the nil or false value itself is returned instead of a boolean.
            result = cards;
        }
        else
        {
            object throwFailed = ((clojure.lang.IFn)ThrowFailedKey).invoke(move);
            bool notThrowFailed = !(throwFailed is bool ? (bool)throwFailed : throwFailed != null);
            bool valid;
            // A truthy throw-failed? settles the result as false, and should-cards is then not
            // looked up.
            if (!notThrowFailed)
            {
                valid = notThrowFailed;
            }
            else
            {
                object shouldCards = ((clojure.lang.IFn)ShouldCardsKey).invoke(move);
                // A move that carries should-cards is a declaration action and is rejected.
                valid = !(shouldCards is bool ? (bool)shouldCards : shouldCards != null);
            }

            result = valid ? (object)Magic.Constants.True : (object)Magic.Constants.False;
        }

        return result;
    }

    /// <summary>
    /// Reports only one-argument calls as supported.
    /// </summary>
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
/// Backs effective-moves. It filters a collection of moves down to those ValidMovePredicate
/// accepts.
/// </summary>
public class EffectiveMovesFunction : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword ShouldCardsKey;
    internal static clojure.lang.Keyword ThrowFailedKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var FilterVar;

    static EffectiveMovesFunction()
    {
        ShouldCardsKey = RT.keyword(null, "should-cards");
        ThrowFailedKey = RT.keyword(null, "throw-failed?");
        CardsKey = RT.keyword(null, "cards");
        NotVar = RT.var("clojure.core", "not");
        FilterVar = RT.var("clojure.core", "filter");
    }

    public override object invoke(object moves)
    {
        // filter returns a lazy sequence, so the predicate runs only as the result is consumed. A
        // new predicate instance is made on each call.
        return ((clojure.lang.IFn)FilterVar.getRawRoot()).invoke((object)(new ValidMovePredicate()), moves);
    }

    /// <summary>
    /// Reports only one-argument calls as supported.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 1)
        {
            return false;
        }
        return true;
    }
}

namespace nornerio.eqw
{
    /// <summary>
    /// Binds effective-moves to EffectiveMovesFunction. Its metadata has no private entry, unlike
    /// the other helpers bound in these steps.
    /// </summary>
    public static class playing_expr_9
    {
        public static void eval()
        {
            clojure.lang.Var effectiveMoves = RT.var("nornerio.eqw.playing", "effective-moves");
            effectiveMoves.bindRoot(new EffectiveMovesFunction());
            effectiveMoves.setMeta((clojure.lang.IPersistentMap)RT.mapUniqueKeys(
                Keyword.intern((string)null, "arglists"), PersistentList.create((IList)new object[] { RT.vector(Symbol.intern((string)null, "moves")) }),
                Keyword.intern((string)null, "doc"), "过滤出有效的出牌 move：有 :cards、非 :throw-failed?、非声明行动（有 :should-cards）",
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), 111, Keyword.intern((string)null, "start-column"), 2, Keyword.intern((string)null, "end-line"), 114, Keyword.intern((string)null, "end-column"), 85),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 111,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }

    /// <summary>
    /// Running this step has no effect, because eval has an empty body.
    /// </summary>
    public static class playing_expr_10
    {
        public static void eval()
        {
        }
    }
}
