/// <summary>
/// Implements the two-argument function bound to cards-type. Given a game state and a card
/// sequence, it builds three candidate CardsType records: a single card, a tractor sized from half
/// the card count, and a throw of every card. It then returns the type-name of the first candidate
/// accepted by a TractorMatchFunction built from the count, the level and the cards. The static
/// fields cache interned keywords and var handles once per process, and the vars are dereferenced
/// through getRawRoot on each call, so rebinding a var changes later results. core_expr_55 installs
/// an instance as the root of cards-type.
/// </summary>
public class CardsTypeFunction : clojure.lang.AFunction
{
    /// <summary>
    /// These keywords are interned once, and the ones naming source positions only feed the
    /// metadata given to the throw check.
    /// </summary>
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword PredKey;
    internal static clojure.lang.Keyword SingleKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword RequireCntKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Keyword ThrowKey;
    internal static clojure.lang.Keyword TypeNameKey;
    internal static clojure.lang.Keyword TractorKey;

    /// <summary>
    /// These fields hold var handles, not values, so each one is read at call time.
    /// </summary>
    internal static clojure.lang.Var FirstVar;

    internal static clojure.lang.Var ConstantlyVar;

    internal static clojure.lang.Var TractorPredVar;

    internal static clojure.lang.Var IntVar;

    internal static clojure.lang.Var MainCardPredVar;

    internal static clojure.lang.Var GreaterVar;

    internal static clojure.lang.Var DivideVar;

    internal static clojure.lang.Var FilterVar;

    internal static clojure.lang.Var CountVar;

    internal static clojure.lang.Var CardsTypeVar;

    internal static clojure.lang.Var EveryVar;

    internal static clojure.lang.Var EqualVar;

    internal static clojure.lang.Var NotEqualVar;

    internal static clojure.lang.Var MultiplyVar;

    /// <summary>
    /// Runs before the type is first used, so every field above is set before invoke reads it.
    /// </summary>
    static CardsTypeFunction()
    {
        StartLineKey = clojure.lang.Keyword.intern((string)null, "start-line");
        SourceSpanKey = clojure.lang.Keyword.intern((string)null, "source-span");
        PredKey = clojure.lang.Keyword.intern((string)null, "pred");
        SingleKey = clojure.lang.Keyword.intern((string)null, "single");
        EndColumnKey = clojure.lang.Keyword.intern((string)null, "end-column");
        RequireCntKey = clojure.lang.Keyword.intern((string)null, "require-cnt");
        ColumnKey = clojure.lang.Keyword.intern((string)null, "column");
        LineKey = clojure.lang.Keyword.intern((string)null, "line");
        EndLineKey = clojure.lang.Keyword.intern((string)null, "end-line");
        StartColumnKey = clojure.lang.Keyword.intern((string)null, "start-column");
        ThrowKey = clojure.lang.Keyword.intern((string)null, "throw");
        TypeNameKey = clojure.lang.Keyword.intern((string)null, "type-name");
        TractorKey = clojure.lang.Keyword.intern((string)null, "tractor");
        FirstVar = clojure.lang.RT.@var("clojure.core", "first");
        ConstantlyVar = clojure.lang.RT.@var("clojure.core", "constantly");
        TractorPredVar = clojure.lang.RT.@var("nornerio.eqw.core", "tractor?");
        IntVar = clojure.lang.RT.@var("clojure.core", "int");
        MainCardPredVar = clojure.lang.RT.@var("nornerio.eqw.core", "main-card?");
        GreaterVar = clojure.lang.RT.@var("clojure.core", ">");
        DivideVar = clojure.lang.RT.@var("clojure.core", "/");
        FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
        CountVar = clojure.lang.RT.@var("clojure.core", "count");
        CardsTypeVar = clojure.lang.RT.@var("nornerio.eqw.core", "->CardsType");
        EveryVar = clojure.lang.RT.@var("clojure.core", "every?");
        EqualVar = clojure.lang.RT.@var("clojure.core", "=");
        NotEqualVar = clojure.lang.RT.@var("clojure.core", "not=");
        MultiplyVar = clojure.lang.RT.@var("clojure.core", "*");
    }
    public CardsTypeFunction()
    {
    }
    
