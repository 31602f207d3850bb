/// <summary>
/// Loads this namespace's dependencies inside an empty thread-binding frame, which the finally
/// block pops even when loading throws. The steps run in order: it first refers clojure.core, then
/// makes a single require call. That call aliases clojure.core.protocols as proto, clojure.walk as
/// walk, norsavel.big-two.combination as combi, norsavel.big-two.ruleset as rule and
/// norsavel.poker-utils.card as card, and refers only datafy from norsavel.big-two.utils. The
/// result of require is returned, and only arity 0 is reported.
/// </summary>
public class NamespaceLoader : clojure.lang.AFunction
{

    internal static clojure.lang.Var ReferVar;
    internal static clojure.lang.Var RequireVar;


    static NamespaceLoader()
    {
        NamespaceLoader.ReferVar = clojure.lang.RT.var("clojure.core", "refer");
        NamespaceLoader.RequireVar = clojure.lang.RT.var("clojure.core", "require");
    }

    public NamespaceLoader()
      : base()
    {
    }

    public override object invoke()
    {
        clojure.lang.Var.pushThreadBindings((clojure.lang.Associative) clojure.lang.PersistentArrayMap.EMPTY);
        try
        {
            ((clojure.lang.IFn) NamespaceLoader.ReferVar.getRawRoot()).invoke((object) clojure.lang.Symbol.intern((string) null, "clojure.core"));
            return ((clojure.lang.IFn) NamespaceLoader.RequireVar.getRawRoot()).invoke((object) (clojure.lang.APersistentVector) clojure.lang.RT.vector(new object[3]{ (object) clojure.lang.Symbol.intern((string) null, "clojure.core.protocols"), (object) clojure.lang.Keyword.intern((string) null, "as"), (object) clojure.lang.Symbol.intern((string) null, "proto") }), (object) (clojure.lang.APersistentVector) clojure.lang.RT.vector(new object[3]{ (object) clojure.lang.Symbol.intern((string) null, "clojure.walk"), (object) clojure.lang.Keyword.intern((string) null, "as"), (object) clojure.lang.Symbol.intern((string) null, "walk") }), (object) (clojure.lang.APersistentVector) clojure.lang.RT.vector(new object[3]{ (object) clojure.lang.Symbol.intern((string) null, "norsavel.big-two.combination"), (object) clojure.lang.Keyword.intern((string) null, "as"), (object) clojure.lang.Symbol.intern((string) null, "combi") }), (object) (clojure.lang.APersistentVector) clojure.lang.RT.vector(new object[3]{ (object) clojure.lang.Symbol.intern((string) null, "norsavel.big-two.ruleset"), (object) clojure.lang.Keyword.intern((string) null, "as"), (object) clojure.lang.Symbol.intern((string) null, "rule") }), (object) (clojure.lang.APersistentVector) clojure.lang.RT.vector(new object[3]{ (object) clojure.lang.Symbol.intern((string) null, "norsavel.big-two.utils"), (object) clojure.lang.Keyword.intern((string) null, "refer"), (object) (clojure.lang.APersistentVector) clojure.lang.RT.vector(new object[1]{ (object) clojure.lang.Symbol.intern((string) null, "datafy") }) }), (object) (clojure.lang.APersistentVector) clojure.lang.RT.vector(new object[3]{ (object) clojure.lang.Symbol.intern((string) null, "norsavel.poker-utils.card"), (object) clojure.lang.Keyword.intern((string) null, "as"), (object) clojure.lang.Symbol.intern((string) null, "card") }));
        }
        finally
        {
            clojure.lang.Var.popThreadBindings();
        }
    }

    public override bool HasArity(int i)
    {
        if (i != 0)
            return false;
        return true;
    }

}
