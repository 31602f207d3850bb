/// <summary>
/// Adds act-specific methods to the nornerio.gd/act-available-moves multimethod and defines the
/// allow-acts and verify-act functions, all on the Clojure runtime. Each rule class is a stateless
/// RestFn called as (state pos act &amp; rest). It reads keys such as :rules, :players and :on-turn
/// from the state map. The five move-building rules return a vector holding one move map labelled
/// :auto, and three of them pass that vector through nornerio.gd/wrap-non-interact together with
/// the rules. The gd_expr_NN classes install one instance of each rule under its dispatch keyword,
/// or bind a var root. act-available-moves must already hold a MultiFn when they run, and
/// verify-act reaches allow-acts through its var on every call, so gd_expr_45 must bind that var
/// before verify-act is called.
/// </summary>
public class HintCardsActRule : clojure.lang.RestFn
{
    /// <summary>
    /// Interned keywords, shared through the static constructor; they are compared by reference and
    /// also invoked as lookup functions on maps.
    /// </summary>
    internal static clojure.lang.Keyword HintCardsCountKey;

    internal static clojure.lang.Keyword HintCountKey;

    internal static clojure.lang.Keyword OnTurnKey;

    internal static clojure.lang.Keyword PosKey;

    internal static clojure.lang.Keyword ActKey;

    internal static clojure.lang.Keyword RulesKey;

    internal static clojure.lang.Keyword LabelKey;

    internal static clojure.lang.Keyword CardsKey;

    internal static clojure.lang.Keyword PlayersKey;

    internal static clojure.lang.Keyword AutoKey;

    /// <summary>
    /// Var handles rather than values: every call reads the current root through getRawRoot, so a
    /// var redefined after class load is picked up on the next call.
    /// </summary>
    internal static clojure.lang.Var NthVar;

    internal static clojure.lang.Var MergeVar;

    internal static clojure.lang.Var WrapNonInteractVar;

    internal static clojure.lang.Var HintCardsCountVar;

    internal static clojure.lang.Var LastVar;

    internal static clojure.lang.Var SeqVar;

    internal static clojure.lang.Var IsSeqVar;

    /// <summary>
    /// Runs once per type before first use. RT.var finds or creates each var without requiring it
    /// to be bound, so load order only matters once invokeTyped actually runs.
    /// </summary>
    static HintCardsActRule()
    {
        {
            HintCardsCountKey = clojure.lang.Keyword.intern((string)null, "hint-cards-count");
            HintCountKey = clojure.lang.Keyword.intern((string)null, "hint-count");
            OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
            PosKey = clojure.lang.Keyword.intern((string)null, "pos");
            ActKey = clojure.lang.Keyword.intern((string)null, "act");
            RulesKey = clojure.lang.Keyword.intern((string)null, "rules");
            LabelKey = clojure.lang.Keyword.intern((string)null, "label");
            CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
            PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
            AutoKey = clojure.lang.Keyword.intern((string)null, "auto");
            NthVar = clojure.lang.RT.var("clojure.core", "nth");
            MergeVar = clojure.lang.RT.var("clojure.core", "merge");
            WrapNonInteractVar = clojure.lang.RT.var("nornerio.gd", "wrap-non-interact");
            HintCardsCountVar = clojure.lang.RT.var("nornerio.gd.core", "hint-cards-count");
            LastVar = clojure.lang.RT.var("clojure.core", "last");
            SeqVar = clojure.lang.RT.var("clojure.core", "seq");
            IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        }

    }

    public HintCardsActRule()
    {
    }

