/*
 * Prepares the namespace's references by referring all of clojure.core and then requiring eleven
 * libraries: ten under :as aliases and nornerio.eqw.utils with :refer. Both calls run inside a
 * pushed thread-binding frame that is popped afterwards, and the value returned by require is the
 * function's result. Only the zero-argument form exists.
 */
using clojure.lang;

public class NamespaceLoader : AFunction
{
    static NamespaceLoader()
    {
        // Both vars are read through getRawRoot when invoked, so the current root definitions of
        // refer and require are used.
        ReferVar = RT.var("clojure.core", "refer");
        RequireVar = RT.var("clojure.core", "require");
    }

    public NamespaceLoader()
    {
    }

    static internal global::clojure.lang.Var ReferVar;

    static internal global::clojure.lang.Var RequireVar;

    public override object invoke()
    {
        // A pushed frame, even an empty one, must be matched by exactly one pop on the same
        // thread. The try/finally keeps them paired even when refer or require throws.
        global::clojure.lang.Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        // refer runs before require so the unqualified clojure.core names are already available
        // when the libraries are required. require loads each library that is not yet loaded.
        try
        {
            ((IFn)(ReferVar.getRawRoot())).invoke(clojure.lang.Symbol.intern(null, "clojure.core"));
            // Every library is aliased with :as except nornerio.eqw.utils, which refers
            // cards-type->combi, ->match-move and sub-map? directly; code in this namespace relies
            // on those unqualified names.
            return ((IFn)(RequireVar.getRawRoot())).invoke(RT.vector((object)clojure.lang.Symbol.intern(null, "norsavel.poker-utils.card"), (object)(Keyword.intern(null, "as")), (object)clojure.lang.Symbol.intern(null, "card")), RT.vector((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.bidding"), (object)(Keyword.intern(null, "as")), (object)clojure.lang.Symbol.intern(null, "bidding")), RT.vector((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.burying"), (object)(Keyword.intern(null, "as")), (object)clojure.lang.Symbol.intern(null, "burying")), RT.vector((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.core"), (object)(Keyword.intern(null, "as")), (object)clojure.lang.Symbol.intern(null, "core")), RT.vector((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.ending"), (object)(Keyword.intern(null, "as")), (object)clojure.lang.Symbol.intern(null, "ending")), RT.vector((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.playing"), (object)(Keyword.intern(null, "as")), (object)clojure.lang.Symbol.intern(null, "playing")), RT.vector((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.score"), (object)(Keyword.intern(null, "as")), (object)clojure.lang.Symbol.intern(null, "score")), RT.vector((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.starting"), (object)(Keyword.intern(null, "as")), (object)clojure.lang.Symbol.intern(null, "starting")), RT.vector((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.trump"), (object)(Keyword.intern(null, "as")), (object)clojure.lang.Symbol.intern(null, "trump")), RT.vector((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.rules"), (object)(Keyword.intern(null, "as")), (object)clojure.lang.Symbol.intern(null, "rules")), RT.vector((object)clojure.lang.Symbol.intern(null, "nornerio.eqw.utils"), (object)(Keyword.intern(null, "refer")), (object)RT.vector((object)clojure.lang.Symbol.intern(null, "cards-type->combi"), (object)clojure.lang.Symbol.intern(null, "->match-move"), (object)clojure.lang.Symbol.intern(null, "sub-map?"))));
        }
        finally
        {
            // Restores the thread's previous binding frame. Skipping it would leave the empty
            // frame on this thread's binding stack.
            global::clojure.lang.Var.popThreadBindings();
        }
    }

    public override bool HasArity(int c)
    {
        if (c != 0)
        {
            return false;
        }

        return true;
    }

}
