/*
 * Builds an arranged deck for a table from a deck, a seat count, a per-player card count, a start
 * seat and two assignment inputs. It starts with the pair [{} deck], passes it through four step
 * functions in order (by string, by strategy, withdraw, fill), then flattens it. The step vars are
 * dereferenced on every call, so they must be bound before the first invoke.
 */
using clojure.lang;

public class AssignCardsFn : AFunction
{
    internal static Var MapcatVar;
    
    internal static Var ModVar;
    
    internal static Var GetVar;
    
    internal static Var RangeVar;
    
    internal static Var VecVar;
    
    internal static Var NthVar;
    
    internal static Var FillStepVar;
    
    internal static Var WithdrawStepVar;
    
    internal static Var MapVar;
    
    internal static Var ConcatVar;
    
    internal static Var PartialVar;
    
    internal static Var StrStepVar;
    
    internal static Var StrategyStepVar;
    
    internal static Var AddVar;
    
    static AssignCardsFn() {
        MapcatVar = RT.var("clojure.core", "mapcat");
        ModVar = RT.var("clojure.core", "mod");
        GetVar = RT.var("clojure.core", "get");
        RangeVar = RT.var("clojure.core", "range");
        VecVar = RT.var("clojure.core", "vec");
        NthVar = RT.var("clojure.core", "nth");
        FillStepVar = RT.var("norsavel.poker-utils.gen", "assign-cards-step-fill");
        WithdrawStepVar = RT.var("norsavel.poker-utils.gen", "assign-cards-step-withdraw");
        MapVar = RT.var("clojure.core", "map");
        ConcatVar = RT.var("clojure.core", "concat");
        PartialVar = RT.var("clojure.core", "partial");
        StrStepVar = RT.var("norsavel.poker-utils.gen", "assign-cards-step-by-str");
        StrategyStepVar = RT.var("norsavel.poker-utils.gen", "assign-cards-step-by-strategy");
        AddVar = RT.var("clojure.core", "+");
    }
    
    public AssignCardsFn() {
    }
    
    public override object invoke(object deck, object nbPlayers, object cardsPerPlayer, object startPos, object assignStr, object assignStrategy) {
        IFn map = (IFn)MapVar.getRawRoot();
        SeatOffsetFn seatOf = new SeatOffsetFn();
        seatOf.Offset = startPos;
        seatOf.SeatCount = nbPlayers;
        // Each seat index is rotated by startPos modulo nbPlayers: with 4 players and startPos 2,
        // playerPositions is (2 3 0 1).
        object playerPositions = map.invoke(seatOf, ((IFn)RangeVar.getRawRoot()).invoke(nbPlayers));
        // Only the by-string step and the final flattening get the extra -1 position; the
        // strategy, withdraw and fill steps see playerPositions alone. For the example above this
        // gives (2 3 0 1 -1).
        object assignPositions = ((IFn)ConcatVar.getRawRoot()).invoke(playerPositions, (APersistentVector)RT.vector(new object[] {-1L}));
        // The calls nest, so the innermost runs first; each step takes and returns the [assigned
        // remaining] pair.
        object result = ((IFn)FillStepVar.getRawRoot()).invoke(((IFn)WithdrawStepVar.getRawRoot()).invoke(((IFn)StrategyStepVar.getRawRoot()).invoke(((IFn)StrStepVar.getRawRoot()).invoke((APersistentVector)RT.vector(new object[] {PersistentArrayMap.EMPTY, deck}), assignPositions, assignStr), playerPositions, assignStrategy), playerPositions, cardsPerPlayer), playerPositions, cardsPerPlayer);
        object assigned = ((IFn)NthVar.getRawRoot()).invoke(result, 0L, null);
        object remaining = ((IFn)NthVar.getRawRoot()).invoke(result, 1L, null);
        // Cards come out position by position in assignPositions order, followed by the remaining
        // cards. get on a missing position yields nil, which mapcat turns into no cards.
        return ((IFn)VecVar.getRawRoot()).invoke(((IFn)ConcatVar.getRawRoot()).invoke(((IFn)MapcatVar.getRawRoot()).invoke(((IFn)PartialVar.getRawRoot()).invoke(GetVar.getRawRoot(), assigned), assignPositions), remaining));
    }
    
    public override bool HasArity(int arity) {
        if (arity != 6) {
            return false;
        }
        return true;
    }
}
