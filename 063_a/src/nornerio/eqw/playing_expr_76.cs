/*
 * Decides, after a move, whether to start hinting main cards, finish the round, or leave the state
 * as it is. It normalises the state and the current round's leader move from keyword seqs to maps,
 * and reads the leader's seat. Hinting is considered only when :hint-main-cards? is truthy,
 * players-main-card-info yields a truthy value, last-round? says the state is not in its last
 * round, and no entry in that info has a truthy :unknown?. A truthy hint queue from
 * build-hint-main-queue starts hinting; otherwise a finished round goes to finish-round with
 * admin-pos. Define binds the four-argument instance to nornerio.eqw.playing/apply-hint-main-cards
 * with its metadata.
 */
using System;
using System.Collections;
using clojure.lang;

public class ApplyHintMainCards : AFunction
{
    internal static readonly Keyword ElseKey = Keyword.intern(null, "else");
    internal static readonly Keyword UnknownKey = Keyword.intern(null, "unknown?");
    internal static readonly Keyword HintMainCardsFlagKey = Keyword.intern(null, "hint-main-cards?");
    internal static readonly Keyword PosKey = Keyword.intern(null, "pos");
    internal static readonly Keyword CurrentRoundKey = Keyword.intern(null, "current-round");
    internal static readonly Var FinishRoundVar = RT.var("nornerio.eqw.playing", "finish-round");
    internal static readonly Var LeaderMoveVar = RT.var("nornerio.eqw.playing", "leader-move");
    internal static readonly Var LastRoundPredVar = RT.var("nornerio.eqw.playing", "last-round?");
    internal static readonly Var NotVar = RT.var("clojure.core", "not");
    internal static readonly Var PlayersMainCardInfoVar = RT.var("nornerio.eqw.core", "players-main-card-info");
    internal static readonly Var StartHintMainCardsVar = RT.var("nornerio.eqw.playing", "start-hint-main-cards");
    internal static readonly Var SomeVar = RT.var("clojure.core", "some");
    internal static readonly Var SeqFnVar = RT.var("clojure.core", "seq");
    internal static readonly Var SeqPredFnVar = RT.var("clojure.core", "seq?");
    internal static readonly Var BuildHintMainQueueVar = RT.var("nornerio.eqw.playing", "build-hint-main-queue");