    public override object invoke(object state, object cards)
    {
        int cardCount = clojure.lang.RT.count(cards);
        // An empty or nil sequence has no type, because RT.count of nil is zero, so nil is
        // returned before any candidate is built.
        if (cardCount <= 0)
        {
            return null;
        }

        // The level is the card count divided by two and cast to int, so six cards give level 3.
        int level = clojure.lang.RT.uncheckedIntCast(((clojure.lang.IFn)DivideVar.getRawRoot()).invoke(clojure.lang.RT.count(cards), 2L));
        object[] types = new object[3];
        // The single candidate requires one card, and its predicate always returns true.
        types[0] = ((clojure.lang.IFn)CardsTypeVar.getRawRoot()).invoke(1L, SingleKey, ((clojure.lang.IFn)ConstantlyVar.getRawRoot()).invoke(Magic.Constants.True));

        clojure.lang.IFn tractorTypeFactory = (clojure.lang.IFn)CardsTypeVar.getRawRoot();
        // For six cards, the tractor requires 2 * 3 = 6 cards and is named [:tractor 3].
        object tractorCount = 2L * level;
        clojure.lang.IPersistentVector tractorName = clojure.lang.RT.vector(new object[] { TractorKey, level });
        // A new check is created on each call, so it carries state and level as its own fields.
        TractorCheckFunction tractorCheck = new TractorCheckFunction();
        tractorCheck.state = state;
        tractorCheck.Level = level;
        types[1] = tractorTypeFactory.invoke(tractorCount, tractorName, tractorCheck);

        clojure.lang.IFn throwTypeFactory = (clojure.lang.IFn)CardsTypeVar.getRawRoot();
        AllMainCardsCheckFunction mainCardsCheck = new AllMainCardsCheckFunction();
        mainCardsCheck.state = state;
        clojure.lang.IPersistentMap checkMeta = clojure.lang.RT.mapUniqueKeys(new object[] { LineKey, 736, ColumnKey, 40, SourceSpanKey, clojure.lang.RT.mapUniqueKeys(new object[] { StartLineKey, 736, StartColumnKey, 40, EndLineKey, 736, EndColumnKey, 88 }) });
        // The throw candidate requires the full card count, and the object returned by withMeta,
        // carrying source-position metadata, is the check that gets stored.
        types[2] = throwTypeFactory.invoke(cardCount, ThrowKey, ((clojure.lang.IObj)mainCardsCheck).withMeta(checkMeta));

        // The candidate order is single, tractor, throw, and filter keeps that order, so when
        // several candidates are accepted the earlier one wins.
        clojure.lang.IPersistentVector candidates = clojure.lang.RT.vector(types);
        clojure.lang.IFn first = (clojure.lang.IFn)FirstVar.getRawRoot();
        clojure.lang.IFn filter = (clojure.lang.IFn)FilterVar.getRawRoot();
        TractorMatchFunction matches = new TractorMatchFunction();
        matches.ExpectedCount = cardCount;
        matches.Level = level;
        matches.cards = cards;
        // Calling first on an empty filter result gives nil, so matched is nil when no candidate
        // is accepted.
        object matched = first.invoke(filter.invoke(matches, candidates));
        // Looking up :type-name on nil also yields nil, which is how an unaccepted hand returns
        // nil; otherwise the result is :single, a [:tractor level] vector or :throw.
        return TypeNameKey.invoke(matched);
    }

    /// <summary>
    /// Only the two-argument call is supported.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.eqw
{
    public static class core_expr_55
    {
        /// <summary>
        /// Binds a fresh CardsTypeFunction as the root of cards-type, then replaces the var's
        /// metadata with arglists [state cards], a Chinese doc string and the source position.
        /// </summary>
        public static void Evaluate()
        {
            clojure.lang.Var c = clojure.lang.RT.@var("nornerio.eqw.core", "cards-type");
            c.bindRoot(new CardsTypeFunction());
            c.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "cards")})}), clojure.lang.Keyword.intern((string)null, "doc"), "返回牌序列的牌型，非法牌型返回 nil", clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 727, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 741, clojure.lang.Keyword.intern((string)null, "end-column"), 31}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 727, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/core.cljc"}));
        }
    }

    public static class core_expr_56
    {
        /// <summary>
        /// Does nothing when called.
        /// </summary>
        public static void Evaluate()
        {
        }
    }
}
