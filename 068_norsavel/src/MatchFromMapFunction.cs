/// <summary>
/// Builds a Match from a map-like value by passing it to Match.create, which splits out the three
/// field keys and keeps the rest as extra keys.
/// </summary>
public class MatchFromMapFunction : clojure.lang.AFunction, Magic.Function<norsavel.meta_game.tournament.Match, object> {
    internal static clojure.lang.Var IntoVar;
    internal static clojure.lang.Var InstanceVar;
    static MatchFromMapFunction() {
        IntoVar = clojure.lang.RT.@var("clojure.core", "into");
        InstanceVar = clojure.lang.RT.@var("clojure.core", "instance?");
    }
    public MatchFromMapFunction() {
    }
    public norsavel.meta_game.tournament.Match invokeTyped(object map) {
        // Maps pass through unchanged. Anything else, such as a seq of pairs, is first poured into
        // an empty array map with into, so create always receives a persistent map.
        return norsavel.meta_game.tournament.Match.create((clojure.lang.IPersistentMap)(map is clojure.lang.MapEquivalence ? map : ((clojure.lang.IFn)IntoVar.getRawRoot()).invoke(clojure.lang.PersistentArrayMap.EMPTY, map)));
    }
    public override object invoke(object map) {
        return invokeTyped(map);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
