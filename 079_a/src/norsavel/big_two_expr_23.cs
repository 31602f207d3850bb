/*
 * Orders candidate plays by strength and gives them back as card collections.
 * OrderByStrengthFunction turns each play into a combination with CombinationOfStateFunction,
 * sorts those with norsavel.big-two.combination/order-by-strength, and maps :cards over the sorted
 * list. big_two_expr_23 binds this function to the separate var
 * norsavel.big-two/order-by-strength, so the inner call does not come back to itself.
 */
using Clojure = clojure.lang;

public class OrderByStrengthFunction : Clojure.AFunction {
    
    internal static Clojure.Keyword RulesKeyword = Clojure.Keyword.intern(null, "rules");

    internal static Clojure.Keyword CardsKeyword = Clojure.Keyword.intern(null, "cards");

    internal static Clojure.Keyword TypesDefKeyword = Clojure.Keyword.intern(null, "types-def");

    internal static Clojure.Var OrderByStrengthVar = Clojure.RT.var("norsavel.big-two.combination", "order-by-strength");

    internal static Clojure.Var MapVar = Clojure.RT.var("clojure.core", "map");

    internal static Clojure.Var BtCombinationVar = Clojure.RT.var("norsavel.big-two.combination", "bt-combination");

    public override object invoke(object state, object possiblePlays) {
        // A fresh instance per call carries this call's state, so calls with different states
        // never share one, and the field is set before the lazy map can realise any element.
        CombinationOfStateFunction combination = new CombinationOfStateFunction();
        combination.state = state;
        // The inner map lazily builds combinations that feed order-by-strength, and the outer map
        // yields a lazy seq of their :cards. For example, plays [[a] [b c]] become two
        // combinations, are reordered, and come back as card collections.
        return ((Clojure.IFn)MapVar.getRawRoot()).invoke(CardsKeyword, ((Clojure.IFn)OrderByStrengthVar.getRawRoot()).invoke(((Clojure.IFn)MapVar.getRawRoot()).invoke(combination, possiblePlays)));
    }

    public override bool HasArity(int i) {
        switch (i) {
            case 2: {
                return true;
            }
        }
        return false;
    }
}

namespace norsavel {
    public static class big_two_expr_23 {
        
        public static void eval() {
            // Binding replaces any earlier root; callers that fetch the root at call time see the
            // new function, while those holding an old reference keep it.
            clojure.lang.Var def1 = clojure.lang.RT.var("norsavel.big-two", "order-by-strength");
            def1.bindRoot(new OrderByStrengthFunction());
            def1.setMeta(((Clojure.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                            clojure.lang.Keyword.intern(null, "arglists"), clojure.lang.PersistentList.create(new object[] {
                                    ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                                clojure.lang.Symbol.intern(null, "state"),
                                                clojure.lang.Symbol.intern(null, "possible-plays")})))}),
                            clojure.lang.Keyword.intern(null, "doc"), "Orders the given `possible-plays` (seq of cards) by set and then strength.",
                            clojure.lang.Keyword.intern(null, "source-span"), ((Clojure.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                                    clojure.lang.Keyword.intern(null, "start-line"), (object)231L,
                                    clojure.lang.Keyword.intern(null, "start-column"), (object)2L,
                                    clojure.lang.Keyword.intern(null, "end-line"), (object)237L,
                                    clojure.lang.Keyword.intern(null, "end-column"), (object)22L}))),
                            clojure.lang.Keyword.intern(null, "column"), (object)2L,
                            clojure.lang.Keyword.intern(null, "line"), (object)231L,
                            clojure.lang.Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc"}))));
        }
    }
}
