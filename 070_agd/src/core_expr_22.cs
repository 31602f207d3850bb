/*
 * Builds the card-count announcement for a play. It takes the cards just played, the cards left in
 * hand afterwards and the threshold count. It returns a map of the remaining count and whether
 * this play first brought the hand to the threshold, or null when nothing needs announcing.
 */
using clojure.lang;
using Magic;

public class HintCardsCount : clojure.lang.AFunction
{
    internal static Keyword CardsCountKeyword;
    internal static Keyword FirstHintKeyword;
    internal static Var GreaterFn;
    internal static Var CountFn;
    internal static Var PlusFn;
    internal static Var NotEqualsFn;
    static HintCardsCount() {
        CardsCountKeyword = Keyword.intern( (string) null, "cards-count" );
        FirstHintKeyword = Keyword.intern( (string) null, "first-hint?" );
        GreaterFn = RT.var("clojure.core", ">");
        CountFn = RT.var("clojure.core", "count");
        PlusFn = RT.var("clojure.core", "+");
        NotEqualsFn = RT.var("clojure.core", "not=");
    }

    public HintCardsCount() {

    }

    public override object invoke(object cards, object handCards, object hintCount )
    {
        int cardsCount = RT.count( handCards );
        int totalCardsCount = cardsCount + RT.count( cards );
        // An announcement is due only when the remaining count is at most hintCount and is not
        // zero. An emptied hand therefore yields null.
        bool withinHint = Numbers.lte( (long) cardsCount, hintCount );
        bool shouldHint = withinHint ? !(0L == cardsCount) : withinHint;
        // first-hint? is true when the hand held more than hintCount before this play, meaning the
        // play just crossed the threshold. With hintCount 10, having 8 left after playing 4 means
        // 12 before, so true. Having 8 left after playing 1 means 9 before, so false, since the
        // hand was already within the threshold.
        object firstHint = shouldHint ? ((IFn ) (GreaterFn.getRawRoot())).invoke( totalCardsCount, hintCount ) : (object) Constants.False;
        // The map holds the remaining count as a boxed int under :cards-count, and the comparison
        // result under :first-hint?.
        return shouldHint ? (object) RT.mapUniqueKeys( new object[] {CardsCountKeyword, cardsCount, FirstHintKeyword, firstHint} ) : null;
    }

    public override bool HasArity( int arity )
    {
        if (arity != 3)
        {
            return false;
        }
        return true;
    }
};
namespace nornerio.gd
{
    public static class core_expr_22
    {
        public static void eval()
        {
            Var hintCardsCountVar = RT.var("nornerio.gd.core", "hint-cards-count");
            hintCardsCountVar.bindRoot( (object) new HintCardsCount());
            hintCardsCountVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "arglists"), PersistentList.create( (System.Collections.IList) (object) new object[] {(APersistentVector) (object) RT.vector( new object[] {clojure.lang.Symbol.intern( (string) null, "cards" ), clojure.lang.Symbol.intern( (string) null, "hand-cards" ), clojure.lang.Symbol.intern( (string) null, "hint-count" )} )} ), clojure.lang.Keyword.intern( (string) null, "doc"), "报牌信息\n  cards为打出的牌，hand-cards为打出牌之后剩下的手牌,hint-count为需要报牌的张数", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 156, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 166, clojure.lang.Keyword.intern( (string) null, "end-column"), 59} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 156, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
