/*
 * Defines the private var assign-cards-step-by-str. eval binds its root to a new
 * AssignCardsStepByStrFn, then sets metadata that marks it private, lists one argument vector
 * [context poss assign-str], gives it a step 1 :doc string and records location entries. Callers
 * that read through getRawRoot get whatever instance the latest eval bound.
 */
using clojure.lang;

namespace norsavel.poker_utils
{
    public static class gen_expr_21
    {
        public static void eval()
        {
            Var var = clojure.lang.RT.var("norsavel.poker-utils.gen", "assign-cards-step-by-str");
            // Each eval binds a fresh instance; AssignCardsStepByStrFn has no instance fields, so
            // all instances behave the same.
            var.bindRoot((object)new AssignCardsStepByStrFn());
            // The arglists entry documents the only arity HasArity accepts: three arguments.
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
                        (object) Symbol.intern((string) null, "poss"),
                        (object) Symbol.intern((string) null, "assign-str")
                    })
                }),
                Keyword.intern((string) null, "doc"),
                (object) "做牌 step1：按照做牌字符串发牌。",
                Keyword.intern((string) null, "source-span"),
                (object) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[8]
                {
                    Keyword.intern((string) null, "start-line"),
                    (object) 208,
                    Keyword.intern((string) null, "start-column"),
                    (object) 2,
                    Keyword.intern((string) null, "end-line"),
                    (object) 218,
                    Keyword.intern((string) null, "end-column"),
                    (object) 19
                }),
                Keyword.intern((string) null, "column"),
                (object) 2,
                Keyword.intern((string) null, "line"),
                (object) 208,
                Keyword.intern((string) null, "file"),
                (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"
            }));
        }
    }
}
