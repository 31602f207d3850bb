/*
 * Turns a card text and an optional uuid into a PokerCard by reading the text from its end: the
 * last character is the num, the one before it is the suit, and anything earlier is the deck id.
 * The card's id is built by create-id and must be accepted by what valid-cards-ids returns for
 * that deck and uuid before the record is made; otherwise an ex-info is thrown.
 */
using Magic;
using Clojure = global::clojure.lang;

public partial class ParseCardArgs : Clojure.RestFn
{
    internal static readonly Clojure.Keyword CardKey = Clojure.Keyword.intern(null, "card");
    internal static readonly Clojure.Keyword UuidKey = Clojure.Keyword.intern(null, "uuid");
    /// <summary>
    /// These Vars are resolved once, but each call reads the current root through getRawRoot, so
    /// later redefinitions in the namespace are seen.
    /// </summary>
    internal static readonly Clojure.Var CreateIdVar = Clojure.RT.var("norsavel.poker-utils.card", "create-id");
    internal static readonly Clojure.Var ParseLongVar = Clojure.RT.var("norsavel.poker-utils.card", "parse-long");
    internal static readonly Clojure.Var ToKeywordVar = Clojure.RT.var("norsavel.poker-utils.card", "to-keyword");
    internal static readonly Clojure.Var ExInfoVar = Clojure.RT.var("clojure.core", "ex-info");
    internal static readonly Clojure.Var PokerCardCtorVar = Clojure.RT.var("norsavel.poker-utils.card", "->PokerCard");
    internal static readonly Clojure.Var ValidCardsIdsVar = Clojure.RT.var("norsavel.poker-utils.card", "valid-cards-ids");

    /// <summary>
    /// Reads "dsn": an optional deck id, then one character of suit and one of num ("0ha", "d3";
    /// no deck id means deck 0). The card's id must be one a deck of that id holds, else ex-info
    /// with the text and the uuid.
    /// </summary>
    public object invokeTyped(object dsn, Clojure.ISeq rest)
    {
        // The uuid is the first extra argument; nth with a null default yields null when none was
        // passed.
        object uuid = Clojure.RT.nth(rest, 0, null);
        // The text must hold at least two characters, since the last two are always cut out as
        // suit and num.
        string text = (string)dsn;
        int len = text.Length;
        // Example: "0ha" has length 3, so the deck id is parse-long of "0"; "d3" has length 2 and
        // gets 0L without any parsing.
        object deckId = len > 2 ? ((Clojure.IFn)ParseLongVar.getRawRoot()).invoke(text.Substring(0, len - 2)) : (object)0L;
        object suit = ((Clojure.IFn)ToKeywordVar.getRawRoot()).invoke(text.Substring(len - 2, 1));
        object num = ((Clojure.IFn)ToKeywordVar.getRawRoot()).invoke(text.Substring(len - 1, 1));
        // Only the id uses the lowercased pair; the suit and num keywords keep the text's own
        // case.
        object id = ((Clojure.IFn)CreateIdVar.getRawRoot()).invoke(text.Substring(len - 2).ToLowerInvariant(), deckId, uuid);
        // valid-cards-ids is called with deck id and uuid, and its result is itself called with
        // the id; any truthy result accepts the card.
        object valid = ((Clojure.IFn)((Clojure.IFn)ValidCardsIdsVar.getRawRoot()).invoke(deckId, uuid)).invoke(id);
        // Clojure truthiness: only false and null reject the card.
        if (valid is bool ? (bool)valid : valid != null)
        {
            return ((Clojure.IFn)PokerCardCtorVar.getRawRoot()).invoke(suit, num, deckId, id);
        }
        throw (System.Exception)((Clojure.IFn)ExInfoVar.getRawRoot()).invoke("Invalid card", Clojure.RT.mapUniqueKeys(CardKey, dsn, UuidKey, uuid));
    }

    public override object doInvoke(object dsn, object rest)
    {
        return invokeTyped(dsn, (Clojure.ISeq)rest);
    }

    public override bool HasArity(int arity) { if (arity < 1) { return false; } return true; }
    public override int getRequiredArity() { return 1; }
}
