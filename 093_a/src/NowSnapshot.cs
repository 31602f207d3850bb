/// <summary>
/// Zero-argument function that calls the stored clock on every call and returns the one-entry map
/// {:now value}. clock must be set before the first call.
/// </summary>
public class NowSnapshot : clojure.lang.AFunction {
	internal static clojure.lang.Keyword NowKeyword;
	internal object clock;

    static NowSnapshot() {
		NowKeyword = clojure.lang.Keyword.intern(default(string),"now");
	}

	public NowSnapshot() {
	}

	public override clojure.lang.APersistentMap invokeTyped() {
		return (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys((clojure.lang.Keyword)(object)NowKeyword, ((clojure.lang.IFn)this.clock).invoke());
	}

	public override object invoke() {
		return invokeTyped();
	}

	public override bool HasArity(int arity) {
		return arity == 0;
	}

}
