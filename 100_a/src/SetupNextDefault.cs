/// <summary>
/// Implements a one-argument Clojure function that ignores its argument and returns a new
/// SetupGameFromProperties instance carrying source-position metadata. invoke forwards to
/// invokeTyped, so the untyped IFn path and the typed Magic.Function path return the same result.
/// HasArity accepts only arity 1.
/// </summary>
public class SetupNextDefault : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, object> {

	/// <summary>
	/// Interned keywords for the metadata map built in invokeTyped; being static readonly, they are
	/// interned once, not on each call.
	/// </summary>
	internal static readonly clojure.lang.Keyword StartLineKeyword = clojure.lang.Keyword.intern(null, "start-line");
	internal static readonly clojure.lang.Keyword SourceSpanKeyword = clojure.lang.Keyword.intern(null, "source-span");
	internal static readonly clojure.lang.Keyword EndColumnKeyword = clojure.lang.Keyword.intern(null, "end-column");
	internal static readonly clojure.lang.Keyword ColumnKeyword = clojure.lang.Keyword.intern(null, "column");
	internal static readonly clojure.lang.Keyword LineKeyword = clojure.lang.Keyword.intern(null, "line");
	internal static readonly clojure.lang.Keyword EndLineKeyword = clojure.lang.Keyword.intern(null, "end-line");
	internal static readonly clojure.lang.Keyword StartColumnKeyword = clojure.lang.Keyword.intern(null, "start-column");
	internal static readonly clojure.lang.Var SetupGameVar = clojure.lang.RT.var("norsavel.game-protocols.game", "setup-game");
	internal static readonly clojure.lang.Var PropertiesVar = clojure.lang.RT.var("norsavel.game-protocols.game", "-properties");

	public SetupNextDefault() {
	}

	public override clojure.lang.IObj invokeTyped(object n) {
		return (clojure.lang.IObj)(object)(clojure.lang.IObj)(object)new SetupGameFromProperties().withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{LineKeyword, 139, ColumnKeyword, 4, SourceSpanKeyword, (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[]{StartLineKeyword, 139, StartColumnKeyword, 4, EndLineKeyword, 140, EndColumnKeyword, 56})}));
	}

	public override object invoke(object n) {
		return invokeTyped(n);
	}

	public override bool HasArity(int n) {
		if (n != 1) {
			return false;
		}
		return true;
	}
}
