/*
 * Builds the state for the hint-main-cards act from a hint holding a queue of prompt entries and a
 * scenario-b? flag. The hint may come as a seq of key/value pairs and is turned into a map first.
 * The head of the queue gives the position prompted now, the tail is stored as a vector, and a
 * restore map is stored beside it for when prompting ends. With a finished round the restore map
 * carries score declaration at admin-pos and the round winner; otherwise it restores only
 * :next-pos. Define binds this function to the var start-hint-main-cards, which
 * apply-hint-main-cards looks up each time it runs.
 */
using System;
using System.Collections;
using clojure.lang;

/// <summary>
/// Enters the hint-main-cards act: the first queued entry is prompted now, the rest stay in
/// :hint-main-cards-queue, and :after-hint-main-cards holds what to restore once the queue drains.
/// </summary>
public class StartHintMainCards : AFunction
{
    internal static readonly Keyword DeclareScoreKey = Keyword.intern(null, "declare-score");
    internal static readonly Keyword QueueKey = Keyword.intern(null, "queue");
    internal static readonly Keyword NextPosKey = Keyword.intern(null, "next-pos");
    /// <summary>
    /// Key for the map to restore after prompting; the keyword constants are interned once and
    /// shared by every call.
    /// </summary>
    internal static readonly Keyword AfterHintMainCardsKey = Keyword.intern(null, "after-hint-main-cards");
    internal static readonly Keyword RoundWinnerPosKey = Keyword.intern(null, "round-winner-pos");
    internal static readonly Keyword PosKey = Keyword.intern(null, "pos");
    internal static readonly Keyword HintMainCardsQueueKey = Keyword.intern(null, "hint-main-cards-queue");
    internal static readonly Keyword HintMainCardsKey = Keyword.intern(null, "hint-main-cards");
    internal static readonly Keyword NextActKey = Keyword.intern(null, "next-act");
    internal static readonly Keyword ScenarioBKey = Keyword.intern(null, "scenario-b?");
    internal static readonly Keyword HintedMainCountsKey = Keyword.intern(null, "hinted-main-counts?");
    internal static readonly Var FirstVar = RT.var("clojure.core", "first");
    internal static readonly Var RestVar = RT.var("clojure.core", "rest");
    internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");
    internal static readonly Var SeqFnVar = RT.var("clojure.core", "seq");
    internal static readonly Var SeqPredFnVar = RT.var("clojure.core", "seq?");
    internal static readonly Var VecVar = RT.var("clojure.core", "vec");

    /// <summary>
    /// round_finish and scenario-b? are tested by Clojure truthiness: only nil and false count as
    /// false, so any other value, even 0 or an empty collection, selects the finished-round branch.
    /// </summary>
    public override Object invoke(Object state, Object hint, Object round_finish, Object admin_pos)
    {
        var seq_pred = SeqPredFnVar.getRawRoot();
        Object hint_map;
        {
            var r = ((IFn)seq_pred).invoke(hint);
            if (r is bool b7 ? b7 : r != null)
            {
                var pmr = SeqFnVar.getRawRoot();
                // A seq of alternating keys and values, such as (:queue q :scenario-b? true),
                // becomes the map {:queue q, :scenario-b? true}.
                hint_map = PersistentHashMap.create((ISeq)((IFn)pmr).invoke((ISeq)hint));
            }
            else
            {
                hint_map = hint;
            }
        }

        // The queue is expected to be non-empty; with an empty queue first gives nil and :next-pos
        // becomes nil.
        Object queue = RT.get(hint_map, QueueKey);
        Object scenarioB = RT.get(hint_map, ScenarioBKey);

        Object after_hint;
        // When the round is finished the restore map moves on to score declaration at admin-pos
        // and records the round winner; otherwise it only restores :next-pos.
        if (round_finish is bool b5 ? b5 : round_finish != null)
        {
            // The round winner is read from :next-pos of the incoming state, so it is captured
            // before res1 overwrites :next-pos with the first queued position.
            after_hint = ((APersistentMap)(RT.mapUniqueKeys(
                NextActKey, DeclareScoreKey,
                NextPosKey, admin_pos,
                RoundWinnerPosKey, ((IFn)NextPosKey).invoke(state))));
        }
        else
        {
            after_hint = ((APersistentMap)(RT.mapUniqueKeys(NextPosKey, ((IFn)NextPosKey).invoke(state))));
        }

        // Example: queue [{:pos 2} {:pos 0}] gives :next-pos 2 and :hint-main-cards-queue [{:pos
        // 0}]; a one-entry queue leaves an empty vector, and a nil queue also yields an empty
        // vector because rest of nil is an empty seq.
        Object res1 = ((IFn)AssocVar.getRawRoot()).invoke(state,
            HintMainCardsQueueKey, ((IFn)VecVar.getRawRoot()).invoke((ISeq)((IFn)RestVar.getRawRoot()).invoke(queue)),
            NextActKey, HintMainCardsKey,
            NextPosKey, ((IFn)PosKey).invoke(((IFn)FirstVar.getRawRoot()).invoke(queue)),
            AfterHintMainCardsKey, after_hint);
        Object firstr1;
        // A truthy scenario-b? sets :hinted-main-counts? true, which per the doc string closes the
        // hint period so neither part fires again.
        if (scenarioB is bool b6 ? b6 : scenarioB != null)
        {
            firstr1 = ((IFn)AssocVar.getRawRoot()).invoke(res1, HintedMainCountsKey, Magic.Constants.True);
        }
        else
        {
            firstr1 = res1;
        }
        return firstr1;
    }

    /// <summary>
    /// Exactly four arguments: state, hint, round-finish? and admin-pos.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 4) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class playing_expr_73
    {
        public static void Define()
        {
            Var start_hint_main_cardsr = RT.var("nornerio.eqw.playing", "start-hint-main-cards");
            // bindRoot replaces any earlier root, so running Define again installs a fresh
            // instance.
            start_hint_main_cardsr.bindRoot(new StartHintMainCards());
            // The metadata marks the var private and records one arglist whose second parameter
            // destructures queue and scenario-b? from the hint map.
            start_hint_main_cardsr.setMeta(
                (IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                    Keyword.intern(null, "private"), Magic.Constants.True,
                    Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] {
                        ((APersistentVector)(RT.vector(Symbol.intern((string)null, "state"), (APersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"), ((APersistentVector)(RT.vector(Symbol.intern((string)null, "queue"), Symbol.intern((string)null, "scenario-b?")))))))), Symbol.intern((string)null, "round-finish?"), Symbol.intern((string)null, "admin-pos")))) }),
                    Keyword.intern(null, "doc"), "将 hint 队列写入 state，设置 next-act 和恢复状态。\n   B 部分非空时写入 :hinted-main-counts? true，关闭报主期（之后 A、B 都不再触发）。",
                    Keyword.intern(null, "source-span"), (APersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                        Keyword.intern(null, "start-line"), (1132),
                        Keyword.intern(null, "start-column"), (2),
                        Keyword.intern(null, "end-line"), (1146),
                        Keyword.intern(null, "end-column"), (55)
                        )))),
                    Keyword.intern(null, "column"), (2),
                    Keyword.intern(null, "line"), (1132),
                    Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"
                    )))));
        }
    }
}