    /// <summary>
    /// Builds the single :hint-cards-count move for pos; rest is accepted but never read. merge
    /// lays the map returned by hint-cards-count over the base {:pos :act :label} map, so any of
    /// those keys in that result replaces the base value. A null result leaves the base map
    /// unchanged.
    /// </summary>
    public object invokeTyped(object state, object pos, object act, clojure.lang.ISeq rest)
    {
        {
            object source = state;
            // state may arrive as a seq of alternating keys and values; seq? decides, and the test
            // below follows Clojure truthiness, where only false and null count as no.
            object sourceIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(source);
            // For a seq such as (:rules r :players p), PersistentHashMap.create pairs the items
            // into {:rules r, :players p}. A map or null is used unchanged, and RT.get on null
            // returns null for every key read below.
            object stateMap = (sourceIsSeq is bool ? (bool)sourceIsSeq : sourceIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)source)): source;
            object rules = clojure.lang.RT.get(stateMap, RulesKey);
            object players = clojure.lang.RT.get(stateMap, PlayersKey);
            object onTurn = clojure.lang.RT.get(stateMap, OnTurnKey);
            object rulesSource = rules;
            object rulesIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(rulesSource);
            // rules gets the same seq-to-map step so :hint-count can be read from it. However, the
            // untouched rules value, not rulesMap, is what later goes to wrap-non-interact.
            object rulesMap = (rulesIsSeq is bool ? (bool)rulesIsSeq : rulesIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)rulesSource)): rulesSource;
            object hintCount = clojure.lang.RT.get(rulesMap, HintCountKey);
            // nth with a null default yields null when pos is past the end of players or players
            // is null, and the :cards keyword lookup then also yields null instead of throwing.
            object playerCards = ((clojure.lang.IFn)CardsKey).invoke(((clojure.lang.IFn)NthVar.getRawRoot()).invoke(players, pos, null));
            // Takes the cards of the most recent on-turn entry; last returns null for an empty or
            // missing on-turn, which gives null cards.
            object lastCards = ((clojure.lang.IFn)CardsKey).invoke(((clojure.lang.IFn)LastVar.getRawRoot()).invoke(onTurn));
            // Argument order is fixed: the last on-turn cards first, then the hand at pos, then
            // the rule's hint count.
            object hint = ((clojure.lang.IFn)HintCardsCountVar.getRawRoot()).invoke(lastCards, playerCards, hintCount);
            // Example: pos 1 and a hint map {:count 2} give [{:pos 1, :act :hint-cards-count,
            // :label :auto, :count 2}], which wrap-non-interact then receives along with the
            // rules.
            return ((clojure.lang.IFn)WrapNonInteractVar.getRawRoot()).invoke(rules, clojure.lang.RT.vector(((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(clojure.lang.RT.mapUniqueKeys(PosKey, pos, ActKey, HintCardsCountKey, LabelKey, AutoKey), hint)));
        }
    }

    /// <summary>
    /// RestFn routes here once at least three arguments are present. Extra arguments arrive as a
    /// seq in rest, which is null when there are none, and are passed on typed.
    /// </summary>
    public override object doInvoke(object state, object pos, object act, object rest)
    {
        return invokeTyped(state, pos, act, (clojure.lang.ISeq)rest);
    }

    /// <summary>
    /// Reports support for any arity of three or more, matching the three fixed parameters plus the
    /// rest seq.
    /// </summary>
    public override bool HasArity(int i)
    {
        {
            if (i < 3)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Tells RestFn how many leading arguments are fixed; everything after the third is packed into
    /// the rest seq.
    /// </summary>
    public override int getRequiredArity()
    {
        {
            return 3;
        }
    }
}

namespace nornerio
{
    /// <summary>
    /// Registration hook for the :hint-cards-count rule.
    /// </summary>
    public static class gd_expr_39
    {
        /// <summary>
        /// Adds one shared HintCardsActRule to act-available-moves under :hint-cards-count. The
        /// cast throws if the var root is not already a MultiFn, and running this again replaces
        /// the method for the same dispatch value.
        /// </summary>
        public static void Register()
        {
            {
                ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod(clojure.lang.Keyword.intern((string)null, "hint-cards-count"), new HintCardsActRule());
            }
        }
    }
}

/// <summary>
/// Builds a single :hint-finish-order move naming the seat the hint is about and that seat's finish
/// order. Unlike the hint-cards rule, its vector is returned without wrap-non-interact.
/// </summary>
public class HintFinishOrderActRule : clojure.lang.RestFn
{
    internal static clojure.lang.Keyword OnTurnKey;
    internal static clojure.lang.Keyword TargetPosKey;
    internal static clojure.lang.Keyword DeclareAddBaseScoreKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword FinishOrderKey;
    internal static clojure.lang.Keyword HintFinishOrderKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword LabelKey;
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Keyword PlayKey;
    internal static clojure.lang.Keyword AutoKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var LastVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    /// <summary>
    /// Used only when the last turn was neither a play nor a base-score declaration.
    /// </summary>
    internal static clojure.lang.Var DownUnfinishedPosVar;

    /// <summary>
    /// Resolves the keywords and vars once; the var roots are still read at each call.
    /// </summary>
    static HintFinishOrderActRule()
    {
        {
            OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
            TargetPosKey = clojure.lang.Keyword.intern((string)null, "target-pos");
            DeclareAddBaseScoreKey = clojure.lang.Keyword.intern((string)null, "declare-add-base-score");
            PosKey = clojure.lang.Keyword.intern((string)null, "pos");
            FinishOrderKey = clojure.lang.Keyword.intern((string)null, "finish-order");
            HintFinishOrderKey = clojure.lang.Keyword.intern((string)null, "hint-finish-order");
            ActKey = clojure.lang.Keyword.intern((string)null, "act");
            LabelKey = clojure.lang.Keyword.intern((string)null, "label");
            PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
            PlayKey = clojure.lang.Keyword.intern((string)null, "play");
            AutoKey = clojure.lang.Keyword.intern((string)null, "auto");
            NthVar = clojure.lang.RT.var("clojure.core", "nth");
            LastVar = clojure.lang.RT.var("clojure.core", "last");
            SeqVar = clojure.lang.RT.var("clojure.core", "seq");
            IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
            DownUnfinishedPosVar = clojure.lang.RT.var("nornerio.gd.core", "down-unfinished-pos");
        }

    }

    public HintFinishOrderActRule()
    {
    }

    /// <summary>
    /// Picks a target seat from the last on-turn entry, then reads that seat's :finish-order from
    /// players, defaulting to 3 when the entry or the key is absent. pos is copied into the move as
    /// given, while act and rest are not read.
    /// </summary>
    public clojure.lang.APersistentVector invokeTyped(object state, object pos, object act, clojure.lang.ISeq rest)
    {
        {
            object source = state;
            object sourceIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(source);
            object stateMap = (sourceIsSeq is bool ? (bool)sourceIsSeq : sourceIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)source)): source;
            // fullState keeps the converted map, so the final players lookup sees the same map
            // even when state came in as a seq.
            object fullState = stateMap;
            object onTurn = clojure.lang.RT.get(stateMap, OnTurnKey);
            object players = clojure.lang.RT.get(stateMap, PlayersKey);
            // The last on-turn entry may itself be a seq of keys and values, so it gets the same
            // conversion before :act, :pos and :target-pos are read; an empty on-turn gives null
            // for all three.
            object lastTurn = ((clojure.lang.IFn)LastVar.getRawRoot()).invoke(onTurn);
            object lastTurnIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(lastTurn);
            object lastTurnMap = (lastTurnIsSeq is bool ? (bool)lastTurnIsSeq : lastTurnIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)lastTurn)): lastTurn;
            object lastAct = clojure.lang.RT.get(lastTurnMap, ActKey);
            object lastPos = clojure.lang.RT.get(lastTurnMap, PosKey);
            object lastTargetPos = clojure.lang.RT.get(lastTurnMap, TargetPosKey);
            object targetPos;
            // Keywords are interned, so reference equality is enough here. An act that is any
            // other keyword, or null, falls through to the final branch.
            if (lastAct == (object)DeclareAddBaseScoreKey)
            {
                targetPos = lastTargetPos;
            }
            else if (lastAct == (object)PlayKey)
            {
                targetPos = lastPos;
            }
            else
            {
                // Example: a last entry {:act :x, :target-pos 2} hands players and 2 to
                // down-unfinished-pos, and its return value becomes the target seat.
                targetPos = ((clojure.lang.IFn)DownUnfinishedPosVar.getRawRoot()).invoke(players, lastTargetPos);
            }

            // Invoking a keyword with a second argument supplies a default. If nth finds no player
            // at targetPos because the index is past the end, or the player map lacks
            // :finish-order, the move carries 3. Example: targetPos 0 with players [{:finish-order
            // 1}] gives :finish-order 1.
            return (clojure.lang.APersistentVector)clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(PosKey, pos, TargetPosKey, targetPos, ActKey, HintFinishOrderKey, LabelKey, AutoKey, FinishOrderKey, ((clojure.lang.IFn)FinishOrderKey).invoke(((clojure.lang.IFn)NthVar.getRawRoot()).invoke(((clojure.lang.IFn)PlayersKey).invoke(fullState), targetPos, null), 3L)));
        }
    }

    /// <summary>
    /// Forwards the RestFn call to invokeTyped with rest cast to ISeq.
    /// </summary>
    public override object doInvoke(object state, object pos, object act, object rest)
    {
        return invokeTyped(state, pos, act, (clojure.lang.ISeq)rest);
    }

    /// <summary>
    /// Accepts three or more arguments, like the other rules.
    /// </summary>
    public override bool HasArity(int i)
    {
        {
            if (i < 3)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// The first three arguments are fixed; any further ones form rest.
    /// </summary>
    public override int getRequiredArity()
    {
        {
            return 3;
        }
    }
}

namespace nornerio
{
    /// <summary>
    /// Registration hook for the :hint-finish-order rule.
    /// </summary>
    public static class gd_expr_40
    {
        /// <summary>
        /// Installs a HintFinishOrderActRule under :hint-finish-order; it needs act-available-moves
        /// to already be a MultiFn.
        /// </summary>
        public static void Register()
        {
            {
                ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod(clojure.lang.Keyword.intern((string)null, "hint-finish-order"), new HintFinishOrderActRule());
            }
        }
    }
}

/// <summary>
/// Builds a single :look-partner-cards move that exposes the cards of the partner of the last
/// on-turn entry's target seat.
/// </summary>
public class LookPartnerCardsActRule : clojure.lang.RestFn
{
    internal static clojure.lang.Keyword OnTurnKey;
    internal static clojure.lang.Keyword TargetPosKey;
    internal static clojure.lang.Keyword PlayerCountKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword RulesKey;
    internal static clojure.lang.Keyword LabelKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Keyword AutoKey;
    internal static clojure.lang.Keyword PartnerPosKey;
    internal static clojure.lang.Keyword LookPartnerCardsKey;
    internal static clojure.lang.Var PartnerPosVar;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var WrapNonInteractVar;
    internal static clojure.lang.Var LastVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;

    static LookPartnerCardsActRule()
    {
        {
            OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
            TargetPosKey = clojure.lang.Keyword.intern((string)null, "target-pos");
            PlayerCountKey = clojure.lang.Keyword.intern((string)null, "player-count");
            PosKey = clojure.lang.Keyword.intern((string)null, "pos");
            ActKey = clojure.lang.Keyword.intern((string)null, "act");
            RulesKey = clojure.lang.Keyword.intern((string)null, "rules");
            LabelKey = clojure.lang.Keyword.intern((string)null, "label");
            CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
            PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
            AutoKey = clojure.lang.Keyword.intern((string)null, "auto");
            PartnerPosKey = clojure.lang.Keyword.intern((string)null, "partner-pos");
            LookPartnerCardsKey = clojure.lang.Keyword.intern((string)null, "look-partner-cards");
            PartnerPosVar = clojure.lang.RT.var("nornerio.gd.core", "partner-pos");
            NthVar = clojure.lang.RT.var("clojure.core", "nth");
            WrapNonInteractVar = clojure.lang.RT.var("nornerio.gd", "wrap-non-interact");
            LastVar = clojure.lang.RT.var("clojure.core", "last");
            SeqVar = clojure.lang.RT.var("clojure.core", "seq");
            IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        }

    }

    public LookPartnerCardsActRule()
    {
    }

    /// <summary>
    /// Ignores the caller's pos: the move's :pos is the :target-pos of the last on-turn entry, and
    /// the partner seat comes from partner-pos given the rule's :player-count and that target. The
    /// partner's cards go into :cards, and the one-move vector passes through wrap-non-interact
    /// with the rules.
    /// </summary>
    public object invokeTyped(object state, object pos, object act, clojure.lang.ISeq rest)
    {
        {
            object source = state;
            object sourceIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(source);
            object stateMap = (sourceIsSeq is bool ? (bool)sourceIsSeq : sourceIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)source)): source;
            object rules = clojure.lang.RT.get(stateMap, RulesKey);
            object onTurn = clojure.lang.RT.get(stateMap, OnTurnKey);
            object players = clojure.lang.RT.get(stateMap, PlayersKey);
            // The last on-turn entry is read by keyword lookup with no seq-to-map step, so a null
            // or empty on-turn gives a null target.
            object targetPos = ((clojure.lang.IFn)TargetPosKey).invoke(((clojure.lang.IFn)LastVar.getRawRoot()).invoke(onTurn));
            // :player-count is read straight from rules by keyword lookup; only state itself was
            // converted from a seq above.
            object partnerPos = ((clojure.lang.IFn)PartnerPosVar.getRawRoot()).invoke(((clojure.lang.IFn)PlayerCountKey).invoke(rules), targetPos);
            // Uses the same null-tolerant lookup as the other rules: a partner seat outside
            // players gives null cards.
            object partnerCards = ((clojure.lang.IFn)CardsKey).invoke(((clojure.lang.IFn)NthVar.getRawRoot()).invoke(players, partnerPos, null));
            return ((clojure.lang.IFn)WrapNonInteractVar.getRawRoot()).invoke(rules, clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(ActKey, LookPartnerCardsKey, PosKey, targetPos, PartnerPosKey, partnerPos, CardsKey, partnerCards, LabelKey, AutoKey)));
        }
    }

    /// <summary>
    /// Forwards to invokeTyped; rest is cast but never used.
    /// </summary>
    public override object doInvoke(object state, object pos, object act, object rest)
    {
        return invokeTyped(state, pos, act, (clojure.lang.ISeq)rest);
    }

    /// <summary>
    /// Three or more arguments are accepted.
    /// </summary>
    public override bool HasArity(int i)
    {
        {
            if (i < 3)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Marks three leading arguments as fixed for RestFn.
    /// </summary>
    public override int getRequiredArity()
    {
        {
            return 3;
        }
    }
}

namespace nornerio
{
    /// <summary>
    /// Registration hook for the :look-partner-cards rule.
    /// </summary>
    public static class gd_expr_41
    {
        /// <summary>
        /// Installs a LookPartnerCardsActRule under :look-partner-cards on the act-available-moves
        /// multimethod.
        /// </summary>
        public static void Register()
        {
            {
                ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod(clojure.lang.Keyword.intern((string)null, "look-partner-cards"), new LookPartnerCardsActRule());
            }
        }
    }
}

/// <summary>
/// Builds a single :show-hand-cards move carrying the full hand of seat pos.
/// </summary>
public class ShowHandCardsActRule : clojure.lang.RestFn
{
    internal static clojure.lang.Keyword ShowHandCardsKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword RulesKey;
    internal static clojure.lang.Keyword LabelKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Keyword AutoKey;
    internal static clojure.lang.Var NthVar;
    internal static clojure.lang.Var WrapNonInteractVar;

    static ShowHandCardsActRule()
    {
        {
            ShowHandCardsKey = clojure.lang.Keyword.intern((string)null, "show-hand-cards");
            PosKey = clojure.lang.Keyword.intern((string)null, "pos");
            ActKey = clojure.lang.Keyword.intern((string)null, "act");
            RulesKey = clojure.lang.Keyword.intern((string)null, "rules");
            LabelKey = clojure.lang.Keyword.intern((string)null, "label");
            CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
            PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
            AutoKey = clojure.lang.Keyword.intern((string)null, "auto");
            NthVar = clojure.lang.RT.var("clojure.core", "nth");
            WrapNonInteractVar = clojure.lang.RT.var("nornerio.gd", "wrap-non-interact");
        }

    }

    public ShowHandCardsActRule()
    {
    }

    /// <summary>
    /// Reads :rules and :players by keyword lookup on state with no seq conversion, so a seq state
    /// gives null rules and null players, and a missing seat gives null :cards. Example: pos 0 with
    /// players [{:cards c}] gives [{:pos 0, :act :show-hand-cards, :cards c, :label :auto}],
    /// wrapped together with the rules.
    /// </summary>
    public object invokeTyped(object state, object pos, object act, clojure.lang.ISeq rest)
    {
        {
            return ((clojure.lang.IFn)WrapNonInteractVar.getRawRoot()).invoke(((clojure.lang.IFn)RulesKey).invoke(state), clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(PosKey, pos, ActKey, ShowHandCardsKey, CardsKey, ((clojure.lang.IFn)CardsKey).invoke(((clojure.lang.IFn)NthVar.getRawRoot()).invoke(((clojure.lang.IFn)PlayersKey).invoke(state), pos, null)), LabelKey, AutoKey)));
        }
    }

    /// <summary>
    /// Forwards to invokeTyped with rest cast to ISeq.
    /// </summary>
    public override object doInvoke(object state, object pos, object act, object rest)
    {
        return invokeTyped(state, pos, act, (clojure.lang.ISeq)rest);
    }

    /// <summary>
    /// Three or more arguments are accepted.
    /// </summary>
    public override bool HasArity(int i)
    {
        {
            if (i < 3)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Marks three leading arguments as fixed for RestFn.
    /// </summary>
    public override int getRequiredArity()
    {
        {
            return 3;
        }
    }
}

namespace nornerio
{
    /// <summary>
    /// Registration hook for the :show-hand-cards rule.
    /// </summary>
    public static class gd_expr_42
    {
        /// <summary>
        /// Installs a ShowHandCardsActRule under :show-hand-cards.
        /// </summary>
        public static void Register()
        {
            {
                ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod(clojure.lang.Keyword.intern((string)null, "show-hand-cards"), new ShowHandCardsActRule());
            }
        }
    }
}

/// <summary>
/// Builds a single :declare-end move that records finish orders, the winning camp and the
/// double-down flag, all computed from players and the rule's camps.
/// </summary>
public class DeclareEndActRule : clojure.lang.RestFn
{
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword FinishOrderKey;
    internal static clojure.lang.Keyword CampsKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword RulesKey;
    internal static clojure.lang.Keyword WinCampKey;
    internal static clojure.lang.Keyword DeclareEndKey;
    internal static clojure.lang.Keyword LabelKey;
    internal static clojure.lang.Keyword DoubleDownKey;
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Keyword AutoKey;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var FinishOrdersVar;
    internal static clojure.lang.Var WinCampVar;
    internal static clojure.lang.Var DoubleDownVar;

    static DeclareEndActRule()
    {
        {
            PosKey = clojure.lang.Keyword.intern((string)null, "pos");
            FinishOrderKey = clojure.lang.Keyword.intern((string)null, "finish-order");
            CampsKey = clojure.lang.Keyword.intern((string)null, "camps");
            ActKey = clojure.lang.Keyword.intern((string)null, "act");
            RulesKey = clojure.lang.Keyword.intern((string)null, "rules");
            WinCampKey = clojure.lang.Keyword.intern((string)null, "win-camp");
            DeclareEndKey = clojure.lang.Keyword.intern((string)null, "declare-end");
            LabelKey = clojure.lang.Keyword.intern((string)null, "label");
            DoubleDownKey = clojure.lang.Keyword.intern((string)null, "double-down?");
            PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
            AutoKey = clojure.lang.Keyword.intern((string)null, "auto");
            SeqVar = clojure.lang.RT.var("clojure.core", "seq");
            IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
            FinishOrdersVar = clojure.lang.RT.var("nornerio.gd.core", "finish-orders");
            WinCampVar = clojure.lang.RT.var("nornerio.gd.core", "win-camp");
            DoubleDownVar = clojure.lang.RT.var("nornerio.gd.core", "double-down?");
        }

    }

    public DeclareEndActRule()
    {
    }

    /// <summary>
    /// The result vector is returned without wrap-non-interact. finish-orders is called twice on
    /// the same players value: once for the :finish-order entry and once as input to double-down?
    /// together with the winning camp.
    /// </summary>
    public clojure.lang.APersistentVector invokeTyped(object state, object pos, object act, clojure.lang.ISeq rest)
    {
        {
            object source = state;
            object sourceIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(source);
            object stateMap = (sourceIsSeq is bool ? (bool)sourceIsSeq : sourceIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)source)): source;
            object rules = clojure.lang.RT.get(stateMap, RulesKey);
            object players = clojure.lang.RT.get(stateMap, PlayersKey);
            // Computed once from players and the :camps of rules, then used both for :win-camp and
            // for the double-down? call, so both entries refer to the same winner.
            object winCamp = ((clojure.lang.IFn)WinCampVar.getRawRoot()).invoke(players, ((clojure.lang.IFn)CampsKey).invoke(rules));
            return (clojure.lang.APersistentVector)clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(PosKey, pos, ActKey, DeclareEndKey, LabelKey, AutoKey, FinishOrderKey, ((clojure.lang.IFn)FinishOrdersVar.getRawRoot()).invoke(players), WinCampKey, winCamp, DoubleDownKey, ((clojure.lang.IFn)DoubleDownVar.getRawRoot()).invoke(((clojure.lang.IFn)FinishOrdersVar.getRawRoot()).invoke(players), winCamp)));
        }
    }

    /// <summary>
    /// Forwards to invokeTyped; rest is never read.
    /// </summary>
    public override object doInvoke(object state, object pos, object act, object rest)
    {
        return invokeTyped(state, pos, act, (clojure.lang.ISeq)rest);
    }

    /// <summary>
    /// Three or more arguments are accepted.
    /// </summary>
    public override bool HasArity(int i)
    {
        {
            if (i < 3)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Marks three leading arguments as fixed for RestFn.
    /// </summary>
    public override int getRequiredArity()
    {
        {
            return 3;
        }
    }
}

namespace nornerio
{
    /// <summary>
    /// Registration hook for the :declare-end rule.
    /// </summary>
    public static class gd_expr_43
    {
        /// <summary>
        /// Installs a DeclareEndActRule under :declare-end.
        /// </summary>
        public static void Register()
        {
            {
                ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod(clojure.lang.Keyword.intern((string)null, "declare-end"), new DeclareEndActRule());
            }
        }
    }
}

/// <summary>
/// Fallback method for dispatch values with no registered rule. It only checks that the act is
/// permitted by the rules and produces no automatic moves.
/// </summary>
public class DefaultActRule : clojure.lang.RestFn
{
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword RulesKey;
    internal static clojure.lang.Keyword AllowActsKey;
    internal static clojure.lang.Keyword ReasonKey;
    internal static clojure.lang.Keyword UnknownActKey;
    internal static clojure.lang.Var ExInfoVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;

    static DefaultActRule()
    {
        {
            PosKey = clojure.lang.Keyword.intern((string)null, "pos");
            ActKey = clojure.lang.Keyword.intern((string)null, "act");
            RulesKey = clojure.lang.Keyword.intern((string)null, "rules");
            AllowActsKey = clojure.lang.Keyword.intern((string)null, "allow-acts");
            ReasonKey = clojure.lang.Keyword.intern((string)null, "reason");
            UnknownActKey = clojure.lang.Keyword.intern((string)null, "unknown-act");
            ExInfoVar = clojure.lang.RT.var("clojure.core", "ex-info");
            SeqVar = clojure.lang.RT.var("clojure.core", "seq");
            IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        }

    }

    public DefaultActRule()
    {
    }

    /// <summary>
    /// Looks up act in the rules' :allow-acts with RT.get, so either a map keyed by act or a set of
    /// acts works. A missing entry, null or false means not allowed and throws. Example: with
    /// allow-acts {:play true}, act :play returns the empty vector, while act :pass throws with
    /// data {:reason :unknown-act, :pos pos, :act :pass}.
    /// </summary>
    public clojure.lang.APersistentVector invokeTyped(object state, object pos, object act, clojure.lang.ISeq rest)
    {
        {
            object source = state;
            object sourceIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(source);
            bool isSeq;
            // Applies the same Clojure truthiness test as the other rules, written out as
            // branches: only false and null are false.
            if (!(sourceIsSeq is bool))
            {
                isSeq = sourceIsSeq != null;
            }
            else
            {
                isSeq = (bool)sourceIsSeq;
            }

            object converted;
            if (!isSeq)
            {
                converted = source;
            }
            else
            {
                converted = clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)source));
            }

            object stateMap = converted;
            object rules = clojure.lang.RT.get(stateMap, RulesKey);
            // :allow-acts is taken from rules by keyword lookup without seq conversion; null rules
            // gives null here and the act is treated as not allowed.
            object allowed = clojure.lang.RT.get(((clojure.lang.IFn)AllowActsKey).invoke(rules), act);
            bool isAllowed;
            if (!(allowed is bool))
            {
                isAllowed = allowed != null;
            }
            else
            {
                isAllowed = (bool)allowed;
            }

            if (!isAllowed)
            {
                // ex-info returns an exception object typed as object, so it is cast to
                // System.Exception before being thrown.
                throw (System.Exception)((clojure.lang.IFn)ExInfoVar.getRawRoot()).invoke("unknown act", clojure.lang.RT.mapUniqueKeys(ReasonKey, UnknownActKey, PosKey, pos, ActKey, act));
            }

            // The shared empty vector signals that an allowed act has no automatic follow-up
            // moves.
            return clojure.lang.PersistentVector.EMPTY;
        }
    }

    public override object doInvoke(object state, object pos, object act, object rest)
    {
        return invokeTyped(state, pos, act, (clojure.lang.ISeq)rest);
    }

    public override bool HasArity(int i)
    {
        {
            if (i < 3)
            {
                return false;
            }

            return true;
        }
    }

    public override int getRequiredArity()
    {
        {
            return 3;
        }
    }
}

