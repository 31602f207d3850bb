using clojure.lang;

namespace clojure.test.check.generators
{
	public partial class Generator
	{
		public readonly object gen;

		public readonly object __meta;

		public readonly object __extmap;

		public int __hash;

		public int __hasheq;

		private Magic.CallsiteInstanceMethod02 hm;

		internal static readonly Keyword gs;

		internal static readonly Var gt;

		internal static readonly Var gu;

		internal static readonly Var gv;

		internal static readonly Var gw;

		internal static readonly Var gx;

		internal static readonly Var gy;

		internal static readonly Var gz;

		internal static readonly Var ha;

		internal static readonly Var hb;

		internal static readonly Var hc;

		internal static readonly Var hd;

		internal static readonly Var he;

		internal static readonly Var hf;

		internal static readonly Var hg;

		internal static readonly Var hh;

		internal static readonly Var hi;

		internal static readonly Var hj;

		internal static readonly Var hk;

		internal static readonly Var hl;

		/// <summary>
		/// Removing :gen cannot keep the record shape, so the result is a plain map that keeps the
		/// metadata; any other key is dropped from the extension map and the record stays.
		/// </summary>
		public IPersistentMap without(object c)
		{
			object obj0 = ((IFn) gt.getRawRoot()).invoke((object) (IPersistentSet) RT.set(new object[] { gs }), c);
			return (IPersistentMap) (object) (RT.booleanCast(obj0) ? ((IFn) hb.getRawRoot()).invoke(((IFn) he.getRawRoot()).invoke(((IFn) hi.getRawRoot()).invoke((object) PersistentArrayMap.EMPTY, (object) this), this.__meta), c) : (object) new clojure.test.check.generators.Generator(this.gen, this.__meta, ((IFn) hd.getRawRoot()).invoke(((IFn) hb.getRawRoot()).invoke(this.__extmap, c))));
		}
	}
}
