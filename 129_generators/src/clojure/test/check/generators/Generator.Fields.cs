/*
 * Holds the state of the Generator record: one declared gen value, metadata, an extension map for
 * extra keys, and two hash slots. It also holds static Keyword and Var handles to core functions,
 * which without uses to remove a key.
 */
using clojure.lang;

namespace clojure.test.check.generators
{
	public partial class Generator
	{
		public readonly object gen;

		public readonly object __meta;

		public readonly object __extmap;

		/// <summary>
		/// __hash and __hasheq are the only fields that are not readonly, so they can be assigned
		/// after construction.
		/// </summary>
		public int __hash;

		public int __hasheq;

		private Magic.CallsiteInstanceMethod02 assocCallsite;

		internal static readonly Keyword GenKey;

		internal static readonly Var ContainsVar;

		internal static readonly Var EqualsVar;

		internal static readonly Var SetVar;

		internal static readonly Var StrVar;

		internal static readonly Var CountVar;

		internal static readonly Var NotVar;

		internal static readonly Var ValsVar;

		internal static readonly Var KeysVar;

		internal static readonly Var DissocVar;

		internal static readonly Var ConcatVar;

		internal static readonly Var NotEmptyVar;

		internal static readonly Var WithMetaVar;

		internal static readonly Var IdenticalVar;

		internal static readonly Var AddVar;

		internal static readonly Var IntVar;

		internal static readonly Var IntoVar;

		internal static readonly Var AssocVar;

		internal static readonly Var SeqVar;

		internal static readonly Var ClassVar;

		/// <summary>
		/// Removing :gen cannot keep the record shape, so the result is a plain map that keeps the
		/// metadata; any other key is dropped from the extension map and the record stays.
		/// </summary>
		public IPersistentMap without(object c)
		{
			// A one-element set is built on each call, and contains? on it tests whether c equals
			// :gen.
			object obj0 = ((IFn) ContainsVar.getRawRoot()).invoke((object) (IPersistentSet) RT.set(new object[] { GenKey }), c);
			// Example: with gen g, meta m and extmap {:x 1}, without(:gen) turns the record into
			// {:gen g :x 1}, keeps meta m, and returns {:x 1}. without(:x) gives a new Generator
			// whose extmap is nil, because not-empty turns the emptied map into nil. Removing a
			// key that is absent still returns a new instance.
			return (IPersistentMap) (object) (RT.booleanCast(obj0) ? ((IFn) DissocVar.getRawRoot()).invoke(((IFn) WithMetaVar.getRawRoot()).invoke(((IFn) IntoVar.getRawRoot()).invoke((object) PersistentArrayMap.EMPTY, (object) this), this.__meta), c) : (object) new clojure.test.check.generators.Generator(this.gen, this.__meta, ((IFn) NotEmptyVar.getRawRoot()).invoke(((IFn) DissocVar.getRawRoot()).invoke(this.__extmap, c))));
		}
	}
}
