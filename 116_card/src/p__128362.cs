/*
 * Builds card collections on top of full-deck. MultiDeckBuilder concatenates one full deck per
 * number from zero up to the player count, using DeckForUuid to carry the joker flag and uuid into
 * each call. DeckIdSet gathers the :id of every card of one deck into a set, and IntParser reads
 * an int from text.
 */
using Magic;
using Clojure = global::clojure.lang;

public class DeckForUuid : Clojure.AFunction
{
    internal static readonly Clojure.Var FullDeckVar = Clojure.RT.var("norsavel.poker-utils.card", "full-deck");
    /// <summary>
    /// Passed as full-deck's second argument, the one that decides whether jokers are added.
    /// </summary>
    internal object Ids;
    internal object uuid;

    public override object invoke(object deckId)
    {
        // The deckId comes from the range built in MultiDeckBuilder.
        return ((Clojure.IFn)FullDeckVar.getRawRoot()).invoke(deckId, Ids, uuid);
    }

    public override bool HasArity(int arity) { if (arity != 1) { return false; } return true; }
}

public class MultiDeckBuilder : Clojure.AFunction
{
    internal static readonly Clojure.Var MapcatVar = Clojure.RT.var("clojure.core", "mapcat");
    internal static readonly Clojure.Var FullDeckVar = Clojure.RT.var("norsavel.poker-utils.card", "full-deck");
    internal static readonly Clojure.Var RangeVar = Clojure.RT.var("clojure.core", "range");

    /// <summary>
    /// Defaults: a true second argument, then a null uuid.
    /// </summary>
    public override object invoke(object players)
    {
        return ((Clojure.IFn)this).invoke(players, Magic.Constants.True);
    }

    public override object invoke(object players, object ids)
    {
        return ((Clojure.IFn)this).invoke(players, ids, null);
    }

    public override object invoke(object players, object ids, object uuid)
    {
        Clojure.IFn mapcat = (Clojure.IFn)MapcatVar.getRawRoot();
        DeckForUuid deckForUuid = new DeckForUuid();
        deckForUuid.Ids = ids;
        deckForUuid.uuid = uuid;
        // range(players) yields 0 up to players minus 1, so players 3 gives decks 0, 1 and 2,
        // joined lazily in that order by mapcat; players 0 gives an empty sequence.
        return mapcat.invoke(deckForUuid, ((Clojure.IFn)RangeVar.getRawRoot()).invoke(players));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1 && arity != 2 && arity != 3) { return false; } return true;
    }
}

public class DeckIdSet : Clojure.RestFn
{
    internal static readonly Clojure.Keyword IdKey = Clojure.Keyword.intern(null, "id");
    internal static readonly Clojure.Var SetVar = Clojure.RT.var("clojure.core", "set");
    internal static readonly Clojure.Var FullDeckVar = Clojure.RT.var("norsavel.poker-utils.card", "full-deck");
    internal static readonly Clojure.Var NthVar = Clojure.RT.var("clojure.core", "nth");
    internal static readonly Clojure.Var MapVar = Clojure.RT.var("clojure.core", "map");

    public object invokeTyped(object players, Clojure.ISeq rest)
    {
        // nth with a null default lets the uuid be left out.
        object uuid = ((Clojure.IFn)NthVar.getRawRoot()).invoke(rest, 0L, null);
        // The players argument is used directly as the deck id, not as a count, and jokers are
        // always included; the set keeps each id once, and called as a function it returns the
        // element or null, so it works as a membership test.
        return ((Clojure.IFn)SetVar.getRawRoot()).invoke(((Clojure.IFn)MapVar.getRawRoot()).invoke(IdKey, ((Clojure.IFn)FullDeckVar.getRawRoot()).invoke(players, Magic.Constants.True, uuid)));
    }

    public override object doInvoke(object players, object rest)
    {
        return invokeTyped(players, (Clojure.ISeq)rest);
    }

    public override bool HasArity(int arity) { if (arity < 1) { return false; } return true; }
    public override int getRequiredArity() { return 1; }
}

public class IntParser : Clojure.AFunction, Function<int, object>
{
    public int invokeTyped(object text)
    {
        // int.Parse throws on text that is not a whole number in int range; the cast throws on a
        // non-string.
        return int.Parse((string)text);
    }

    public override object invoke(object text)
    {
        return invokeTyped(text);
    }

    public override bool HasArity(int arity) { if (arity != 1) { return false; } return true; }
}
