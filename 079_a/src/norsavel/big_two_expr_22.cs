/*
 * Binds norsavel.big-two/combi-type to a CombiNameFunction with metadata giving the [state cards]
 * arglist, a doc string and source position. It also defines CombinationOfStateFunction, a
 * one-argument function that builds a combination from cards under rules taken from a state stored
 * in its field.
 */
using Clojure = clojure.lang;

namespace norsavel {
    public static class big_two_expr_22 {
        
        public static void eval() {
            clojure.lang.Var def1 = clojure.lang.RT.var("norsavel.big-two", "combi-type");
            // The root holds a single instance shared by every caller; that instance keeps no
            // per-call state.
            def1.bindRoot(new CombiNameFunction());
            def1.setMeta(((Clojure.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                            clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[] {
                                    ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                                clojure.lang.Symbol.intern(null, "state"),
                                                clojure.lang.Symbol.intern(null, "cards")})))}),
                            clojure.lang.Keyword.intern(null, "doc"), "Returns the combination type of cards.",
                            clojure.lang.Keyword.intern(null, "source-span"), ((Clojure.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                                    clojure.lang.Keyword.intern(null, "start-line"), (object)222L,
                                    clojure.lang.Keyword.intern(null, "start-column"), (object)2L,
                                    clojure.lang.Keyword.intern(null, "end-line"), (object)229L,
                                    clojure.lang.Keyword.intern(null, "end-column"), (object)27L}))),
                            clojure.lang.Keyword.intern(null, "column"), (object)2L,
                            clojure.lang.Keyword.intern(null, "line"), (object)222L,
                            clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc"}))));
        }
    }
}

public class CombinationOfStateFunction : Clojure.AFunction {
    
    internal static Clojure.Keyword RulesKeyword = Clojure.Keyword.intern(null, "rules");

    internal static Clojure.Keyword TypesDefKeyword = Clojure.Keyword.intern(null, "types-def");

    internal static Clojure.Var BtCombinationVar = Clojure.RT.var("norsavel.big-two.combination", "bt-combination");

    /// <summary>
    /// Must be assigned before invoke runs; while it is null, (:rules state) is nil and
    /// bt-combination gets a nil types-def. Each instance serves one state.
    /// </summary>
    internal object state;

    public override object invoke(object i) {
        // The argument is a card collection, such as one entry of a possible-plays list, and the
        // result is whatever bt-combination returns for it.
        return ((Clojure.IFn)BtCombinationVar.getRawRoot()).invoke(TypesDefKeyword.invoke(RulesKeyword.invoke(state)), i);
    }

    /// <summary>
    /// Only arity 1 is accepted, which is the shape map uses when applied to a single collection.
    /// </summary>
    public override bool HasArity(int i) {
        switch (i) {
            case 1: {
                return true;
            }
        }
        return false;
    }
}