namespace nornerio
{
    /// <summary>
    /// Registration hook for the fallback rule.
    /// </summary>
    public static class gd_expr_44
    {
        /// <summary>
        /// Registers under :default, the dispatch value a MultiFn falls back to when no method
        /// matches, unless the multimethod was defined with a different default.
        /// </summary>
        public static void Register()
        {
            {
                ((clojure.lang.MultiFn)clojure.lang.RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod(clojure.lang.Keyword.intern((string)null, "default"), new DefaultActRule());
            }
        }
    }
}

/// <summary>
/// Two-argument function bound as nornerio.gd/allow-acts. It returns the entry for pos in the
/// state's :next-acts, or null when either the map or the entry is missing.
/// </summary>
public class AllowActsFunction : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword NextActsKey;

    static AllowActsFunction()
    {
        {
            NextActsKey = clojure.lang.Keyword.intern((string)null, "next-acts");
        }

    }

    public AllowActsFunction()
    {
    }

    /// <summary>
    /// :next-acts is read by keyword lookup directly on state, with no seq conversion. Example:
    /// state {:next-acts {0 [:play :pass]}} and pos 0 give [:play :pass]; pos 3 gives null.
    /// </summary>
    public override object invoke(object state, object pos)
    {
        {
            return clojure.lang.RT.get(((clojure.lang.IFn)NextActsKey).invoke(state), pos);
        }
    }

