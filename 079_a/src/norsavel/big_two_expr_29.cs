/*
 * Registers a function spec for norsavel.big-two/hide-others-hand-cards through clojure.spec
 * def-impl, pairing a quoted form with a built spec object. Arguments follow the same pattern as
 * last-play?: a cat of :state and :pos conformed against the registry specs, then a position check
 * done by HideOthersPosCheck. Unlike last-play?, the return value must conform to the registry
 * state spec. The function therefore yields a whole state rather than a flag.
 */
using clojure.lang;

namespace norsavel
{
	/// <summary>
	/// Holds only eval. Calling eval again replaces the registry entry with a freshly built, equal
	/// spec.
	/// </summary>
	public static class big_two_expr_29
	{
		/// <summary>
		/// fspec-impl takes the args spec, its form, the ret spec and its form, then nils for the
		/// :fn spec, the :fn form and the generator. and-spec-impl receives the two forms, the two
		/// predicate objects and a nil generator. Conforming the argument list (s 2) gives {:state
		/// s :pos 2}, which HideOthersPosCheck reads by key. The ret spec is spec-impl over the
		/// registry state keyword itself, and spec-impl resolves such a keyword immediately. The
		/// registry state spec must therefore already be registered when eval runs, or the call
		/// throws.
		/// </summary>
		public static void eval()
		{
			((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(
				Symbol.intern("norsavel.big-two", "hide-others-hand-cards"),
				PersistentList.create(new object[] {
					Symbol.intern("clojure.spec.alpha", "fspec"),
					Keyword.intern(null, "args"),
					PersistentList.create(new object[] {
						Symbol.intern("clojure.spec.alpha", "and"),
						PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern(null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern(null, "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos") }),
						PersistentList.create(new object[] { Symbol.intern(null, "fn*"), RT.vector(Symbol.intern(null, "p1__34548#")), PersistentList.create(new object[] { Symbol.intern("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34548#"), Keyword.intern(null, "state"), Keyword.intern(null, "players") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34548#"), Keyword.intern(null, "pos") }) }) }) }),
					Keyword.intern(null, "ret"),
					Keyword.intern("norsavel.big-two.specs.registry", "state") }),
				(object)((IFn)RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(
					(object)((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(
						(object)PersistentList.create(new object[] {
							Symbol.intern("clojure.spec.alpha", "and"),
							PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern(null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern(null, "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos") }),
							PersistentList.create(new object[] { Symbol.intern(null, "fn*"), RT.vector(Symbol.intern(null, "p1__34548#")), PersistentList.create(new object[] { Symbol.intern("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34548#"), Keyword.intern(null, "state"), Keyword.intern(null, "players") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34548#"), Keyword.intern(null, "pos") }) }) }) }),
						(object)((IFn)RT.var("clojure.spec.alpha", "and-spec-impl").getRawRoot()).invoke(
							(object)RT.vector(
								PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern(null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern(null, "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos") }),
								PersistentList.create(new object[] { Symbol.intern("clojure.core", "fn"), RT.vector(Symbol.intern(null, "%")), PersistentList.create(new object[] { Symbol.intern("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "%"), Keyword.intern(null, "state"), Keyword.intern(null, "players") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "%"), Keyword.intern(null, "pos") }) }) })),
							(object)RT.vector(
								((IFn)RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(RT.vector(Keyword.intern(null, "state"), Keyword.intern(null, "pos")), RT.vector(Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern("norsavel.big-two.specs.registry", "pos")), RT.vector(Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern("norsavel.big-two.specs.registry", "pos"))),
								new HideOthersPosCheck()),
							null),
						null,
						null),
					PersistentList.create(new object[] {
						Symbol.intern("clojure.spec.alpha", "and"),
						PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "cat"), Keyword.intern(null, "state"), Keyword.intern("norsavel.big-two.specs.registry", "state"), Keyword.intern(null, "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos") }),
						PersistentList.create(new object[] { Symbol.intern(null, "fn*"), RT.vector(Symbol.intern(null, "p1__34548#")), PersistentList.create(new object[] { Symbol.intern("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34548#"), Keyword.intern(null, "state"), Keyword.intern(null, "players") }), PersistentList.create(new object[] { Symbol.intern("clojure.core", "->"), Symbol.intern(null, "p1__34548#"), Keyword.intern(null, "pos") }) }) }) }),
					(object)((IFn)RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke((object)Keyword.intern("norsavel.big-two.specs.registry", "state"), (object)Keyword.intern("norsavel.big-two.specs.registry", "state"), null, null),
					Keyword.intern("norsavel.big-two.specs.registry", "state"),
					null,
					null,
					null));
		}
	}
}
