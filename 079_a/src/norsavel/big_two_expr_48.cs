/*
 * Implements norsavel.big-two/cards, which takes a game state and a selection, given either as a
 * map or as a sequence of alternating keys and values. It returns the hand of the selected
 * position when the selection's :type is :hand, and any other type yields nil. The hand lookup
 * goes through the norsavel.big-two/hand-of var, so that var must be bound before cards is called.
 * The second part binds the function to its var and records its arglist and doc.
 */
using clojure.lang;

public class CardsFunction
    : AFunction
{

    /// <summary>
    /// Interns the keywords and resolves clojure.core/=, seq?, seq and norsavel.big-two/hand-of
    /// once; each var's root is still read at call time.
    /// </summary>
    static CardsFunction()
    {
        const string S0 = "clojure.core";
        const string S1 = "=";
        const string S2 = "clojure.core";
        const string S3 = "seq?";
        const string S4 = "norsavel.big-two";
        const string S5 = "hand-of";
        const string S6 = "clojure.core";
        const string S7 = "seq";

        const string S8 = @"pos"; const string S9 = @"type"; const string S10 = @"hand";
        PosKeyword = clojure.lang.Keyword.intern(null, S8);
        TypeKeyword = clojure.lang.Keyword.intern(null, S9);
        HandKeyword = clojure.lang.Keyword.intern(null, S10);
        EqualsVar = clojure.lang.RT.var(S0, S1);
        SeqPredicateVar = clojure.lang.RT.var(S2, S3);
        HandOfVar = clojure.lang.RT.var(S4, S5);
        SeqVar = clojure.lang.RT.var(S6, S7);
    }

    internal static readonly clojure.lang.Keyword PosKeyword;
    internal static readonly clojure.lang.Keyword TypeKeyword;
    internal static readonly clojure.lang.Keyword HandKeyword;
    internal static readonly clojure.lang.Var EqualsVar;
    internal static readonly clojure.lang.Var SeqPredicateVar;
    internal static readonly clojure.lang.Var HandOfVar;
    internal static readonly clojure.lang.Var SeqVar;

    public override object invoke(object state, object p__34712)
    {
        var selection = p__34712;
        var isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(selection);
        // A seq selection such as (:type :hand :pos 1) is turned into the map {:type :hand :pos
        // 1}, while a map or nil is used as it is. The test treats only nil and false as false, as
        // Clojure does.
        var options = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)selection))
            : selection;

        // RT.get returns nil when options is nil or lacks the key, so a missing :type simply fails
        // the :hand test below.
        var type = clojure.lang.RT.get(options, TypeKeyword);
        var pos = clojure.lang.RT.get(options, PosKeyword);
        var isHand = ((clojure.lang.IFn)EqualsVar.getRawRoot()).invoke(HandKeyword, type);

        // Example: {:type :hand :pos 2} calls hand-of with the state and 2, returning that
        // position's cards or nil; {:type :table :pos 2} returns nil without calling hand-of.
        return (isHand is bool ? (bool)isHand : isHand != null) ? ((clojure.lang.IFn)HandOfVar.getRawRoot()).invoke(state, pos) : null;
    }

    /// <summary>
    /// Only the two-argument form is supported.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 2) return false;

        return true;
    }
}

namespace norsavel {
    using System.Collections;
    using System.Dynamic;
    using clojure.lang;
    
    
    public static class big_two_expr_48 {
        
        /// <summary>
        /// Binds norsavel.big-two/cards and replaces its metadata. The recorded arglist shows the
        /// destructured selection map with :type and :pos keys.
        /// </summary>
        public static void AttachCardsMetadata() {
            #pragma warning disable 219
            var cardsVar = clojure.lang.RT.var("norsavel.big-two", "cards");
            // The function is bound before setMeta, which replaces all earlier metadata on the
            // var.
            cardsVar.bindRoot(new CardsFunction());
            cardsVar.setMeta(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                clojure.lang.Keyword.intern(null, "arglists"), 
                clojure.lang.PersistentList.create(((System.Collections.IList)(new object[] {
                        ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[] {
                            clojure.lang.Symbol.intern(null, "state"), 
                            ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                            clojure.lang.Keyword.intern(null, "keys"), 
                            ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                    clojure.lang.Symbol.intern(null, "type"), 
                                    clojure.lang.Symbol.intern(null, "pos")})))})))})))}))), 
                clojure.lang.Keyword.intern(null, "doc"), 
                "Returns selected cards in the `game`.", 
                clojure.lang.Keyword.intern(null, "source-span"), 
                ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                    clojure.lang.Keyword.intern(null, "start-line"), 
                    409, clojure.lang.Keyword.intern(null, "start-column"), 
                    2, clojure.lang.Keyword.intern(null, "end-line"), 
                    413, clojure.lang.Keyword.intern(null, "end-column"), 
                    26}))), 
                clojure.lang.Keyword.intern(null, "column"), 
                2, clojure.lang.Keyword.intern(null, "line"), 
                409, clojure.lang.Keyword.intern(null, "file"), 
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc"}))));
        }
    }
}
