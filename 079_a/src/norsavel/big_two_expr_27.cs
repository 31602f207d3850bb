/*
 * Registers a function spec for norsavel.big-two/last-play? in the clojure.spec registry through
 * def-impl, which takes the symbol, a quoted form and a built spec object. The form is plain data
 * that is shown when the spec is printed or explained, and the object does the checking. Arguments
 * must conform to a cat of :state, checked by the registry state spec, and :pos, checked by the
 * registry pos spec. They must then pass a position check. The return value may be a boolean or
 * nil.
 */
using clojure.lang;

namespace norsavel
{
	/// <summary>
	/// Holds only eval. Calling it again stores a freshly built, equal spec under the same symbol,
	/// because the registry keeps the latest entry.
	/// </summary>
	public static class big_two_expr_27
	{
		/// <summary>
		/// fspec-impl receives the args spec, its form, the ret spec and its form, then three nils
		/// for no :fn spec, no :fn form and no generator. The args spec is and-spec-impl over two
		/// predicates. The first is cat-impl, given the tags [:state :pos], the registry specs as
		/// predicates and the same keywords as forms; conforming (s 2) yields {:state s :pos 2}.
		/// The second is PlayerCountPosCheck, which reads that map by key. The ret spec wraps
		/// nilable-impl over boolean?, and LastPlayCheckFunction.invoke returns only true or false.
		/// </summary>
		public static void eval()
		{
			((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(
				Symbol.intern("norsavel.big-two", "last-play?"),
				PersistentList.create(new object[] {
					Symbol.intern("clojure.spec.alpha", "fspec"),
					Keyword.intern(null, "args"),
					PersistentList.create(new object[] {
						Symbol.intern("clojure.spec.alpha", "and"),
						PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern(null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern(null, "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos") }),
						PersistentList.create(new object[] { Symbol.intern(null, "fn*"), RT.vector(Symbol.intern(null, "p1__34531#")), PersistentList.create(new object[] { Symbol.intern("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34531#"), Keyword.intern(null, "state"), Keyword.intern(null, "players") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34531#"), Keyword.intern(null, "pos") }) }) }) }),
					Keyword.intern(null, "ret"),
					PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "nilable"), Symbol.intern("clojure.core", "boolean?") }) }),
				(object)((IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(
					(object)((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(
						(object)PersistentList.create(new object[] {
							Symbol.intern("clojure.spec.alpha", "and"),
							PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern(null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern(null, "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos") }),
							PersistentList.create(new object[] { Symbol.intern(null, "fn*"), RT.vector(Symbol.intern(null, "p1__34531#")), PersistentList.create(new object[] { Symbol.intern("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34531#"), Keyword.intern(null, "state"), Keyword.intern(null, "players") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34531#"), Keyword.intern(null, "pos") }) }) }) }),
						(object)((IFn)RT.var("clojure.spec.alpha", "and-spec-impl").getRawRoot()).invoke(
							(object)RT.vector(
								PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern(null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern(null, "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos") }),
								PersistentList.create(new object[] { Symbol.intern("clojure.core", "fn"), RT.vector(Symbol.intern(null, "%")), PersistentList.create(new object[] { Symbol.intern("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "%"), Keyword.intern(null, "state"), Keyword.intern(null, "players") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "%"), Keyword.intern(null, "pos") }) }) })),
							(object)RT.vector(
								((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(Keyword.intern(null, "state"), Keyword.intern(null, "pos")), RT.vector(Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern("norsavel.big-two.specs.registry", "pos")), RT.vector(Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern("norsavel.big-two.specs.registry", "pos"))),
								new PlayerCountPosCheck()),
							null),
						null,
						null),
					PersistentList.create(new object[] {
						Symbol.intern("clojure.spec.alpha", "and"),
						PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern(null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern(null, "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos") }),
						PersistentList.create(new object[] { Symbol.intern(null, "fn*"), RT.vector(Symbol.intern(null, "p1__34531#")), PersistentList.create(new object[] { Symbol.intern("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34531#"), Keyword.intern(null, "state"), Keyword.intern(null, "players") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34531#"), Keyword.intern(null, "pos") }) }) }) }),
					(object)((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(
						(object)PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "nilable"), Symbol.intern("clojure.core", "boolean?") }),
						(object)((IFn)RT.var("clojure.spec.alpha", "nilable-impl").getRawRoot()).invoke((object)Symbol.intern("clojure.core", "boolean?"), (object)RT.var("clojure.core", "boolean?").getRawRoot(), null),
						null,
						null),
					PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "nilable"), Symbol.intern("clojure.core", "boolean?") }),
					null,
					null,
					null));
		}
	}
}
