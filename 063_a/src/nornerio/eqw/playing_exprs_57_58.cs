/*
 * Installs the private function merge-round in nornerio.eqw.playing when playing_expr_57.Register
 * runs. playing_expr_58.Register is an empty step.
 */
using System.Collections;
using clojure.lang;
using Magic;

namespace nornerio.eqw
{
    /// <summary>
    /// Binds nornerio.eqw.playing/merge-round to a MergeRound and attaches its metadata.
    /// </summary>
    public static class playing_expr_57
    {
        public static void Register()
        {
            // RT.var finds the var or creates it, so this works whether or not merge-round already
            // exists.
            Var functionVar = RT.var("nornerio.eqw.playing", "merge-round");

            // bindRoot replaces any previous root, so callers that read the root at call time use
            // the new MergeRound object from then on.
            functionVar.bindRoot((object) new MergeRound());
            // setMeta replaces the whole metadata map. The arglists describe two arguments: a
            // state map destructured for boss and kept whole as state, and a round map
            // destructured for winner-pos and score-cards. Nothing here enforces those shapes.
            functionVar.setMeta((IPersistentMap) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "private"), (object) Constants.True, (object) Keyword.intern((string) null, "arglists"), (object) PersistentList.create((IList) new object[1]
            {
                (object) (APersistentVector) RT.vector(new object[2]
                {
                    (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "keys"), (object) (APersistentVector) RT.vector(new object[1]
                    {
                        (object) Symbol.intern((string) null, "boss")
                    }), (object) Keyword.intern((string) null, "as"), (object) Symbol.intern((string) null, "state")),
                    (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "keys"), (object) (APersistentVector) RT.vector(new object[2]
                    {
                        (object) Symbol.intern((string) null, "winner-pos"),
                        (object) Symbol.intern((string) null, "score-cards")
                    }))
                })
            }), (object) Keyword.intern((string) null, "doc"), (object) "在回合结束的时候，将回合数据暂存到 state 中，延迟到 declare-score advance 时再合并分牌", (object) Keyword.intern((string) null, "source-span"), (object) (APersistentMap) RT.mapUniqueKeys((object) Keyword.intern((string) null, "start-line"), (object) 800, (object) Keyword.intern((string) null, "start-column"), (object) 2, (object) Keyword.intern((string) null, "end-line"), (object) 805, (object) Keyword.intern((string) null, "end-column"), (object) 70), (object) Keyword.intern((string) null, "column"), (object) 2, (object) Keyword.intern((string) null, "line"), (object) 800, (object) Keyword.intern((string) null, "file"), (object) "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
        }
    }

    public static class playing_expr_58
    {
        public static void Register()
        {
        }
    }
}
