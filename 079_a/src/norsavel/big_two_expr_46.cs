/*
 * Registers a function spec for norsavel.big-two/hand-of by calling clojure.spec.alpha's def-impl
 * with two things: the quoted fspec form, which is kept for describing the spec, and a spec object
 * built from the spec library's implementation functions. The arguments must be a state that
 * conforms to :norsavel.big-two.specs.registry/state, followed by a position that conforms to the
 * registry's pos spec. The return value must be nil or conform to the registry's cards spec.
 * Nothing is computed here; the work is building nested Clojure lists, vectors and keywords that
 * mirror the fspec source.
 */
namespace norsavel {
    using System;
    using System.Collections;
    using System.Dynamic;
    using clojure.lang;
    
    
    /// <summary>
    /// Registers the call contract for norsavel.big-two/hand-of with clojure.spec.
    /// </summary>
    public static class big_two_expr_46 {
        
        /// <summary>
        /// Each spec function is fetched from the root of its clojure.spec.alpha var at the moment
        /// of the call, so that namespace must be loaded before this runs. The spec object is built
        /// as fspec-impl(argument spec, argument form, return spec, return form, then three nils),
        /// so no :fn relation between the arguments and the result is checked. The argument spec
        /// wraps cat-impl, which takes parallel vectors of tags [:state :pos], predicates and
        /// forms; here the predicates and forms are the same registry keywords. The return spec
        /// wraps nilable-impl, which is likewise given the cards keyword as both predicate and
        /// form. The registry specs are only named here, not defined.
        /// </summary>
        public static void DefineHandOfSpec() {
            ((clojure.lang.IFn)(Object)clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(clojure.lang.Symbol.intern("norsavel.big-two", "hand-of"), clojure.lang.PersistentList.create(((System.Collections.IList)(new object[] {
                        clojure.lang.Symbol.intern("clojure.spec.alpha", "fspec"), 
                        clojure.lang.Keyword.intern(null, "args"), 
                        clojure.lang.PersistentList.create(((System.Collections.IList)(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"), 
                                clojure.lang.Keyword.intern(null, "state"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"), 
                                clojure.lang.Keyword.intern(null, "pos"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pos")}))), 
                        clojure.lang.Keyword.intern(null, "ret"), 
                        clojure.lang.PersistentList.create(((System.Collections.IList)(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "nilable"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "cards")})))}))), ((clojure.lang.IFn)(Object)clojure.lang.RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot()).invoke(((clojure.lang.IFn)(Object)clojure.lang.RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(clojure.lang.PersistentList.create(((System.Collections.IList)(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"), 
                                clojure.lang.Keyword.intern(null, "state"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"), 
                                clojure.lang.Keyword.intern(null, "pos"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pos")}))), ((clojure.lang.IFn)(Object)clojure.lang.RT.var("clojure.spec.alpha", "cat-impl").getRawRoot()).invoke(((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                clojure.lang.Keyword.intern(null, "state"), 
                                clojure.lang.Keyword.intern(null, "pos")}))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pos")}))), ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pos")})))), null, null), clojure.lang.PersistentList.create(((System.Collections.IList)(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"), 
                                clojure.lang.Keyword.intern(null, "state"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"), 
                                clojure.lang.Keyword.intern(null, "pos"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "pos")}))), ((clojure.lang.IFn)(Object)clojure.lang.RT.var("clojure.spec.alpha", "spec-impl").getRawRoot()).invoke(clojure.lang.PersistentList.create(((System.Collections.IList)(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "nilable"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "cards")}))), ((clojure.lang.IFn)(Object)clojure.lang.RT.var("clojure.spec.alpha", "nilable-impl").getRawRoot()).invoke(clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "cards"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "cards"), null), null, null), clojure.lang.PersistentList.create(((System.Collections.IList)(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "nilable"), 
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "cards")}))), null, null, null));
        }
    }
}
