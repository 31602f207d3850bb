/*
 * Installs the private predicate last-hand? in nornerio.eqw.playing when playing_expr_55.Register
 * runs. playing_expr_56.Register is an empty step.
 */
using System.Collections;
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
    /// <summary>
    /// Binds nornerio.eqw.playing/last-hand? to a LastHandPredicate and attaches its metadata.
    /// </summary>
    public static class playing_expr_55
    {
        public static void Register()
        {
            // RT.var finds the var or creates it, so this works whether or not last-hand? already
            // exists.
            Var functionVar = RT.var("nornerio.eqw.playing", "last-hand?");

            // bindRoot replaces any previous root, so callers that read the root at call time
            // switch to the new predicate object.
            functionVar.bindRoot((object) new LastHandPredicate());
            // setMeta replaces the whole metadata map. The arglists record that the single state
            // argument is destructured for current-round, player-cards, players-num and next-pos.
            // This documents the call shape but is never checked.
            functionVar.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "private"), (object) Constants.True, (object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create((IList) new object[1]
            {
                (object) (APersistentVector) RT.vector(new object[1]
                {
                    (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "keys"), (object) (APersistentVector) RT.vector(new object[4]
                    {
                        (object) Symbol.intern((string) null, "current-round"),
                        (object) Symbol.intern((string) null, "player-cards"),
                        (object) Symbol.intern((string) null, "players-num"),
                        (object) Symbol.intern((string) null, "next-pos")
                    }))
                })
            }), (object) Keyword.intern((string) null, "doc"), (object) "当前出牌者是否为最后一手牌（无需选择，自动出）\n   领出者：手牌只剩 1 张；跟牌者：领出者手牌已为 0", (object) Keyword.intern((string) null, "source-span"), (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "start-line"), (object) 763, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 773, (object) Keyword.intern((string) null, "end-column"), (object) 26), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 763, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }

    public static class playing_expr_56
    {
        public static void Register()
        {
        }
    }
}
