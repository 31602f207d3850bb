/*
 * Stores a game operation under :game-operation, keyed by its :sn via sorted-assoc, then picks a
 * follow-up from its :op and :opts. Only :advance at a position other than 100 goes further: a
 * :play act with truthy :timeout? applies update-timeout with the delta marked at that position
 * with timeout? true. Otherwise such an advance that isn't an auto-move resets the offline
 * timeout, and everything else returns the game with just the operation stored.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using Namespace = clojure.lang.Namespace;
using Magic;

public class UpdateGameOperationFn : AFunction
{
    internal static readonly Keyword AdvanceKey = Keyword.intern(null, "advance");
    internal static readonly Keyword AutoMoveKey = Keyword.intern(null, "auto-move?");
    internal static readonly Keyword ElseKey = Keyword.intern(null, "else");
    internal static readonly Keyword TimeoutKey = Keyword.intern(null, "timeout?");
    internal static readonly Keyword OperationKey = Keyword.intern(null, "operation");
    internal static readonly Keyword PosKey = Keyword.intern(null, "pos");
    internal static readonly Keyword OpKey = Keyword.intern(null, "op");
    internal static readonly Keyword ActKey = Keyword.intern(null, "act");
    internal static readonly Keyword OptsKey = Keyword.intern(null, "opts");
    internal static readonly Keyword GameOperationKey = Keyword.intern(null, "game-operation");
    internal static readonly Keyword SnKey = Keyword.intern(null, "sn");
    internal static readonly Keyword PlayKey = Keyword.intern(null, "play");
    internal static readonly Var UpdateTimeoutVar = RT.var("nornerio.card-game.core", "update-timeout");
    internal static readonly Var SortedAssocVar = RT.var("nornerio.card-game.core", "sorted-assoc");
    internal static readonly Var NotVar = RT.var("clojure.core", "not");
    internal static readonly Var UpdateVar = RT.var("clojure.core", "update");
    internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");
    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");
    internal static readonly Var EqualsVar = RT.var("clojure.core", "=");
    internal static readonly Var IsSeqVar = RT.var("clojure.core", "seq?");
    internal static readonly Var NotEqualsVar = RT.var("clojure.core", "not=");
    internal static readonly Var ResetOfflineTimeoutVar = RT.var("nornerio.card-game.core", "reset-offline-timeout");

    /// <summary>
    /// Seq values become hash maps from their key and value pairs; delta, its :operation and the
    /// opts each pass through this, so any of them may arrive as a seq.
    /// </summary>
    static object ToMap(object x) => RT.booleanCast(((IFn)IsSeqVar.getRawRoot()).invoke(x)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(x)) : x;

    public override bool HasArity(int arity) => arity == 2;
    public override object invoke(object game, object delta)
    {
        object m = ToMap(delta);
        object operation = RT.get(m, OperationKey);
        object operationMap = ToMap(operation);
        object sn = RT.get(operationMap, SnKey);
        object op = RT.get(operationMap, OpKey);
        object opts = RT.get(operationMap, OptsKey);
        object optsMap = ToMap(opts);
        object pos = RT.get(optsMap, PosKey);
        object act = RT.get(optsMap, ActKey);
        // advancing is true only for :advance at a position not equal to 100; a nil pos counts as
        // not 100.
        object isAdvance = ((IFn)EqualsVar.getRawRoot()).invoke(op, AdvanceKey);
        object advancing = RT.booleanCast(isAdvance)
            ? (RT.booleanCast(((IFn)NotEqualsVar.getRawRoot()).invoke(pos, 100L)) ? (object)Constants.True : (object)Constants.False)
            : isAdvance;
        // The stored value is the operation as given, before any seq conversion.
        object g = ((IFn)UpdateVar.getRawRoot()).invoke(game, GameOperationKey, SortedAssocVar.getRawRoot(), sn, operation);
        object timedOut;
        if (!RT.booleanCast(advancing))
        {
            timedOut = advancing;
        }
        else
        {
            object isPlay = ((IFn)EqualsVar.getRawRoot()).invoke(act, PlayKey);
            // Keyword lookup returns the :timeout? value itself, so any truthy value counts; nil
            // or false falls through to the offline-timeout branch.
            timedOut = RT.booleanCast(isPlay) ? TimeoutKey.invoke(optsMap) : isPlay;
        }
        if (RT.booleanCast(timedOut))
            return ((IFn)UpdateTimeoutVar.getRawRoot()).invoke(g, ((IFn)AssocVar.getRawRoot()).invoke(delta, PosKey, pos, TimeoutKey, (object)Constants.True));
        // Reached only when no timeout applied; for example op :advance, pos 3, act :play,
        // timeout? false and no auto-move? resets the offline timeout with pos 3.
        object manual = RT.booleanCast(advancing)
            ? (!RT.booleanCast(AutoMoveKey.invoke(optsMap)) ? (object)Constants.True : (object)Constants.False)
            : advancing;
        // Both result paths assoc onto the original delta, not the converted map.
        return RT.booleanCast(manual) ? ((IFn)ResetOfflineTimeoutVar.getRawRoot()).invoke(g, ((IFn)AssocVar.getRawRoot()).invoke(delta, PosKey, pos)) : g;
    }
}
