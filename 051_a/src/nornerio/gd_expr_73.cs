/*
 * Binds a NextActsAfterPlay instance as the root of nornerio.gd/next-acts-after-play and records
 * its metadata. That metadata holds a four-parameter arglist, a doc string and source location
 * details.
 */
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_73
    {
        public static void eval()
        {
            // RT.var returns the existing Var or interns a new one in the nornerio.gd namespace,
            // so this binding works in either case.
            Var _var = RT.var("nornerio.gd", "next-acts-after-play");
            // Binding the root makes the four-argument NextActsAfterPlay logic the function behind
            // this Var for every later caller that dereferences it.
            _var.bindRoot(new NextActsAfterPlay());
            // The arglist mirrors the invoke signature: a state destructured for rules as _state,
            // a move destructured for pos and cards as move, then the players and on-turn values
            // after the play; setMeta replaces any metadata the Var already had.
            _var.setMeta(RT.mapUniqueKeys(new object[]
            {
                Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList) (new object[]
                {
                    RT.vector(new object[]
                    {
                        RT.mapUniqueKeys(new object[]
                        {
                            Keyword.intern(null, "keys"), RT.vector(new object[]
                            {
                                Symbol.intern(null, "rules")
                            }), Keyword.intern(null, "as"), Symbol.intern(null, "_state")
                        }),
                        RT.mapUniqueKeys(new object[]
                        {
                            Keyword.intern(null, "keys"), RT.vector(new object[]
                            {
                                Symbol.intern(null, "pos"), Symbol.intern(null, "cards")
                            }), Keyword.intern(null, "as"), Symbol.intern(null, "move")
                        }), Symbol.intern(null, "players-after-play"),
                        Symbol.intern(null, "on-turn-after-play")
                    })
                })), Keyword.intern(null, "doc"), "出牌后的下一步动作", Keyword.intern(null, "source-span"),
                RT.mapUniqueKeys(new object[]
                {
                    Keyword.intern(null, "start-line"), 918, Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 934, Keyword.intern(null, "end-column"), 74
                }), Keyword.intern(null, "column"), 2, Keyword.intern(null, "line"), 918, Keyword.intern(null, "file"),
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"
            }));
        }
    }
}
