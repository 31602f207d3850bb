/// <summary>
/// Maps one map entry, or any two-element sequence, to a [key (Mapper value)] vector.
/// MapValuesUpdater sets Mapper before it hands the instance to map.
/// </summary>
public class PairMapper : global::clojure.lang.AFunction
{
    internal static global::clojure.lang.Var NthVar;
    /// <summary>
    /// Must hold an IFn before the first call, because invokeTyped casts it and invokes it on each
    /// value.
    /// </summary>
    internal object Mapper;
    static PairMapper()
    {
        NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
    }
    public PairMapper()
    {
    }
    public override global::clojure.lang.APersistentVector invokeTyped(object entry)
    {
        object pair = entry;
        // nth is given a nil default, so an entry shorter than two elements yields nil for the
        // missing key or value instead of throwing.
        object key = ((global::clojure.lang.IFn)global::PairMapper.NthVar.getRawRoot()).invoke(pair, 0L, null);
        object value = ((global::clojure.lang.IFn)global::PairMapper.NthVar.getRawRoot()).invoke(pair, 1L, null);
        return (global::clojure.lang.APersistentVector)(object)global::clojure.lang.RT.vector(key, ((global::clojure.lang.IFn)Mapper).invoke(value));
    }
    public override object invoke(object entry)
    {
        return this.invokeTyped(entry);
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