    public override Object invoke(Object state_arg, Object pos, Object round_finish, Object admin_pos)
    {
        var seq_pred = SeqPredFnVar.getRawRoot();
        Object state;
        {
            var r = ((IFn)seq_pred).invoke(state_arg);
            if (r is bool b6 ? b6 : r != null)
            {
                var pmr = SeqFnVar.getRawRoot();
                state = PersistentHashMap.create((ISeq)((IFn)pmr).invoke((ISeq)state_arg));
            }
            else
            {
                state = state_arg;
            }
        }

        Object current_round = RT.get(state, CurrentRoundKey);
        Object hint_main_cards = RT.get(state, HintMainCardsFlagKey);

        var first_move = LeaderMoveVar.getRawRoot();
        // leader-move receives the round value itself, not the whole state.
        Object leader_move = ((IFn)first_move).invoke(current_round);
        Object leader_map;
        {
            var seqPred = SeqPredFnVar.getRawRoot();
            var isSeq = ((IFn)seqPred).invoke(leader_move);
            if (isSeq is bool b8 ? b8 : isSeq != null)
            {
                var seqFn = SeqFnVar.getRawRoot();
                leader_map = PersistentHashMap.create((ISeq)((IFn)seqFn).invoke((ISeq)leader_move));
            }
            else
            {
                leader_map = leader_move;
            }
        }
        // last_leader_pos is null when the leader move is nil or lacks :pos, and it is used only
        // as an argument to build-hint-main-queue.
        Object last_leader_pos = RT.get(leader_map, PosKey);

        Object main_card_info;
        // With the flag off, the main-card info is never computed and no hint can start.
        if (hint_main_cards is bool b11 ? b11 : hint_main_cards != null)
        {
            var truth_r = PlayersMainCardInfoVar.getRawRoot();
            main_card_info = ((IFn)truth_r).invoke(state);
        }
        else
        {
            main_card_info = null;
        }

        Object should_hint;
        // A nil or false info short-circuits: should_hint keeps that falsy value instead of a
        // boolean, and the test below treats both the same.
        if (!(main_card_info is bool b12 ? b12 : main_card_info != null))
        {
            should_hint = main_card_info;
        }
        else
        {
            var lastRoundPred = LastRoundPredVar.getRawRoot();
            var isLastRound = ((IFn)lastRoundPred).invoke(state);
            // last-round? is checked first, so on the last round the :unknown? scan is skipped and
            // the answer is false.
            bool check = !(isLastRound is bool b13 ? b13 : isLastRound != null);
            if (check)
            {
                var some_r = SomeVar.getRawRoot();
                // (some :unknown? info) returns the first truthy :unknown? value it finds, so a
                // single such entry blocks hinting. For example, three entries with only one
                // marked unknown still yield false.
                var uk_r = ((IFn)some_r).invoke(UnknownKey, main_card_info);
                check = !(uk_r is bool b14 ? b14 : uk_r != null);
            }
            should_hint = check ? (Object)Magic.Constants.True : (Object)Magic.Constants.False;
        }

        // queue_r stays null when hinting is ruled out, which leads to the round-finish branch.
        Object queue_r = null;
        if (should_hint is bool b15 ? b15 : should_hint != null)
        {
            queue_r = ((IFn)BuildHintMainQueueVar.getRawRoot()).invoke(state, main_card_info, pos, round_finish, last_leader_pos);
        }

        Object rn_bodyr;
        // Any queue other than nil or false takes this path, including an empty collection.
        if (queue_r is bool b16 ? b16 : queue_r != null)
        {
            rn_bodyr = ((IFn)StartHintMainCardsVar.getRawRoot()).invoke(state, queue_r, round_finish, admin_pos);
        }
        else
        {
            // round-finish? is consulted here only when no hint starts; on the hint path it is
            // passed on to start-hint-main-cards instead.
            if (round_finish is bool b17 ? b17 : round_finish != null)
            {
                rn_bodyr = ((IFn)FinishRoundVar.getRawRoot()).invoke(state, admin_pos);
            }
            else
            {
                // With neither hinting nor a finished round, the normalised state is returned,
                // which is a map even when a seq was passed in.
                rn_bodyr = state;
            }
        }
        return rn_bodyr;
    }

    public override bool HasArity(int arity)
    {
        // Only four-argument calls are reported as supported.
        if (arity != 4) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class playing_expr_76
    {
        public static void Define()
        {
            Var apply_hint_main_cardsr = RT.var("nornerio.eqw.playing", "apply-hint-main-cards");
            apply_hint_main_cardsr.bindRoot(new ApplyHintMainCards());
            apply_hint_main_cardsr.setMeta(
                (IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                    Keyword.intern(null, "private"), Magic.Constants.True,
                    Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] {
                        ((APersistentVector)(RT.vector((APersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"), ((APersistentVector)(RT.vector(Symbol.intern((string)null,"current-round"), Symbol.intern((string)null,"hint-main-cards?")))),
                            Keyword.intern(null, "as"), Symbol.intern((string)null,"state"))))), Symbol.intern((string)null,"pos"), Symbol.intern((string)null,"round-finish?"), Symbol.intern((string)null,"admin-pos")))) }),
                    Keyword.intern(null, "doc"), "检查并应用报主逻辑。最后一轮跳过（无需再报）。\n   当有 unknown cards 的玩家时跳过检测（客户端无法准确判断其他玩家的主牌数量），\n   由服务端 move 经 compensate-hint-main-cards 驱动补偿。",
                    Keyword.intern(null, "source-span"), (APersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                        Keyword.intern(null, "start-line"), (1219),
                        Keyword.intern(null, "start-column"), (2),
                        Keyword.intern(null, "end-line"), (1237),
                        Keyword.intern(null, "end-column"), (15)
                        )))),
                    Keyword.intern(null, "column"), (2),
                    Keyword.intern(null, "line"), (1219),
                    Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"
                    )))));
        }
    }
}
