/*
 * Sets the root of the private var advance-normal-play in nornerio.eqw.playing to a new
 * NormalPlayAdvance. It then replaces the var's metadata with :private true, one arglist, the doc
 * string and the source position keys.
 */
using clojure.lang;
using System;
namespace nornerio.eqw
{
    /// <summary>
    /// Registers NormalPlayAdvance as the private advance-normal-play var, with arglists and a
    /// Chinese doc string kept as metadata.
    /// </summary>
    public static class playing_expr_78 {
        /// <summary>
        /// Each call rebinds the same interned var, so running Bind twice leaves a single, newer
        /// NormalPlayAdvance as its root.
        /// </summary>
        public static void Bind() {
            Var v;
            // DefaultAdvance looks this var up by the same name, so renaming it breaks normal
            // plays.
            v = RT.var("nornerio.eqw.playing", "advance-normal-play");
            // Calls made through the var after this line go to this instance, even though the
            // metadata is set only on the next line.
            v.bindRoot(new NormalPlayAdvance());
            // The single arglist has two map parameters. The first destructures players-num and
            // admin-pos and binds the whole map as state; the second destructures pos and cards
            // and binds the whole map as move.
            v.setMeta((IPersistentMap) ((APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "private"), Magic.Constants.True, Keyword.intern((string) null, "arglists"), PersistentList.create((System.Collections.IList) new object[]{(APersistentVector) RT.vector(new object[]{(APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "keys"), (APersistentVector) RT.vector(new object[]{Symbol.intern((string) null, "players-num"), Symbol.intern((string) null, "admin-pos")}), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "state")), (APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "keys"), (APersistentVector) RT.vector(new object[]{Symbol.intern((string) null, "pos"), Symbol.intern((string) null, "cards")}), Keyword.intern((string) null, "as"), Symbol.intern((string) null, "move"))})}), Keyword.intern((string) null, "doc"), "普通出牌：推进回合，扣手牌，处理报主和回合结束逻辑", Keyword.intern((string) null, "source-span"), (APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "start-line"), (Object) 1295, Keyword.intern((string) null, "start-column"), (Object) 2, Keyword.intern((string) null, "end-line"), (Object) 1312, Keyword.intern((string) null, "end-column"), (Object) 64), Keyword.intern((string) null, "column"), (Object) 2, Keyword.intern((string) null, "line"), (Object) 1295, Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc")));
            return;
        }
    }
}
