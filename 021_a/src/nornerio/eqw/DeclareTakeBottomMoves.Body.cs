using clojure.lang;

/// <summary>
/// The typed body of DeclareTakeBottomMoves: the one move shows the bottom cards the boss took up
/// (:dealt-bottom-cards) to everybody but the boss, who already saw them.
/// </summary>
public partial class DeclareTakeBottomMoves
{
    public override object invokeTyped(object state, object _pos)
    {
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(state);
        object stateMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(state)) : state;
        object boss = RT.get(stateMap, BossKey);
        return RT.vector(RT.mapUniqueKeys(TargetPosKey, boss, CardsKey, RT.get(stateMap, DealtBottomCardsKey), IgnorePossKey, RT.vector(boss)));
    }
}
