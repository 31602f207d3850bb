/*
 * Tests whether an argument's :cards collection has exactly five items; invoke boxes the bool from
 * invokeTyped into the runtime's true or false constant.
 */
using Clojure = clojure.lang;

public class FiveCardsPredicate : Clojure.AFunction, Magic.Function<bool, object> {
    
    internal static Clojure.Keyword CardsKeyword = Clojure.Keyword.intern(null, "cards");

    internal static Clojure.Var EqualsVar = Clojure.RT.var("clojure.core", "=");

    internal static Clojure.Var CountVar = Clojure.RT.var("clojure.core", "count");

    public bool invokeTyped(object i) {
        // A missing :cards gives nil, whose count is 0, so the answer is false.
        return 5L == Clojure.RT.count(CardsKeyword.invoke(i));
    }

    public override object invoke(object i) {
        return invokeTyped(i) ? (object)(Magic.Constants.True) : (object)(Magic.Constants.False);
    }

    public override bool HasArity(int i) {
        switch (i) {
            case 1: {
                return true;
            }
        }
        return false;
    }
}
