/*
 * Registers a clojure.spec function spec for the symbol norsavel.big-two/combi-type and defines
 * the two-argument function that var is later bound to. The spec's arguments are a catenation of
 * :state, checked against the registry's state spec, and :cards, checked against :combi/cards with
 * a generator that always supplies norsavel.big-two.specs.generators/cards-cg. Its return is a
 * :combi/type or nil. CombiNameFunction derives a combination from the cards using the state's
 * :rules :types-def and returns combi-name of it. The spec is keyed by symbol, so registering it
 * does not depend on the var being bound yet.
 */
using Clojure = clojure.lang;

namespace norsavel {
    /// <summary>
    /// Holds only eval, which needs clojure.spec.alpha loaded first, since each spec helper is
    /// fetched from its var's root at call time.
    /// </summary>
    public static class big_two_expr_21 {
        
        /// <summary>
        /// def-impl receives three values: the symbol to register under, the quoted fspec form, and
        /// the spec object itself. That object comes from fspec-impl, whose seven arguments here
        /// are the argument spec, its form, the return spec, its form, and then nil for the :fn
        /// spec, its form and a custom generator. The argument spec wraps cat-impl with the keys
        /// [:state :cards], the matching predicates and their forms. The return spec wraps
        /// nilable-impl over :combi/type, so nil passes as a valid result.
        /// </summary>
        public static void eval() {
            ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot())).invoke(
                clojure.lang.Symbol.intern("norsavel.big-two", "combi-type"),
                clojure.lang.PersistentList.create(new object[] {
                        clojure.lang.Symbol.intern("clojure.spec.alpha", "fspec"),
                        clojure.lang.Keyword.intern(null, "args"),
                        clojure.lang.PersistentList.create(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"),
                                clojure.lang.Keyword.intern(null, "state"),
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"),
                                clojure.lang.Keyword.intern(null, "cards"),
                                clojure.lang.PersistentList.create(new object[] {
                                        clojure.lang.Symbol.intern("clojure.spec.alpha", "with-gen"),
                                        clojure.lang.Keyword.intern("combi", "cards"),
                                        clojure.lang.PersistentList.create(new object[] {
                                                clojure.lang.Symbol.intern("clojure.core", "constantly"),
                                                clojure.lang.Symbol.intern("norsavel.big-two.specs.generators", "cards-cg")})})}),
                        clojure.lang.Keyword.intern(null, "ret"),
                        clojure.lang.PersistentList.create(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "nilable"),
                                clojure.lang.Keyword.intern("combi", "type")})}),
                ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot())).invoke(
                    ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "spec-impl").getRawRoot())).invoke(
                        clojure.lang.PersistentList.create(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"),
                                clojure.lang.Keyword.intern(null, "state"),
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"),
                                clojure.lang.Keyword.intern(null, "cards"),
                                clojure.lang.PersistentList.create(new object[] {
                                        clojure.lang.Symbol.intern("clojure.spec.alpha", "with-gen"),
                                        clojure.lang.Keyword.intern("combi", "cards"),
                                        clojure.lang.PersistentList.create(new object[] {
                                                clojure.lang.Symbol.intern("clojure.core", "constantly"),
                                                clojure.lang.Symbol.intern("norsavel.big-two.specs.generators", "cards-cg")})})}),
                        ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "cat-impl").getRawRoot())).invoke(
                            ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                        clojure.lang.Keyword.intern(null, "state"),
                                        clojure.lang.Keyword.intern(null, "cards")}))),
                            ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                        clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"),
                                        ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "with-gen").getRawRoot())).invoke(
                                            clojure.lang.Keyword.intern("combi", "cards"),
                                            ((Clojure.IFn)(clojure.lang.RT.var("clojure.core", "constantly").getRawRoot())).invoke(
                                                clojure.lang.RT.var("norsavel.big-two.specs.generators", "cards-cg").getRawRoot()))}))),
                            ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                        clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"),
                                        clojure.lang.PersistentList.create(new object[] {
                                                clojure.lang.Symbol.intern("clojure.spec.alpha", "with-gen"),
                                                clojure.lang.Keyword.intern("combi", "cards"),
                                                clojure.lang.PersistentList.create(new object[] {
                                                        clojure.lang.Symbol.intern("clojure.core", "constantly"),
                                                        clojure.lang.Symbol.intern("norsavel.big-two.specs.generators", "cards-cg")})})})))),
                        null,
                        null),
                    clojure.lang.PersistentList.create(new object[] {
                            clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"),
                            clojure.lang.Keyword.intern(null, "state"),
                            clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"),
                            clojure.lang.Keyword.intern(null, "cards"),
                            clojure.lang.PersistentList.create(new object[] {
                                    clojure.lang.Symbol.intern("clojure.spec.alpha", "with-gen"),
                                    clojure.lang.Keyword.intern("combi", "cards"),
                                    clojure.lang.PersistentList.create(new object[] {
                                            clojure.lang.Symbol.intern("clojure.core", "constantly"),
                                            clojure.lang.Symbol.intern("norsavel.big-two.specs.generators", "cards-cg")})})}),
                    ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "spec-impl").getRawRoot())).invoke(
                        clojure.lang.PersistentList.create(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "nilable"),
                                clojure.lang.Keyword.intern("combi", "type")}),
                        ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "nilable-impl").getRawRoot())).invoke(
                            clojure.lang.Keyword.intern("combi", "type"),
                            clojure.lang.Keyword.intern("combi", "type"),
                            null),
                        null,
                        null),
                    clojure.lang.PersistentList.create(new object[] {
                            clojure.lang.Symbol.intern("clojure.spec.alpha", "nilable"),
                            clojure.lang.Keyword.intern("combi", "type")}),
                    null,
                    null,
                    null));
        }
    }
}

/// <summary>
/// Computes the combination type of a set of cards under the rules held in a game state;
/// big_two_expr_22 binds this function to norsavel.big-two/combi-type.
/// </summary>
public class CombiNameFunction : Clojure.AFunction {
    
    internal static Clojure.Keyword RulesKeyword = Clojure.Keyword.intern(null, "rules");

    internal static Clojure.Keyword TypesDefKeyword = Clojure.Keyword.intern(null, "types-def");

    /// <summary>
    /// This var is resolved once when the class initialises, but its root is read on each call, so
    /// rebinding bt-combination takes effect without recreating this function.
    /// </summary>
    internal static Clojure.Var BtCombinationVar = Clojure.RT.var("norsavel.big-two.combination", "bt-combination");

    internal static Clojure.Var CombiNameVar = Clojure.RT.var("norsavel.big-two.combination", "combi-name");

    public override object invoke(object state, object cards) {
        // Reads (:types-def (:rules state)) and passes it with the cards to bt-combination, then
        // hands that result to combi-name. Keyword lookup on a state without :rules yields nil
        // rather than throwing, so bt-combination receives a nil types-def in that case, and how
        // that is handled rests with bt-combination.
        return ((Clojure.IFn)CombiNameVar.getRawRoot()).invoke(((Clojure.IFn)BtCombinationVar.getRawRoot()).invoke(TypesDefKeyword.invoke(RulesKeyword.invoke(state)), cards));
    }

    /// <summary>
    /// Only the two-argument form is supported, matching the [state cards] arglist and the spec's
    /// :args.
    /// </summary>
    public override bool HasArity(int i) {
        switch (i) {
            case 2: {
                return true;
            }
        }
        return false;
    }
}
