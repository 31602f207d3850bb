using clojure.lang;

/// <summary>
/// Adds one option found under a child to the node's options, with the node's own cards joined to
/// the option's cards.
/// </summary>
public class CollectPossibleFn : AFunction {
    internal static Keyword CardsKey = Keyword.intern(null, "cards");
    internal static Var IntoVar = RT.var("clojure.core", "into");
    internal static Var AssocVar = RT.var("clojure.core", "assoc");
    internal static Var ConjVar = RT.var("clojure.core", "conj!");
    internal object possibles;
    internal object BaseCards;
    public override object invoke(object option) {
        object cards = ((IFn)IntoVar.getRawRoot()).invoke(BaseCards, RT.get(option, CardsKey));
        return ((IFn)ConjVar.getRawRoot()).invoke(possibles, ((IFn)AssocVar.getRawRoot()).invoke(option, CardsKey, cards));
    }
    public override bool HasArity(int c) {
        return c == 1;
    }
}
