/*
 * Registers the private three-argument step advance-throw-failed, which plays a failed throw into
 * the current round and hands the next action to the admin seat. It normalises state and move from
 * keyword seqs to maps, then advances :current-round through advance-round using a score-cards
 * function and a beat function, both built from the state. It then removes the thrown cards from
 * the mover's hand, closes the raise window when the advanced state has a :raise-config, and
 * records what was thrown together with the smaller cards. Define binds the instance to
 * nornerio.eqw.playing/advance-throw-failed with its arglists and doc metadata.
 */
using System;
using System.Collections;
using clojure.lang;

public class AdvanceThrowFailed : AFunction
{
    internal static readonly Keyword SmallerCardsKey = Keyword.intern(null, "smaller-cards");
    internal static readonly Keyword RaiseConfigKey = Keyword.intern(null, "raise-config");
    internal static readonly Keyword NextPosKey = Keyword.intern(null, "next-pos");
    internal static readonly Keyword AdminPosKey = Keyword.intern(null, "admin-pos");
    internal static readonly Keyword PosKey = Keyword.intern(null, "pos");
    internal static readonly Keyword CurrentRoundKey = Keyword.intern(null, "current-round");
    internal static readonly Keyword PlayerCardsKey = Keyword.intern(null, "player-cards");
    internal static readonly Keyword OriginalCardsKey = Keyword.intern(null, "original-cards");
    internal static readonly Keyword NextActKey = Keyword.intern(null, "next-act");
    internal static readonly Keyword CardsKey = Keyword.intern(null, "cards");
    internal static readonly Keyword DeclareThrowFailedKey = Keyword.intern(null, "declare-throw-failed");
    internal static readonly Keyword ThrowFailedInfoKey = Keyword.intern(null, "throw-failed-info");
    internal static readonly Keyword PlayersNumKey = Keyword.intern(null, "players-num");
    internal static readonly Var MakeBeatFnVar = RT.var("nornerio.eqw.playing", "make-beat-fn");
    internal static readonly Var SetVar = RT.var("clojure.core", "set");
    internal static readonly Var CloseRaiseWindowVar = RT.var("nornerio.eqw.core", "close-raise-window-on-play");
    internal static readonly Var UpdateVar = RT.var("clojure.core", "update");
    internal static readonly Var AssocVar = RT.var("clojure.core", "assoc");
    internal static readonly Var SeqFnVar = RT.var("clojure.core", "seq");
    internal static readonly Var AdvanceRoundVar = RT.var("nornerio.eqw.playing", "advance-round");
    internal static readonly Var SeqPredFnVar = RT.var("clojure.core", "seq?");
    internal static readonly Var UpdateInVar = RT.var("clojure.core", "update-in");
    internal static readonly Var MakeScoreCardsFnVar = RT.var("nornerio.eqw.playing", "make-score-cards-fn");
    internal static readonly Var RemoveCardsFromHandVar = RT.var("nornerio.eqw.core", "remove-cards-from-hand");

