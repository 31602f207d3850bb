/*
 * Memoizes a two-argument loader per game rule and card set, storing results in an atom map keyed
 * by a vector. A falsy state clears the cache and returns nil. Otherwise a miss calls the loader
 * and stores its result with swap! assoc.
 */
using clojure.lang;

public class MemoizedRuleFunction: AFunction {
    internal static Var SetVar = RT.var("clojure.core", "set");
    internal static Var FindVar = RT.var("clojure.core", "find");
    internal static Var GameRuleVar = RT.var("nornerio.integrated-client.design.game-protocol", "game-rule");
    internal static Var ResetVar = RT.var("clojure.core", "reset!");
    internal static Var SwapVar = RT.var("clojure.core", "swap!");
    internal static Var ValVar = RT.var("clojure.core", "val");
    internal static Var DerefVar = RT.var("clojure.core", "deref");
    internal static Var AssocVar = RT.var("clojure.core", "assoc");
    /// <summary>
    /// An atom mapping [rule, card-set] vectors to results, used with reset!, deref and swap!.
    /// </summary>
    internal object cache;
    /// <summary>
    /// Called with (state, cards) only on a cache miss.
    /// </summary>
    internal object loader;
    public override object invoke(object state, object cards) {
        object result;
        var stateValue = state;
        // Under Clojure truthiness only null and boxed false are false.
        if ((stateValue as bool? ?? stateValue != null) == false) {
            ((IFn)ResetVar.getRawRoot()).invoke(cache, PersistentArrayMap.EMPTY);
            result = null;
        }else {
            // Because cards pass through set, order and duplicates are ignored: (1 2 2) and (2 1)
            // both give #{1 2}.
            var key = (APersistentVector)(object)RT.vector(((IFn)GameRuleVar.getRawRoot()).invoke(state), ((IFn)SetVar.getRawRoot()).invoke(cards));
            // find returns the map entry, so a cached nil result still counts as a hit.
            var entry = ((IFn)FindVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(cache), key);
            var entryValue = entry;
            if ((entryValue as bool? ?? entryValue != null) == false) {
                var computed = ((IFn)loader).invoke(state, cards);
                ((IFn)SwapVar.getRawRoot()).invoke(cache, AssocVar.getRawRoot(), key, computed);
                result = computed;
            }else {
                // val takes the stored value out of the found entry.
                var value = ((IFn)ValVar.getRawRoot()).invoke(entry);
                result = value;
            }
        }
        return result;
    }
    /// <summary>
    /// Only arity 2 is accepted.
    /// </summary>
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
