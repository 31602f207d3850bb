/*
 * Computes end-of-hand facts for the eqw game from the state map. DigBottomInfoFn works out the
 * dig combination, cards and multiplier of the last round. ChallengerOrderFn lists the non-boss
 * seats in play order, and NextSequentialPlayerFn walks that list to find who follows a position.
 * NextSequentialPlayerFn reads the order through the challenger-order var, so it relies on
 * core_expr_110 having bound that var first. The eval classes at the end bind the three functions
 * to their vars.
 */
using clojure.lang;

/// <summary>
/// Dig-bottom facts of the last round. When a challenger won it, the main-card types of the
/// winning cards (all their types when no main type is priced) are priced with
/// :dig-combi-&gt;multplier and the dearest one is the dig combination; when the boss won, or no
/// round was won, there is no multiplier.
/// </summary>
public class DigBottomInfoFn : AFunction {
    internal static Keyword BossKey = Keyword.intern(null, "boss");
    internal static Keyword LastRoundKey = Keyword.intern(null, "last-round");
    internal static Keyword WinnerPosKey = Keyword.intern(null, "winner-pos");
    internal static Keyword WinnerCardsKey = Keyword.intern(null, "winner-cards");
    internal static Keyword DigCombiMultiplierKey = Keyword.intern(null, "dig-combi->multplier");
    internal static Keyword LastTurnWinnerPosKey = Keyword.intern(null, "last-turn-winner-pos");
    internal static Keyword LastTurnDigCombiKey = Keyword.intern(null, "last-turn-dig-combi");
    internal static Keyword LastTurnDigCardsKey = Keyword.intern(null, "last-turn-dig-cards");
    internal static Keyword DigMultiplierKey = Keyword.intern(null, "dig-multiplier");
    internal static Var LastTurnMainTypesCardsVar = RT.var("nornerio.eqw.core", "last-turn-main-types-cards");
    internal static Var AllTypesCardsVar = RT.var("nornerio.eqw.core", "all-types-cards");
    internal static Var CardsTypeToCombiVar = RT.var("nornerio.eqw.utils", "cards-type->combi");
    internal static Var CombiMultiplierVar = RT.var("nornerio.eqw.core", "combi-multplier");
    internal static Var SeqVar = RT.var("clojure.core", "seq");
    internal static Var SeqPredVar = RT.var("clojure.core", "seq?");
    public override object invoke(object rawState) {
        // A seq argument, as keyword-style arguments arrive, is turned into a map of alternating
        // keys and values, the way Clojure map destructuring does. For example, (:boss 0
        // :last-round r) becomes {:boss 0, :last-round r}.
        object state = RT.booleanCast(((IFn)SeqPredVar.getRawRoot()).invoke(rawState)) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(rawState)) : rawState;
        object lastRound = RT.get(state, LastRoundKey);
        object winnerPos = RT.get(lastRound, WinnerPosKey);
        // A nil winner, or a winner equal to the boss, ends here. For example, boss 0 and winner 0
        // gives just {:last-turn-winner-pos 0}, with no dig keys at all.
        if (winnerPos == null || Util.equiv(winnerPos, RT.get(state, BossKey))) {
            return RT.mapUniqueKeys(LastTurnWinnerPosKey, winnerPos);
        }
        object winnerCards = RT.get(lastRound, WinnerCardsKey);
        object[] best = Dearest(state, ((IFn)LastTurnMainTypesCardsVar.getRawRoot()).invoke(state, winnerCards));
        // The fallback runs when no main type got a price, including when the winning cards hold
        // no main cards. If it finds none either, the three dig keys in the result are nil.
        if (best[2] == null) {
            best = Dearest(state, ((IFn)AllTypesCardsVar.getRawRoot()).invoke(state, winnerCards));
        }
        return RT.mapUniqueKeys(LastTurnWinnerPosKey, winnerPos, LastTurnDigCombiKey, best[0], LastTurnDigCardsKey, best[1], DigMultiplierKey, best[2]);
    }
    /// <summary>
    /// [combi cards multiplier] of the dearest priced type among a type-&gt;card-groups map.
    /// </summary>
    static object[] Dearest(object state, object types) {
        object[] best = new object[3];
        for (ISeq s = RT.seq(types); s != null; s = s.next()) {
            IMapEntry e = (IMapEntry)s.first();
            // Only the first card group of each type is priced; a type with no groups is skipped.
            object cards = RT.first(e.val());
            if (cards == null) continue;
            object combi = ((IFn)CardsTypeToCombiVar.getRawRoot()).invoke(e.key(), cards);
            object mul = ((IFn)CombiMultiplierVar.getRawRoot()).invoke(combi, RT.get(state, DigCombiMultiplierKey));
            // The comparison is strictly greater, so on a tie the type met first in the map's seq
            // order wins. For example, prices 2, 4, 4 keep the first 4.
            if (mul != null && (best[2] == null || Numbers.gt(mul, best[2]))) {
                best[0] = combi; best[1] = cards; best[2] = mul;
            }
        }
        return best;
    }
    public override bool HasArity(int c) {
        return c == 1;
    }
}

