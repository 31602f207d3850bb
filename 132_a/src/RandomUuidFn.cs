/*
 * Zero-argument function that returns a fresh random System.Guid on each call; invoke boxes the
 * value from invokeTyped.
 */
using clojure.lang;

public class RandomUuidFn : AFunction, Magic.Function<System.Guid>
{
    public RandomUuidFn() {
    }
    
    public System.Guid invokeTyped() {
        return System.Guid.NewGuid();
    }
    
    public override object invoke() {
        return ((object)(invokeTyped()));
    }
    
    public override bool HasArity(int arity) {
        if (arity != 0) {
            return false;
        }
        return true;
    }
}
