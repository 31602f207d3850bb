/*
 * Computes the combination type of a set of cards and binds it as nornerio.eqw/combi-type.
 * CombiTypeHandler asks nornerio.eqw.core/cards-type for a type and turns it into a combination
 * map through nornerio.eqw.utils/cards-type->combi. When either step yields nothing, it falls back
 * to {:combi-type :mix :cards-count n}. A :throw result survives only while the current round has
 * no moves; once any move exists it is replaced by the :mix map.
 */
using clojure.lang;

#pragma warning disable 1591
#pragma warning disable 436

public class CombiTypeHandler : global::clojure.lang.AFunction
{
    
    /// <summary>
    /// These keywords and vars are resolved once by the static constructor. The vars are
    /// dereferenced at every call, so later rebinding of cards-type or cards-type-&gt;combi is seen
    /// immediately.
    /// </summary>
    internal static global::clojure.lang.Keyword Moves;
    
    internal static global::clojure.lang.Keyword CurrentRound;
    
    internal static global::clojure.lang.Keyword CardsCount;
    
    internal static global::clojure.lang.Keyword CombiType;
    
    internal static global::clojure.lang.Keyword Throw;
    
    internal static global::clojure.lang.Keyword Mix;
    
    internal static global::clojure.lang.Var CardsToCombiVar;
    
    internal static global::clojure.lang.Var CardsTypeVar;
    
    internal static global::clojure.lang.Var SeqVar;
    
    internal static global::clojure.lang.Var CountVar;
    
    internal static global::clojure.lang.Var EqualVar;
    
    internal static global::clojure.lang.Var GetInVar;
    
    static CombiTypeHandler()
    {
        Moves = global::clojure.lang.Keyword.intern(null, @"moves");
        CurrentRound = global::clojure.lang.Keyword.intern(null, @"current-round");
        CardsCount = global::clojure.lang.Keyword.intern(null, @"cards-count");
        CombiType = global::clojure.lang.Keyword.intern(null, @"combi-type");
        Throw = global::clojure.lang.Keyword.intern(null, @"throw");
        Mix = global::clojure.lang.Keyword.intern(null, @"mix");
        CardsToCombiVar = global::clojure.lang.RT.var(@"nornerio.eqw.utils", @"cards-type->combi");
        CardsTypeVar = global::clojure.lang.RT.var(@"nornerio.eqw.core", @"cards-type");
        SeqVar = global::clojure.lang.RT.var(@"clojure.core", @"seq");
        CountVar = global::clojure.lang.RT.var(@"clojure.core", @"count");
        EqualVar = global::clojure.lang.RT.var(@"clojure.core", @"=");
        GetInVar = global::clojure.lang.RT.var(@"clojure.core", @"get-in");
    }
    public CombiTypeHandler()
    {
    }
    
    public  override object invoke(object state, object cards)
    {
        object cardsType = ((global::clojure.lang.IFn)(CardsTypeVar.getRawRoot())).invoke(state, cards);
        // Skipping the conversion on nil keeps cards-type->combi from ever receiving a nil type.
        object combi = global::clojure.lang.Util.identical(cardsType, null) ? null : ((global::clojure.lang.IFn)(CardsToCombiVar.getRawRoot())).invoke(cardsType, cards);
        // Both nil and false count as no combination here; the fallback carries only the count,
        // e.g. three cards with no type give {:combi-type :mix :cards-count 3}.
        object result = RT.booleanCast(combi) ? combi : (object)global::clojure.lang.RT.mapUniqueKeys(CombiType, Mix, CardsCount, RT.count(cards));
        object isThrow = ((global::clojure.lang.IFn)(EqualVar.getRawRoot())).invoke(Throw, ((global::clojure.lang.IFn)(CombiType)).invoke(result));
        // The round's moves only matter for a :throw. seq turns an empty or missing moves
        // collection into nil, so the first player of a round keeps :throw.
        object demote = RT.booleanCast(isThrow)
            ? ((global::clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(GetInVar.getRawRoot())).invoke(state, global::clojure.lang.RT.vector(CurrentRound, Moves)))
            : isThrow;
        if (RT.booleanCast(demote))
        {
            // Demotion returns a new map holding only :combi-type and :cards-count, so any other
            // keys of the :throw combination are dropped. For example, three cards judged :throw
            // after one move in the round give {:combi-type :mix :cards-count 3}.
            return global::clojure.lang.RT.mapUniqueKeys(CombiType, Mix, CardsCount, RT.count(cards));
        }
        else
        {
            return result;
        }
    }
    
    public override bool HasArity(int c)
    {
        switch ( c)
        {
            case 2: return true;
            default: return false;
        }
    }
}

namespace nornerio
{
#region Vars

public static class eqw_expr_71
{
    
    public static void eval()
    {
        
        global::clojure.lang.Var theVar = global::clojure.lang.RT.var(@"nornerio.eqw", @"combi-type");
        // combi-types reads this var at each call, so it picks up this binding whenever it is
        // made.
        theVar.bindRoot(new CombiTypeHandler());
        theVar.setMeta((global::clojure.lang.IPersistentMap)global::clojure.lang.RT.mapUniqueKeys(
            global::clojure.lang.Keyword.intern(null, @"arglists"), global::clojure.lang.PersistentList.create(new object[] { global::clojure.lang.RT.vector(global::clojure.lang.Symbol.intern(null, @"state"), global::clojure.lang.Symbol.intern(null, @"cards")) }),
            global::clojure.lang.Keyword.intern(null, @"doc"), "返回 cards 的 comti-type.\n   - `:throw` 仅对首家（`:current-round.moves` 为空时）有意义；\n   - 跟牌方若 `cards-type` 判为 `:throw`，降级为 `:mix`。",
            global::clojure.lang.Keyword.intern(null, @"source-span"), global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.Keyword.intern(null, @"start-line"), 865, global::clojure.lang.Keyword.intern(null, @"start-column"), 2, global::clojure.lang.Keyword.intern(null, @"end-line"), 876, global::clojure.lang.Keyword.intern(null, @"end-column"), 15),
            global::clojure.lang.Keyword.intern(null, @"column"), 2,
            global::clojure.lang.Keyword.intern(null, @"line"), 865,
            global::clojure.lang.Keyword.intern(null, @"file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"));
    }
}

#endregion // Vars

}

#pragma warning restore 1591
#pragma warning restore 436
