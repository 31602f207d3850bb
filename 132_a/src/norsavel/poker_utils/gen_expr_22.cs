/*
 * Defines the private var assign-cards-step-by-strategy. eval binds its root to a new
 * AssignStepByStrategyFn and sets metadata that marks it private, declares the argument vector
 * [context player-poss assign-strategy], and attaches a step 2 :doc string and location entries.
 * The doc strings number this pass and the string pass 2 and 1, and this pass skips positions
 * already in the assigned map.
 */
using clojure.lang;

namespace norsavel.poker_utils
{
    public static class gen_expr_22
    {
        public static void eval()
        {
            Var var = clojure.lang.RT.var("norsavel.poker-utils.gen", "assign-cards-step-by-strategy");
            // AssignStepByStrategyFn has no instance fields, so a fresh instance per eval behaves
            // like any other.
            var.bindRoot((object)new AssignStepByStrategyFn());
            // arglists matches the single three-argument arity that HasArity accepts.
            var.setMeta((IPersistentMap)(APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[14]
            {
                Keyword.intern((string) null, "private"),
                Magic.Constants.True,
                Keyword.intern((string) null, "arglists"),
                clojure.lang.PersistentList.create((System.Collections.IList) new object[1]
                {
                    (object) (APersistentVector) clojure.lang.RT.vector(new object[3]
                    {
                        (object) Symbol.intern((string) null, "context"),
                        (object) Symbol.intern((string) null, "player-poss"),
                        (object) Symbol.intern((string) null, "assign-strategy")
                    })
                }),
                Keyword.intern((string) null, "doc"),
                (object) "做牌 step2：按照做牌策略发牌。",
                Keyword.intern((string) null, "source-span"),
                (object) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[8]
                {
                    Keyword.intern((string) null, "start-line"),
                    (object) 220,
                    Keyword.intern((string) null, "start-column"),
                    (object) 2,
                    Keyword.intern((string) null, "end-line"),
                    (object) 233,
                    Keyword.intern((string) null, "end-column"),
                    (object) 22
                }),
                Keyword.intern((string) null, "column"),
                (object) 2,
                Keyword.intern((string) null, "line"),
                (object) 220,
                Keyword.intern((string) null, "file"),
                (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"
            }));
        }
    }
}