/// <summary>
/// The challengers in play order after the boss: boss 1 of 4 gives [2 3 0].
/// </summary>
public class ChallengerOrderFn : AFunction {
    public override object invoke(object boss, object playersNum) {
        long b = RT.longCast(boss), n = RT.longCast(playersNum);
        // There are n - 1 slots because the boss is left out; a count of 0 or 1 gives an empty
        // vector.
        object[] order = new object[n > 0 ? n - 1 : 0];
        // Seats count on from the boss and wrap around. For example, boss 3 of 4 gives 0, 1, 2.
        for (long i = 1; i < n; i++) order[i - 1] = (b + i) % n;
        return RT.vector(order);
    }
    public override bool HasArity(int c) {
        return c == 2;
    }
}

/// <summary>
/// The challenger after pos in challenger-order (the first one after the boss), nil after the last.
/// </summary>
public class NextSequentialPlayerFn : AFunction {
    internal static Var ChallengerOrderVar = RT.var("nornerio.eqw.core", "challenger-order");
    public override object invoke(object boss, object playersNum, object pos) {
        object order = ((IFn)ChallengerOrderVar.getRawRoot()).invoke(boss, playersNum);
        // The seat after the boss is the first challenger. With a single player the order is empty
        // and this returns nil.
        if (Util.equiv(pos, boss)) return RT.first(order);
        for (ISeq s = RT.seq(order); s != null; s = s.next()) {
            // RT.second of the remaining seq is the seat after pos. In [2 3 0], pos 3 gives 0 and
            // pos 0 gives nil. A pos found in neither place falls through to nil.
            if (Util.equiv(s.first(), pos)) return RT.second(s);
        }
        return null;
    }
    public override bool HasArity(int c) {
        return c == 3;
    }
}

namespace nornerio.eqw {
    public static class core_expr_108 {
        /// <summary>
        /// Binds dig-bottom-info, read by the ending phase.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw.core", "dig-bottom-info");
            v.bindRoot(new DigBottomInfoFn());
            // The arglist is a map destructuring form, {:keys [boss last-round] :as state}, so the
            // function is documented as taking the whole state map.
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "boss"), Symbol.intern(null, "last-round")), Keyword.intern(null, "as"), Symbol.intern(null, "state")))), Keyword.intern(null, "doc"), "挖底信息：最后一轮赢家位置、挖底牌型、挖底牌和挖底倍数"));
        }
    }
    public static class core_expr_109 {
        public static void eval() {
        }
    }
    public static class core_expr_110 {
        /// <summary>
        /// Binds challenger-order.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw.core", "challenger-order");
            v.bindRoot(new ChallengerOrderFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "boss"), Symbol.intern(null, "players-num"))), Keyword.intern(null, "doc"), "庄家之后按出牌顺序排列的闲家位置"));
        }
    }
    public static class core_expr_111 {
        /// <summary>
        /// Binds next-sequential-player.
        /// </summary>
        public static void eval() {
            Var v = RT.var("nornerio.eqw.core", "next-sequential-player");
            v.bindRoot(new NextSequentialPlayerFn());
            v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), RT.list(RT.vector(Symbol.intern(null, "boss"), Symbol.intern(null, "players-num"), Symbol.intern(null, "pos"))), Keyword.intern(null, "doc"), "sequential 模式下 pos 之后的下一个闲家，没有时返回 nil"));
        }
    }
    public static class core_expr_112 {
        public static void eval() {
        }
    }
}
