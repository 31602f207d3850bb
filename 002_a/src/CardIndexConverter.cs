/*
 * Maps a numeric card index to a PokerCard built by norsavel.poker-utils.card/->PokerCard with two
 * keyword fields and two nil fields. Indices 1 to 52 become a suit keyword and a rank keyword
 * worked out from the index. 53 and 54 become the keyword j paired with :b or :r. Every other
 * index becomes :x paired with :x. All keywords and vars are set up once in the static
 * constructor, and invoke only reads them.
 */
using Magic;
using clojure.lang;
using System.Runtime.CompilerServices;




// Non User Code

public class CardIndexConverter : clojure.lang.AFunction {
    /// <summary>
    /// Keyword.intern returns the one shared instance for each name, so these compare identical to
    /// the same keywords made anywhere else.
    /// </summary>
    internal static clojure.lang.Keyword KeyQueen;
    internal static clojure.lang.Keyword KeyRed;
    internal static clojure.lang.Keyword KeyElse;
    internal static clojure.lang.Keyword KeyFour;
    internal static clojure.lang.Keyword KeySeven;
    internal static clojure.lang.Keyword KeySpades;
    internal static clojure.lang.Keyword KeyKing;
    internal static clojure.lang.Keyword KeyEight;
    internal static clojure.lang.Keyword KeyClubs;
    internal static clojure.lang.Keyword KeyNine;
    internal static clojure.lang.Keyword KeyJack;
    internal static clojure.lang.Keyword KeyHearts;
    internal static clojure.lang.Keyword KeyBlack;
    internal static clojure.lang.Keyword KeyTwo;
    internal static clojure.lang.Keyword KeyFive;
    internal static clojure.lang.Keyword KeyDiamonds;
    internal static clojure.lang.Keyword KeyTen;
    internal static clojure.lang.Keyword KeyJoker;
    internal static clojure.lang.Keyword KeyThree;
    internal static clojure.lang.Keyword KeySix;
    internal static clojure.lang.Keyword KeyAce;
    /// <summary>
    /// Vars are resolved here but their roots are read in invoke, so norsavel.poker-utils.card must
    /// be loaded before the first call.
    /// </summary>
    internal static clojure.lang.Var MinusVar;
    internal static clojure.lang.Var LessOrEqualVar;
    internal static clojure.lang.Var ToPokerCardVar;

    static CardIndexConverter() {
        KeyQueen = clojure.lang.Keyword.intern(null, "q");
        KeyRed = clojure.lang.Keyword.intern(null, "r");
        KeyElse = clojure.lang.Keyword.intern(null, "else");
        KeyFour = clojure.lang.Keyword.intern(null, "4");
        KeySeven = clojure.lang.Keyword.intern(null, "7");
        KeySpades = clojure.lang.Keyword.intern(null, "s");
        KeyKing = clojure.lang.Keyword.intern(null, "k");
        KeyEight = clojure.lang.Keyword.intern(null, "8");
        KeyClubs = clojure.lang.Keyword.intern(null, "c");
        KeyNine = clojure.lang.Keyword.intern(null, "9");
        KeyJack = clojure.lang.Keyword.intern(null, "j");
        KeyHearts = clojure.lang.Keyword.intern(null, "h");
        KeyBlack = clojure.lang.Keyword.intern(null, "b");
        KeyTwo = clojure.lang.Keyword.intern(null, "2");
        KeyFive = clojure.lang.Keyword.intern(null, "5");
        KeyDiamonds = clojure.lang.Keyword.intern(null, "d");
        KeyTen = clojure.lang.Keyword.intern(null, "t");
        KeyJoker = clojure.lang.Keyword.intern(null, "x");
        KeyThree = clojure.lang.Keyword.intern(null, "3");
        KeySix = clojure.lang.Keyword.intern(null, "6");
        KeyAce = clojure.lang.Keyword.intern(null, "a");
        MinusVar = clojure.lang.RT.var("clojure.core", "-");
        LessOrEqualVar = clojure.lang.RT.var("clojure.core", "<=");
        ToPokerCardVar = clojure.lang.RT.var("norsavel.poker-utils.card", "->PokerCard");
    }

    public CardIndexConverter() {
    }

    public override object invoke(object card_index) {
        // Three-argument <= tests 1 <= index <= 52, the range of regular cards.
        var in_deck = ((IFn) LessOrEqualVar.getRawRoot()).invoke(1L, card_index, 52L);
        object result;
        if (((in_deck) is bool) ? (bool) in_deck : (in_deck != null)) {
            // The suit index is (index - 1) quotient 13 into the order c, d, h, s; for index 27,
            // 26 / 13 = 2 selects :h.
            var suit_str = clojure.lang.RT.get(clojure.lang.RT.vector(KeyClubs, KeyDiamonds, KeyHearts, KeySpades), clojure.lang.Numbers.quotient(((IFn) MinusVar.getRawRoot()).invoke(card_index, 1L), 13L));
            // The rank index is (index - 1) remainder 13 into a, 2 to 9, t, j, q, k; for index 27,
            // 26 mod 13 = 0 gives :a, and index 52 gives 51 mod 13 = 12, :k of :s.
            var num_str = clojure.lang.RT.get(clojure.lang.RT.vector(KeyAce, KeyTwo, KeyThree, KeyFour, KeyFive, KeySix, KeySeven, KeyEight, KeyNine, KeyTen, KeyJack, KeyQueen, KeyKing), clojure.lang.Numbers.remainder(((IFn) MinusVar.getRawRoot()).invoke(card_index, 1L), 13L));
            // The last two ->PokerCard arguments are passed as nil.
            result = ((IFn) ToPokerCardVar.getRawRoot()).invoke(suit_str, num_str, null, null);
        } else {
            // For 53 and 54, index - 53 gives 0 or 1, which picks :b or :r as the second field.
            var is_joker = ((IFn) LessOrEqualVar.getRawRoot()).invoke(53L, card_index, 54L);
            // Any other index, such as 0, a negative number or 55, falls through to the card with
            // :x in both fields.
            result = (((is_joker) is bool) ? (bool) is_joker : (is_joker != null)) ? ((IFn) ToPokerCardVar.getRawRoot()).invoke(KeyJack, clojure.lang.RT.get(clojure.lang.RT.vector(KeyBlack, KeyRed), ((IFn) MinusVar.getRawRoot()).invoke(card_index, 53L)), null, null) : ((IFn) ToPokerCardVar.getRawRoot()).invoke(KeyJoker, KeyJoker, null, null);
        }
        return result;
    }

    public override bool HasArity(int args) {
        if (args != 1) {
            return false;
        }

        return true;
    }
}
