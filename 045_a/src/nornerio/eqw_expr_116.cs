/*
 * Defines nornerio.eqw/winner by binding the var's root to a new WinnerList and attaching metadata
 * for a one-argument state arglist. Nothing is computed here; eval only has to run before anything
 * reads the var.
 */
using clojure.lang;

using System.Collections;
using System.Collections.Generic;

namespace nornerio
{
    public static class eqw_expr_116
    {
        public static void eval()
        {
            // RT.var interns the var if it does not exist yet. This means eval works even when it
            // is the first code to touch nornerio.eqw, and running it again rebinds the root to a
            // fresh WinnerList.
            Var var = RT.var("nornerio.eqw", "winner");
            // Binds nornerio.eqw/winner, whose doc string describes it as the list of the game's
            // winners.
            var.bindRoot(new WinnerList());

            // This metadata is for tooling only: the one-argument arglist, the doc text and the
            // source location.
            var.setMeta((IPersistentMap)((APersistentMap)(object)RT.mapUniqueKeys(new object[]
            {
           Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)(object)new object[]
           {
           (APersistentVector)(object)RT.vector(new object[]
           {
               Symbol.intern(null, "state")
           })
           }),
           Keyword.intern(null, "doc"), "获取游戏获胜者列表", Keyword.intern(null, "source-span"),
           (APersistentMap)(object)RT.mapUniqueKeys(new object[]
           {
           Keyword.intern(null, "start-line"),
           (object)1484,
           Keyword.intern(null, "start-column"),
           (object)2,
           Keyword.intern(null, "end-line"),
           (object)1487,
           Keyword.intern(null, "end-column"),
           (object)64
           }),
           Keyword.intern(null, "column"),
           (object)2,
           Keyword.intern(null, "line"),
           (object)1484,
           Keyword.intern(null, "file"),
           "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw.cljc"
            })));
        }
    }
}
