/// <summary>
/// Returns a fixed three-band score map, {[0 35] -1, [40 65] -2, [70 maxScore] -3}, in which only
/// the top band's upper bound comes from the argument; -&gt;ndh-challenger-win-scores is bound to
/// an instance.
/// </summary>
public class NdhChallengerScores : global::clojure.lang.AFunction
{
    public NdhChallengerScores()
    {
    }
    public override global::clojure.lang.APersistentMap invokeTyped(object maxScore)
    {
        return (global::clojure.lang.APersistentMap)(object)global::clojure.lang.RT.mapUniqueKeys(global::clojure.lang.RT.vector(0L, 35L), -1L, global::clojure.lang.RT.vector(40L, 65L), -2L, global::clojure.lang.RT.vector(70L, maxScore), -3L);
    }
    public override object invoke(object maxScore)
    {
        return this.invokeTyped(maxScore);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
