using clojure.lang;

/// <summary>
/// The cached keyword lookup for :gen, bound to the record class that made it; for a target of any
/// other class it returns itself, the signal for a miss.
/// </summary>
public sealed class KeywordLookupThunk : IObj, ILookupThunk
{
	private readonly object gclass;

	private readonly IPersistentMap __meta;

	public KeywordLookupThunk(object c)
	{
		this.gclass = c;
	}

	public KeywordLookupThunk(IPersistentMap c, object d) : this(d)
	{
		this.__meta = c;
	}

	public object get(object c)
	{
		return Util.identical(((IFn) clojure.test.check.generators.Generator.ClassVar.getRawRoot()).invoke(c), this.gclass) ? ((clojure.test.check.generators.Generator) c).gen : (object) this;
	}

	public IObj withMeta(IPersistentMap c)
	{
		return (IObj) new KeywordLookupThunk(c, this.gclass);
	}

	public IPersistentMap meta()
	{
		return this.__meta;
	}
}
