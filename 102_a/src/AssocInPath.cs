/*
 * Turns one reply entity into a db assoc-in step under PathKey and the id that ValueFn reads from
 * the entity; FilterLocationKeys maps one over each kept update.
 */
using System.Collections.Concurrent;
using clojure.lang;

public class AssocInPath : AFunction {
    /// <summary>:db/assoc-in</summary>
    internal static Keyword DbAssocInKey = clojure.lang.Keyword.intern("db", "assoc-in");

    internal object PathKey;

    internal object ValueFn;

    public virtual APersistentVector invokeTyped(object resp) {
        // Example: PathKey ::props, ValueFn :prop/id and resp {:prop/id 7} give [:db/assoc-in
        // [::props 7] resp].
        return (APersistentVector)RT.vector(new object[] {DbAssocInKey, (APersistentVector)RT.vector(new object[] {PathKey, ((IFn)ValueFn).invoke(resp)}), resp});
    }

    public override object invoke(object resp) {
        return invokeTyped(resp);
    }

    public override bool HasArity(int arity) {
        return arity == 1;
    }
}
