/*
 * Sets up the *num->rank* lookup used when strategy bounds are converted. eval binds the var's
 * root to a keyword-to-number map, attaches location and :dynamic metadata, and marks the var
 * dynamic so callers can rebind it per thread. ConnectRepeatAssigner reads it with deref and calls
 * the map as a function, so any thread binding in effect at that moment wins over this root.
 */
using clojure.lang;

namespace norsavel.poker_utils
{
    public static class gen_expr_17
    {
        public static void eval()
        {
            // RT.var finds or creates the var in the norsavel.poker-utils.gen namespace, so eval
            // does not depend on the var being defined earlier.
            Var var = clojure.lang.RT.var("norsavel.poker-utils.gen", "*num->rank*");
            // Fifteen keyword keys; lookups follow the map exactly, e.g. :a gives 14, :t gives 10
            // and :2 gives 16, and a key not listed gives nil.
            var.bindRoot((object)(APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[30]
            {
                Keyword.intern((string) null, "q"),
                (object) 12L,
                Keyword.intern((string) null, "r"),
                (object) 20L,
                Keyword.intern((string) null, "4"),
                (object) 4L,
                Keyword.intern((string) null, "7"),
                (object) 7L,
                Keyword.intern((string) null, "k"),
                (object) 13L,
                Keyword.intern((string) null, "8"),
                (object) 8L,
                Keyword.intern((string) null, "9"),
                (object) 9L,
                Keyword.intern((string) null, "j"),
                (object) 11L,
                Keyword.intern((string) null, "b"),
                (object) 18L,
                Keyword.intern((string) null, "2"),
                (object) 16L,
                Keyword.intern((string) null, "5"),
                (object) 5L,
                Keyword.intern((string) null, "t"),
                (object) 10L,
                Keyword.intern((string) null, "3"),
                (object) 3L,
                Keyword.intern((string) null, "6"),
                (object) 6L,
                Keyword.intern((string) null, "a"),
                (object) 14L
            }));
            var.setMeta((IPersistentMap)(APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[10]
            {
                Keyword.intern((string) null, "dynamic"),
                Magic.Constants.True,
                Keyword.intern((string) null, "source-span"),
                (object) (APersistentMap) clojure.lang.RT.mapUniqueKeys(new object[8]
                {
                    Keyword.intern((string) null, "start-line"),
                    (object) 154,
                    Keyword.intern((string) null, "start-column"),
                    (object) 2,
                    Keyword.intern((string) null, "end-line"),
                    (object) 158,
                    Keyword.intern((string) null, "end-column"),
                    (object) 23
                }),
                Keyword.intern((string) null, "column"),
                (object) 2,
                Keyword.intern((string) null, "line"),
                (object) 154,
                Keyword.intern((string) null, "file"),
                (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/poker-utils-master/src/norsavel/poker_utils/gen.cljc"
            }));
            // The :dynamic metadata entry alone does not allow thread-local binding; setDynamic is
            // the call that does.
            var.setDynamic();
        }
    }
}