    public override Object invoke(Object state_arg, Object move_arg, Object smaller_cards)
    {
        var moveseq = SeqPredFnVar.getRawRoot();
        Object state;
        {
            var r = ((IFn)moveseq).invoke(state_arg);
            if (r is bool b3 ? b3 : r != null)
            {
                var movepm = SeqFnVar.getRawRoot();
                // A state passed as a keyword seq becomes a hash map, and the move gets the same
                // treatment below.
                state = PersistentHashMap.create((ISeq)((IFn)movepm).invoke((ISeq)state_arg));
            }
            else
            {
                state = state_arg;
            }
        }

        Object players_num = RT.get(state, PlayersNumKey);
        Object admin_pos = RT.get(state, AdminPosKey);

        Object move;
        {
            var p = SeqPredFnVar.getRawRoot();
            var r = ((IFn)p).invoke(move_arg);
            if (r is bool b4 ? b4 : r != null)
            {
                var pm = SeqFnVar.getRawRoot();
                move = PersistentHashMap.create((ISeq)((IFn)pm).invoke((ISeq)move_arg));
            }
            else
            {
                move = move_arg;
            }
        }

        Object pos = RT.get(move, PosKey);
        Object cards = RT.get(move, CardsKey);

        // The whole state serves as the options map, so score-cards is fixed to the state's
        // :cards-score.
        Object score_cards_fn = ((IFn)MakeScoreCardsFnVar.getRawRoot()).invoke(state);
        Object beat_result = ((IFn)MakeBeatFnVar.getRawRoot()).invoke(state);
        // This is equivalent to (update state :current-round advance-round players-num score-fn
        // beat-fn move): advance-round receives the current round first, then these four extra
        // arguments, and only :current-round is replaced.
        Object advance_result = ((IFn)UpdateVar.getRawRoot()).invoke(state, CurrentRoundKey, AdvanceRoundVar.getRawRoot(), players_num, score_cards_fn, beat_result, move);
        IFn assoc = (IFn)AssocVar.getRawRoot();
        // Takes the hand at [:player-cards pos] in the advanced state and calls
        // remove-cards-from-hand with it and the thrown cards. For example, pos 2 with cards [a b]
        // rewrites only player 2's hand.
        Object removed = ((IFn)UpdateInVar.getRawRoot()).invoke(advance_result, ((APersistentVector)(RT.vector(PlayerCardsKey, pos))),
            RemoveCardsFromHandVar.getRawRoot(), cards);
        // Calling a keyword on a map looks the key up, so this reads :raise-config from the
        // advanced state, and nil or false skips closing the raise window.
        Object raise_config = ((IFn)RaiseConfigKey).invoke(advance_result);
        Object closed;
        if (raise_config is bool b5 ? b5 : raise_config != null)
        {
            // Passes the state whose hand was already updated, together with the mover's seat.
            closed = ((IFn)CloseRaiseWindowVar.getRawRoot()).invoke(removed, pos);
        }
        else
        {
            closed = removed;
        }

        // The returned state records the failed throw: the mover's pos, the cards as thrown, and
        // smaller-cards as a set, so duplicates collapse (for example, [c c d] becomes #{c d}).
        // :next-act becomes :declare-throw-failed, with :next-pos set to admin-pos.
        return assoc.invoke(closed,
            ThrowFailedInfoKey, ((APersistentMap)(RT.mapUniqueKeys(
                PosKey, pos,
                OriginalCardsKey, cards,
                SmallerCardsKey, ((IFn)SetVar.getRawRoot()).invoke(smaller_cards)))),
            NextActKey, DeclareThrowFailedKey,
            NextPosKey, admin_pos);
    }

    public override bool HasArity(int arity)
    {
        // Only three-argument calls are reported as supported.
        if (arity != 3) return false;
        return true;
    }
}

namespace nornerio.eqw
{
    public static class playing_expr_72
    {
        public static void Define()
        {
            Var advance_throw_failedr = RT.var("nornerio.eqw.playing", "advance-throw-failed");
            advance_throw_failedr.bindRoot(new AdvanceThrowFailed());
            advance_throw_failedr.setMeta(
                (IPersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                    Keyword.intern(null, "private"), Magic.Constants.True,
                    Keyword.intern(null, "arglists"), PersistentList.create((IList)new object[] {
                        ((APersistentVector)(RT.vector((APersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"), ((APersistentVector)(RT.vector(Symbol.intern((string)null, "players-num"), Symbol.intern((string)null, "admin-pos")))),
                            Keyword.intern(null, "as"), Symbol.intern((string)null, "state"))))), (APersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                            Keyword.intern(null, "keys"), ((APersistentVector)(RT.vector(Symbol.intern((string)null, "pos"), Symbol.intern((string)null, "cards")))),
                            Keyword.intern(null, "as"), Symbol.intern((string)null, "move"))))), Symbol.intern((string)null, "smaller-cards")))) }),
                    Keyword.intern(null, "doc"), "甩牌失败步骤1：牌上桌，设置 :declare-throw-failed",
                    Keyword.intern(null, "source-span"), (APersistentMap)(((APersistentMap)(RT.mapUniqueKeys(
                        Keyword.intern(null, "start-line"), (1120),
                        Keyword.intern(null, "start-column"), (2),
                        Keyword.intern(null, "end-line"), (1130),
                        Keyword.intern(null, "end-column"), (39)
                        )))),
                    Keyword.intern(null, "column"), (2),
                    Keyword.intern(null, "line"), (1120),
                    Keyword.intern(null, "file"), @"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"
                    )))));
        }
    }
}
