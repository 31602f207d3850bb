/*
 * Builds a Generator from a map-like value by first making it a persistent map. The :gen entry
 * becomes the generator field and every other entry goes into its extension map.
 */
using clojure.lang;
using clojure.test.check.generators;

public partial class GeneratorFromMapFn : AFunction
{
	static  GeneratorFromMapFn()
	{
		ho = RT.@var("clojure.core", "into");
		hp = RT.@var("clojure.core", "instance?");
	}

	public GeneratorFromMapFn()
	{
	}

	public override Generator invokeTyped(object m__23527__auto__)
	{
		// Input that is not a MapEquivalence is poured into an empty array map with
		// clojure.core/into before its :gen entry is split off.
		return Generator.create(!(m__23527__auto__ is MapEquivalence) ? (IPersistentMap) (object) ((IFn) ho.getRawRoot()).invoke((object) PersistentArrayMap.EMPTY, m__23527__auto__) : (IPersistentMap) m__23527__auto__);
	}

	public override object invoke(object m__23527__auto__)
	{
		return (object) this.invokeTyped(m__23527__auto__);
	}

	public override bool HasArity(int n)
	{
		if (n != 1)
			return false;
		return true;
	}
}
