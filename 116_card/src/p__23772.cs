/*
 * Parses and prints lines of space-separated card texts. CardWithUuid binds a uuid so that card
 * can be mapped over tokens. ParseCardLine splits a line and turns each token into a card in a
 * vector, ParseCardsOrNil maps unknown-card over what str->cards returns for the line, and
 * SourceSpanMetadata joins cards back into one line using CardToKeyString. Each returns null for
 * empty or null input.
 */
using Magic;
using Clojure = global::clojure.lang;

public class CardWithUuid : Clojure.AFunction
{
    internal static readonly Clojure.Var CardVar = Clojure.RT.var("norsavel.poker-utils.card", "card");
    /// <summary>
    /// Set before mapping, so every card parsed by this instance gets the same uuid.
    /// </summary>
    internal object Uuid;

    public override object invoke(object text)
    {
        return ((Clojure.IFn)CardVar.getRawRoot()).invoke(text, Uuid);
    }

    public override bool HasArity(int arity) { if (arity != 1) { return false; } return true; }
}

public class ParseCardLine : Clojure.RestFn
{
    internal static readonly Clojure.Var CardVar = Clojure.RT.var("norsavel.poker-utils.card", "card");
    internal static readonly Clojure.Var NthVar = Clojure.RT.var("clojure.core", "nth");
    internal static readonly Clojure.Var MapvVar = Clojure.RT.var("clojure.core", "mapv");
    internal static readonly Clojure.Var SplitVar = Clojure.RT.var("clojure.string", "split");
    internal static readonly Clojure.Var SeqVar = Clojure.RT.var("clojure.core", "seq");

    public object invokeTyped(object line, Clojure.ISeq rest)
    {
        // The uuid is optional and is null when only the line is passed.
        object uuid = ((Clojure.IFn)NthVar.getRawRoot()).invoke(rest, 0L, null);
        // seq of an empty string or of null is null, so such lines give null rather than an empty
        // vector.
        if ((Clojure.ISeq)((Clojure.IFn)SeqVar.getRawRoot()).invoke(line) == null)
        {
            return null;
        }
        Clojure.IFn mapv = (Clojure.IFn)MapvVar.getRawRoot();
        CardWithUuid toCard = new CardWithUuid();
        toCard.Uuid = uuid;
        // Splits on each single space, so two spaces in a row produce an empty token that is still
        // handed to card; mapv builds every card at once, so an invalid one throws here.
        return mapv.invoke(toCard, ((Clojure.IFn)SplitVar.getRawRoot()).invoke(line, new System.Text.RegularExpressions.Regex(" ")));
    }

    public override object doInvoke(object line, object rest)
    {
        return invokeTyped(line, (Clojure.ISeq)rest);
    }

    public override bool HasArity(int arity) { if (arity < 1) { return false; } return true; }
    public override int getRequiredArity() { return 1; }
}

public class ParseCardsOrNil : Clojure.RestFn
{
    internal static readonly Clojure.Var NthVar = Clojure.RT.var("clojure.core", "nth");
    internal static readonly Clojure.Var MapVar = Clojure.RT.var("clojure.core", "map");
    internal static readonly Clojure.Var UnknownCardVar = Clojure.RT.var("norsavel.poker-utils.card", "unknown-card");
    internal static readonly Clojure.Var StrToCardsVar = Clojure.RT.var("norsavel.poker-utils.card", "str->cards");
    internal static readonly Clojure.Var SeqVar = Clojure.RT.var("clojure.core", "seq");

    public object invokeTyped(object line, Clojure.ISeq rest)
    {
        object uuid = ((Clojure.IFn)NthVar.getRawRoot()).invoke(rest, 0L, null);
        // Unlike ParseCardLine, the result is lazy, so unknown-card runs on each card only as the
        // sequence is consumed; str->cards gets the line and uuid as they were passed.
        return (Clojure.ISeq)((Clojure.IFn)SeqVar.getRawRoot()).invoke(line) != null
            ? ((Clojure.IFn)MapVar.getRawRoot()).invoke(UnknownCardVar.getRawRoot(), ((Clojure.IFn)StrToCardsVar.getRawRoot()).invoke(line, uuid))
            : null;
    }

    public override object doInvoke(object line, object rest)
    {
        return invokeTyped(line, (Clojure.ISeq)rest);
    }

    public override bool HasArity(int arity) { if (arity < 1) { return false; } return true; }
    public override int getRequiredArity() { return 1; }
}

public class SourceSpanMetadata : Clojure.AFunction
{
    internal static readonly Clojure.Keyword SuitKey = Clojure.Keyword.intern(null, "suit");
    internal static readonly Clojure.Keyword NumKey = Clojure.Keyword.intern(null, "num");
    internal static readonly Clojure.Keyword StartLineKey = Clojure.Keyword.intern(null, "start-line");
    internal static readonly Clojure.Keyword SourceSpanKey = Clojure.Keyword.intern(null, "source-span");
    internal static readonly Clojure.Keyword DeckIdKey = Clojure.Keyword.intern(null, "deck-id");
    internal static readonly Clojure.Keyword EndColumnKey = Clojure.Keyword.intern(null, "end-column");
    internal static readonly Clojure.Keyword ColumnKey = Clojure.Keyword.intern(null, "column");
    internal static readonly Clojure.Keyword LineKey = Clojure.Keyword.intern(null, "line");
    internal static readonly Clojure.Keyword EndLineKey = Clojure.Keyword.intern(null, "end-line");
    internal static readonly Clojure.Keyword StartColumnKey = Clojure.Keyword.intern(null, "start-column");
    internal static readonly Clojure.Var JoinVar = Clojure.RT.var("clojure.string", "join");
    internal static readonly Clojure.Var ReplaceVar = Clojure.RT.var("clojure.string", "replace");
    internal static readonly Clojure.Var StrVar = Clojure.RT.var("clojure.core", "str");
    internal static readonly Clojure.Var MapVar = Clojure.RT.var("clojure.core", "map");
    internal static readonly Clojure.Var SeqVar = Clojure.RT.var("clojure.core", "seq");

    /// <summary>
    /// The inverse of str->cards: each card as deck id, suit and num without colons, joined by
    /// single spaces; no cards give null.
    /// </summary>
    public override object invoke(object cards)
    {
        // Checked first so that an empty collection yields null instead of the empty string join
        // would give.
        if (((Clojure.IFn)SeqVar.getRawRoot()).invoke(cards) == null)
        {
            return null;
        }
        // Example: a card of deck 0 with :h and :a and one of deck 1 with :d and :3 give "0ha
        // 1d3"; join forces the lazy map.
        return ((Clojure.IFn)JoinVar.getRawRoot()).invoke(" ", ((Clojure.IFn)MapVar.getRawRoot()).invoke(new CardToKeyString(), cards));
    }

    public override bool HasArity(int arity) { if (arity != 1) { return false; } return true; }
}
