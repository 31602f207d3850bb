/*
 * Sets up the possible-moves multimethod in nornerio.eqw.playing. It first writes documentation
 * metadata onto the var. If the var has no root, or its root is not a MultiFn, it binds a new
 * MultiFn. That MultiFn dispatches through a NextActFunction, uses the default keyword as its
 * default dispatch value and the global hierarchy, and gets the same documentation metadata
 * afterwards.
 */
using clojure.lang;
using System;
namespace nornerio.eqw
{
    public static class playing_expr_88 {
        public static void Bind() {
            Var v;
            v = RT.var("nornerio.eqw.playing", "possible-moves");
            v.setMeta((IPersistentMap) ((APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "doc"), "返回 `pos` 位置玩家可能出的所有牌型集合，所有可能必须满足游戏规则", Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc")));
            bool hasRoot = v.hasRoot();
            // The guard is what makes repeated runs harmless. If an existing MultiFn were
            // replaced, every method already added to possible-moves would be dropped.
            if (!(hasRoot ? v.deref() is MultiFn : hasRoot))
            {
                // This resolves to the same interned var as v, so the binding is visible to
                // anything already holding v.
                Var target = RT.var("nornerio.eqw.playing", "possible-moves");
                target.bindRoot(new MultiFn("possible-moves", (IFn) ((IObj) new NextActFunction()).withMeta((IPersistentMap) ((APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "line"), (Object) 1517, Keyword.intern((string) null, "column"), (Object) 4, Keyword.intern((string) null, "source-span"), (APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "start-line"), (Object) 1517, Keyword.intern((string) null, "start-column"), (Object) 4, Keyword.intern((string) null, "end-line"), (Object) 1517, Keyword.intern((string) null, "end-column"), (Object) 35)))), Keyword.intern((string) null, "default"), (IRef) RT.var("clojure.core", "global-hierarchy")));
                target.setMeta((IPersistentMap) ((APersistentMap) RT.mapUniqueKeys(Keyword.intern((string) null, "doc"), "返回 `pos` 位置玩家可能出的所有牌型集合，所有可能必须满足游戏规则", Keyword.intern((string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc")));
            }
        }
    }
}