    /// <summary>
    /// Only exactly two arguments are accepted; AFunction's other invoke overloads throw an arity
    /// error.
    /// </summary>
    public override bool HasArity(int i)
    {
        {
            if (i != 2)
            {
                return false;
            }

            return true;
        }
    }
}

namespace nornerio
{
    /// <summary>
    /// Registration hook that defines the allow-acts var.
    /// </summary>
    public static class gd_expr_45
    {
        /// <summary>
        /// Binds the var root to a fresh AllowActsFunction, then replaces the var's metadata with a
        /// map marking it private and carrying its arglists, doc string and source location.
        /// verify-act reads this root on every call, so this must run before verify-act is used.
        /// </summary>
        public static void Register()
        {
            {
                // RT.var creates the var if it does not exist yet, so binding works even if
                // nothing else has defined allow-acts.
                clojure.lang.Var allowActsVar = clojure.lang.RT.var("nornerio.gd", "allow-acts");
                allowActsVar.bindRoot(new AllowActsFunction());
                allowActsVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] { clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "pos")) }), clojure.lang.Keyword.intern((string)null, "doc"), "指定位置当前允许执行的动作", clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "start-line"), 619, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 623, clojure.lang.Keyword.intern((string)null, "end-column"), 18), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 619, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
            }
        }
    }
}

