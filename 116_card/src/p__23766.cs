/*
 * Helpers for single cards given as maps or records. ToPokerCard hides a card by rebuilding it
 * with suit and num both :x while keeping its deck id and id. IsSuitNumMatch tests whether a card
 * is hidden in that way, and CardToKeyString writes a card back as the compact text that card
 * parsing reads.
 */
using Magic;
using Clojure = global::clojure.lang;

public class ToPokerCard : Clojure.AFunction
{
    internal static readonly Clojure.Keyword DeckIdKey = Clojure.Keyword.intern(null, "deck-id");
    internal static readonly Clojure.Keyword IdKey = Clojure.Keyword.intern(null, "id");
    internal static readonly Clojure.Keyword XKey = Clojure.Keyword.intern(null, "x");
    internal static readonly Clojure.Var PokerCardCtorVar = Clojure.RT.var("norsavel.poker-utils.card", "->PokerCard");

    /// <summary>
    /// Keywords are invoked as functions to read fields, so a missing key gives null rather than an
    /// error.
    /// </summary>
    public override object invoke(object card)
    {
        return ((Clojure.IFn)PokerCardCtorVar.getRawRoot()).invoke(XKey, XKey, ((Clojure.IFn)DeckIdKey)
         .invoke(card), ((Clojure.IFn)IdKey).invoke(card));
    }

    public override bool HasArity(int arity) { if (arity != 1) { return false; } return true; }
}

public class IsSuitNumMatch : Clojure.AFunction
{
    internal static readonly Clojure.Keyword SuitKey = Clojure.Keyword.intern(null, "suit");
    internal static readonly Clojure.Keyword NumKey = Clojure.Keyword.intern(null, "num");
    internal static readonly Clojure.Keyword XKey = Clojure.Keyword.intern(null, "x");
    internal static readonly Clojure.Var EqualsVar = Clojure.RT.var("clojure.core", "=");
    internal static readonly Clojure.Var SeqPVar = Clojure.RT.var("clojure.core", "seq?");
    internal static readonly Clojure.Var SeqVar = Clojure.RT.var("clojure.core", "seq");

    public override object invoke(object card)
    {
        // A seq of alternating keys and values, as keyword arguments arrive, is first made into a
        // hash map; maps and records are read as they are.
        object isSeq = ((Clojure.IFn)SeqPVar.getRawRoot()).invoke(card);
        object fields = (isSeq is bool ? (bool)isSeq : isSeq != null)
            ? Clojure.PersistentHashMap.create((Clojure.ISeq)((Clojure.IFn)SeqVar.getRawRoot()).invoke((Clojure.ISeq)card))
            : card;
        object suit = Clojure.RT.get(fields, SuitKey);
        object num = Clojure.RT.get(fields, NumKey);
        // Both suit and num must equal :x; when the suit does not, that false result is returned
        // without looking at num.
        object suitHidden = ((Clojure.IFn)EqualsVar.getRawRoot()).invoke(XKey, suit);
        if (suitHidden is bool ? (bool)suitHidden : suitHidden != null)
        {
            return ((Clojure.IFn)EqualsVar.getRawRoot()).invoke(XKey, num);
        }
        return suitHidden;
    }

    public override bool HasArity(int arity) { if (arity != 1) { return false; } return true; }
}

public class CardToKeyString : Clojure.AFunction
{
    internal static readonly Clojure.Keyword SuitKey = Clojure.Keyword.intern(null, "suit");
    internal static readonly Clojure.Keyword NumKey = Clojure.Keyword.intern(null, "num");
    internal static readonly Clojure.Keyword DeckIdKey = Clojure.Keyword.intern(null, "deck-id");
    internal static readonly Clojure.Var ReplaceVar = Clojure.RT.var("clojure.string", "replace");
    internal static readonly Clojure.Var StrVar = Clojure.RT.var("clojure.core", "str");

    public override object invoke(object card)
    {
        // str concatenates deck id, suit and num, and then every colon is removed: deck id 0 with
        // :h and :a gives "0:h:a" and then "0ha"; a null field adds nothing to str.
        return ((Clojure.IFn)ReplaceVar.getRawRoot())
         .invoke(((string)((Clojure.IFn)StrVar.getRawRoot()).invoke(((Clojure.IFn)DeckIdKey).invoke(card), ((Clojure.IFn)SuitKey)
              .invoke(card), ((Clojure.IFn)NumKey).invoke(card))), new System.Text.RegularExpressions.Regex(":"), "");
    }

    public override bool HasArity(int arity) { if (arity != 1) { return false; } return true; }
}
