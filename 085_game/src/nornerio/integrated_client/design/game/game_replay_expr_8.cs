/*
 * Binds game-replay/update-first-person-pos to a new UpdateFirstPersonPos instance. It then gives
 * the var metadata with an :arglists entry describing one arity taking running-replay, plus the
 * source span, line, column and file of its definition.
 */
using System.Collections;
using clojure.lang;

namespace nornerio.integrated_client.design.game
{
  public static class game_replay_expr_8
  {

    public static void eval()
    {
        Var updateFirstPersonPos = RT.var("nornerio.integrated-client.design.game.game-replay", "update-first-person-pos");
        // bindRoot changes the root for all threads. Code that already copied the previous root
        // with getRawRoot keeps calling the old function.
        updateFirstPersonPos.bindRoot(new UpdateFirstPersonPos());

        // :arglists is a list of vectors of symbols, the same shape defn produces. Anything
        // reading it sees a single one-argument form [running-replay].
        updateFirstPersonPos.setMeta(
            RT.mapUniqueKeys(
                Keyword.intern((string)null, "arglists"),
                (object)PersistentList.create((IList)new object[1]
                {
                    (object)RT.vector(new object[1]
                    {
                        (object)Symbol.intern((string)null, "running-replay")
                    })
                }),
                Keyword.intern((string)null, "source-span"),
                (object)RT.mapUniqueKeys(
                    Keyword.intern((string)null, "start-line"),
                    (object)133,
                    Keyword.intern((string)null, "start-column"),
                    (object)2,
                    Keyword.intern((string)null, "end-line"),
                    (object)137,
                    Keyword.intern((string)null, "end-column"),
                    (object)42),
                Keyword.intern((string)null, "column"),
                (object)2,
                Keyword.intern((string)null, "line"),
                (object)133,
                Keyword.intern((string)null, "file"),
                (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_replay.clj"));
    }
  }
}
