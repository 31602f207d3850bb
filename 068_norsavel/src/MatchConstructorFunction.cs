/// <summary>
/// Wraps the three-argument Match constructor as a Clojure function. invoke forwards to
/// invokeTyped, which builds a Match with no metadata, no extra keys and zero hash caches.
/// </summary>
public class MatchConstructorFunction : clojure.lang.AFunction, Magic.Function<norsavel.meta_game.tournament.Match, object, object, object> {
    public MatchConstructorFunction() {
    }
    public norsavel.meta_game.tournament.Match invokeTyped(object id, object players, object metaGame) {
        return new norsavel.meta_game.tournament.Match(id, players, metaGame);
    }
    public override object invoke(object id, object players, object metaGame) {
        return invokeTyped(id, players, metaGame);
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}
