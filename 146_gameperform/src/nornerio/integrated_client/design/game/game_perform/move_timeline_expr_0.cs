/*
 * Defines the move-timeline var as a multimethod, in the way defmulti does. The doc and file
 * metadata are always set first. If the var already has a root holding a MultiFn, nothing is
 * rebound, so methods added earlier survive a reload. Otherwise a new MultiFn is bound. Its
 * dispatch function is MoveActDispatch with source-position metadata, its default dispatch value
 * is `:default`, and it uses the global hierarchy.
 */
using System;
using clojure.lang;

namespace nornerio.integrated_client.design.game.game_perform
{
    public static class move_timeline_expr_0
    {
        public static void Run()
        {
            Var timelineVar = RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline");
            ((Var)timelineVar).setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "[context event card-state-hyperlink]\n          use (-> event :move :act) to dispatch", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/move_timeline.clj"));
            Var existingVar = (Var)timelineVar;
            bool hasRoot = (bool)((Var)existingVar).hasRoot();
            Object result;
            // With no root this evaluates to hasRoot, which is false, so an unbound var gets a new
            // multimethod. A root that is not a MultiFn is replaced too.
            if (hasRoot ? ((IDeref)existingVar).deref() is MultiFn : hasRoot)
            { result = null; }
            else
            {
                Var rootVar = RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline");
                ((Var)rootVar).bindRoot(new MultiFn("move-timeline", (IFn)((IObj)new MoveActDispatch()).withMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "line"), 7, Keyword.intern(null, "column"), 4, Keyword.intern(null, "source-span"), (APersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 7, Keyword.intern(null, "start-column"), 4, Keyword.intern(null, "end-line"), 7, Keyword.intern(null, "end-column"), 41))), Keyword.intern(null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
                ((Var)rootVar).setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "[context event card-state-hyperlink]\n          use (-> event :move :act) to dispatch", Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_perform/move_timeline.clj"));
            }
        }
    }
}