/// <summary>
/// Checks a move map against the acts allowed for its seat and hands the result to
/// nornerio.gd/assert-ex.
/// </summary>
public class VerifyActFunction : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword InvalidActKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword AllowActsKey;
    internal static clojure.lang.Keyword ReasonKey;
    internal static clojure.lang.Var SetVar;
    internal static clojure.lang.Var AllowActsVar;
    internal static clojure.lang.Var AssertExVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var IsSeqVar;

    static VerifyActFunction()
    {
        {
            InvalidActKey = clojure.lang.Keyword.intern((string)null, "invalid-act");
            PosKey = clojure.lang.Keyword.intern((string)null, "pos");
            ActKey = clojure.lang.Keyword.intern((string)null, "act");
            AllowActsKey = clojure.lang.Keyword.intern((string)null, "allow-acts");
            ReasonKey = clojure.lang.Keyword.intern((string)null, "reason");
            SetVar = clojure.lang.RT.var("clojure.core", "set");
            AllowActsVar = clojure.lang.RT.var("nornerio.gd", "allow-acts");
            AssertExVar = clojure.lang.RT.var("nornerio.gd", "assert-ex");
            SeqVar = clojure.lang.RT.var("clojure.core", "seq");
            IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
        }

    }

    public VerifyActFunction()
    {
    }

    /// <summary>
    /// Destructures :pos and :act from move, which may be a map or a seq of keys and values. It
    /// then turns allow-acts(state, pos) into a set and calls the set with act, which yields act
    /// when present and null otherwise. That value, together with a data map that includes the
    /// allowed set, goes to assert-ex, whose result is returned. Example: allowed [:play :pass] and
    /// act :hint give null and #{:play :pass}.
    /// </summary>
    public override object invoke(object state, object move)
    {
        {
            object source = move;
            object sourceIsSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(source);
            object moveMap = (sourceIsSeq is bool ? (bool)sourceIsSeq : sourceIsSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((clojure.lang.ISeq)source)): source;
            object pos = clojure.lang.RT.get(moveMap, PosKey);
            object act = clojure.lang.RT.get(moveMap, ActKey);
            // The set of null is the empty set, so a seat with no :next-acts entry allows nothing
            // and every act yields null here.
            object allowActs = ((clojure.lang.IFn)SetVar.getRawRoot()).invoke(((clojure.lang.IFn)AllowActsVar.getRawRoot()).invoke(state, pos));
            // The data map carries :reason :invalid-act plus pos, act and the allowed set, so a
            // failed check reports what was permitted.
            return ((clojure.lang.IFn)AssertExVar.getRawRoot()).invoke(((clojure.lang.IFn)allowActs).invoke(act), clojure.lang.RT.mapUniqueKeys(ReasonKey, InvalidActKey, PosKey, pos, ActKey, act, AllowActsKey, allowActs));
        }
    }

    /// <summary>
    /// Only exactly two arguments, state and move, are accepted.
    /// </summary>
    public override bool HasArity(int i)
    {
        {
            if (i != 2)
            {
                return false;
            }

            return true;
        }
    }
}

namespace nornerio
{
    /// <summary>
    /// Registration hook that defines the verify-act var.
    /// </summary>
    public static class gd_expr_46
    {
        /// <summary>
        /// Binds the var root to a new VerifyActFunction and sets metadata marking it private, with
        /// arglists that show state and a move destructured by :pos and :act, plus a doc string and
        /// source location.
        /// </summary>
        public static void Register()
        {
            {
                // Found or created by name; the binding below replaces any earlier root.
                clojure.lang.Var verifyActVar = clojure.lang.RT.var("nornerio.gd", "verify-act");
                verifyActVar.bindRoot(new VerifyActFunction());
                verifyActVar.setMeta((clojure.lang.IPersistentMap)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[] { clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "keys"), clojure.lang.RT.vector(clojure.lang.Symbol.intern((string)null, "pos"), clojure.lang.Symbol.intern((string)null, "act")))) }), clojure.lang.Keyword.intern((string)null, "doc"), "检查当前要执行的动作是否是被允许的", clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "start-line"), 625, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 629, clojure.lang.Keyword.intern((string)null, "end-column"), 87), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 625, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"));
            }
        }
    }
}
