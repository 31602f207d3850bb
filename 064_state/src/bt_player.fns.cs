/*
 * Holds helper functions around player state and turn order. CardsToBTPlayerFn rebuilds a player
 * from a map, record or alternating key/value seq. It replaces every card of its combination with
 * unknown-card and passes the same flags and types-def back into bt-player. PassEnabledCheck
 * combines pass-enabled? on the state's rules with whether the first on-table combination is
 * non-empty. AppendPairReducer collects [item pos] pairs into a vector and can restart it on
 * demand, and NextPositionFn advances a seat index cyclically. The remaining classes resolve their
 * keywords and Vars once in static constructors and dispatch by arity, reading each Var's root at
 * call time.
 */
using clojure.lang;

public class CardsToBTPlayerFn : global::clojure.lang.AFunction {
    internal static readonly global::clojure.lang.Keyword CombiKey;

    internal static readonly global::clojure.lang.Keyword PenaltyCardKey;

    internal static readonly global::clojure.lang.Keyword PenaltySingleKey;

    internal static readonly global::clojure.lang.Keyword CardsKey;

    internal static readonly global::clojure.lang.Keyword TypesDefKey;

    internal static readonly global::clojure.lang.Var BtPlayerVar;

    internal static readonly global::clojure.lang.Var UnknownCardVar;

    internal static readonly global::clojure.lang.Var SeqVar;

    internal static readonly global::clojure.lang.Var MapVar;

    internal static readonly global::clojure.lang.Var SeqPredicateVar;
    static CardsToBTPlayerFn() {
        CombiKey = global::clojure.lang.Keyword.intern(null, "combi");
        PenaltyCardKey = global::clojure.lang.Keyword.intern(null, "penalty-card?");
        PenaltySingleKey = global::clojure.lang.Keyword.intern(null, "penalty-single?");
        CardsKey = global::clojure.lang.Keyword.intern(null, "cards");
        TypesDefKey = global::clojure.lang.Keyword.intern(null, "types-def");
        BtPlayerVar = (global::clojure.lang.RT.var("norsavel.big-two.state", "bt-player"));
        UnknownCardVar = (global::clojure.lang.RT.var("norsavel.poker-utils.card", "unknown-card"));
        SeqVar = (global::clojure.lang.RT.var("clojure.core", "seq"));
        MapVar = (global::clojure.lang.RT.var("clojure.core", "map"));
        SeqPredicateVar = (global::clojure.lang.RT.var("clojure.core", "seq?"));
        }

    public override object invoke(object player) {
            object isSeq;
            object fields;
            object combi;
            object penaltySingle;
            object penaltyCard;
            object cards;
        // seq? is checked first because a player can arrive as a flat seq of keys and values
        // rather than as a map.
        isSeq = ((global::clojure.lang.IFn)(CardsToBTPlayerFn.SeqPredicateVar.getRawRoot())).invoke(player);
        // PersistentHashMap.create pairs up alternating items, e.g. (:combi c :penalty-card? true)
        // becomes {:combi c, :penalty-card? true}; a map or record passes through as is.
        fields = (isSeq is bool ? (bool)isSeq : isSeq != null) ? global::clojure.lang.PersistentHashMap.create(((global::clojure.lang.ISeq)(((global::clojure.lang.IFn)(CardsToBTPlayerFn.SeqVar.getRawRoot())).invoke(player)))) : player;
        combi = global::clojure.lang.RT.get(fields,CardsToBTPlayerFn.CombiKey);
        penaltySingle = global::clojure.lang.RT.get(fields,CardsToBTPlayerFn.PenaltySingleKey);
        penaltyCard = global::clojure.lang.RT.get(fields,CardsToBTPlayerFn.PenaltyCardKey);
        // map is lazy, so each card is mapped to unknown-card only when bt-player consumes the
        // sequence; if the combination has no :cards, map gets nil and yields an empty sequence.
        cards = ((global::clojure.lang.IFn)(CardsToBTPlayerFn.MapVar.getRawRoot())).invoke(CardsToBTPlayerFn.UnknownCardVar.getRawRoot(),((global::clojure.lang.IFn)(CardsToBTPlayerFn.CardsKey)).invoke(combi));
        // Arguments go in the order cards, penalty-single, penalty-card, types-def, the same order
        // BTPlayerFromCardsFn reads its options, and the combination's own types-def is reused so
        // the rebuilt combination is classified the same way.
        return ((global::clojure.lang.IFn)(CardsToBTPlayerFn.BtPlayerVar.getRawRoot())).invoke(cards,penaltySingle,penaltyCard,((global::clojure.lang.IFn)(CardsToBTPlayerFn.TypesDefKey)).invoke(combi));
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

public class EmptyCombiPredicate : global::clojure.lang.AFunction {
    /// <summary>
    /// The Var root is read on each call, so this simply forwards to the current empty-combi?
    /// definition.
    /// </summary>
    internal static readonly global::clojure.lang.Var EmptyCombiVar;
    static EmptyCombiPredicate() {
        EmptyCombiVar = global::clojure.lang.RT.var("norsavel.big-two.combination", "empty-combi?");
        }

    public override object invoke(object combi) {
        return ((global::clojure.lang.IFn)(EmptyCombiPredicate.EmptyCombiVar.getRawRoot())).invoke(combi);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

public partial class RulesPassCheck : global::clojure.lang.AFunction, global::Magic.Function<bool,object> {
    internal static readonly global::clojure.lang.Keyword PassKey;

    internal static readonly global::clojure.lang.Keyword TypesDefKey;

    internal static readonly global::clojure.lang.Var SomeVar;
    static RulesPassCheck() {
        PassKey = global::clojure.lang.Keyword.intern(null, "pass");
        TypesDefKey = global::clojure.lang.Keyword.intern(null, "types-def");
        SomeVar = global::clojure.lang.RT.var("clojure.core", "some");
        }

    /// <summary>
    /// The bool returned by invokeTyped is boxed here for untyped callers.
    /// </summary>
    public override object invoke(object rules) {
        return invokeTyped(rules);
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

public class PassEnabledCheck : global::clojure.lang.AFunction {
    internal static readonly global::clojure.lang.Keyword OnTableKey;

    internal static readonly global::clojure.lang.Keyword RulesKey;

    internal static readonly global::clojure.lang.Var FirstVar;

    internal static readonly global::clojure.lang.Var NotVar;

    internal static readonly global::clojure.lang.Var EmptyCombiVar;

    internal static readonly global::clojure.lang.Var PassEnabledVar;
    static PassEnabledCheck() {
        OnTableKey = global::clojure.lang.Keyword.intern(null, "on-table");
        RulesKey = global::clojure.lang.Keyword.intern(null, "rules");
        FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
        NotVar = global::clojure.lang.RT.var("clojure.core", "not");
        EmptyCombiVar = global::clojure.lang.RT.var("norsavel.big-two.combination", "empty-combi?");
        PassEnabledVar = global::clojure.lang.RT.var("norsavel.big-two.state", "pass-enabled?");
        }

    /// <summary>
    /// The result is nil or false when the rules do not allow passing; otherwise it is true only if
    /// the first :on-table entry is not an empty combination.
    /// </summary>
    public override object invoke(object state) {
            object enabled;
            object emptyCombi;
            object result;
        // The :rules keyword is applied to state as a lookup function, so a state without :rules
        // sends nil to pass-enabled?.
        enabled = ((global::clojure.lang.IFn)(PassEnabledCheck.PassEnabledVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(PassEnabledCheck.RulesKey)).invoke(state));
        // A falsy result is returned unchanged, so callers may get nil rather than false.
        if (!(enabled is bool ? (bool)enabled : enabled != null)) {
            result = enabled;
        } else {
            emptyCombi = ((global::clojure.lang.IFn)(PassEnabledCheck.EmptyCombiVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(PassEnabledCheck.FirstVar.getRawRoot())).invoke(((global::clojure.lang.IFn)(PassEnabledCheck.OnTableKey)).invoke(state)));
            // The empty-combi? result is inverted and normalized, so any truthy result becomes
            // false and nil or false becomes true.
            result = !(emptyCombi is bool ? (bool)emptyCombi : emptyCombi != null) ? (object)true : (object)false;
        }
        return result;
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}

public partial class CombinationMessageFn : global::clojure.lang.AFunction {
    /// <summary>
    /// These Vars are resolved once; the three-argument body reads them through invokeTyped.
    /// </summary>
    internal static readonly global::clojure.lang.Var NthVar;

    internal static readonly global::clojure.lang.Var PrStrVar;

    internal static readonly global::clojure.lang.Var IncVar;

    internal static readonly global::clojure.lang.Var StrVar;

    internal static readonly global::clojure.lang.Var BtCombinationVar;

    internal static readonly global::clojure.lang.Var FnilVar;

    internal static readonly global::clojure.lang.Var EqualsVar;

    internal static readonly global::clojure.lang.Var DecVar;

    internal static readonly global::clojure.lang.Var PassVar;

    internal static readonly global::clojure.lang.Var LessVar;
    static CombinationMessageFn() {
        NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
        PrStrVar = global::clojure.lang.RT.var("clojure.core", "pr-str");
        IncVar = global::clojure.lang.RT.var("clojure.core", "inc");
        StrVar = global::clojure.lang.RT.var("clojure.core", "str");
        BtCombinationVar = global::clojure.lang.RT.var("norsavel.big-two.combination", "bt-combination");
        FnilVar = global::clojure.lang.RT.var("clojure.core", "fnil");
        EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
        DecVar = global::clojure.lang.RT.var("clojure.core", "dec");
        PassVar = global::clojure.lang.RT.var("norsavel.big-two.state", "pass?");
        LessVar = global::clojure.lang.RT.var("clojure.core", "<");
        }

    /// <summary>
    /// Forwards player, position and context unchanged to the typed overload.
    /// </summary>
    public override object invoke(object player, object position, object context) {
        return invokeTyped(player,position,context);
    }
    public override bool HasArity(int arity) {
        if (arity != 3) {
            return false;
        }
        return true;
    }
}

public class AppendPairReducer : global::clojure.lang.AFunction {
    internal static readonly global::clojure.lang.Var ConjVar;
    static AppendPairReducer() {
        ConjVar = global::clojure.lang.RT.var("clojure.core", "conj");
        }

    /// <summary>
    /// A truthy restart discards acc and starts from an empty vector, and a nil acc also starts
    /// from empty; e.g. acc [[a 0]], item b, pos 1 gives [[a 0] [b 1]] without restart and [[b 1]]
    /// with restart.
    /// </summary>
    public override object invoke(object acc, object item, object pos, object restart) {
            global::clojure.lang.IFn conj;
            object target;
        conj = (global::clojure.lang.IFn)AppendPairReducer.ConjVar.getRawRoot();
        if (!(restart is bool ? (bool)restart : restart != null)) {
            target = (acc is bool ? (bool)acc : acc != null) ? acc : global::clojure.lang.PersistentVector.EMPTY;
        } else {
            target = global::clojure.lang.PersistentVector.EMPTY;
        }
        // Each item is stored together with its position as a two-element vector.
        return conj.invoke(target,global::clojure.lang.RT.vector(new object[] {item,pos}));
    }
    public override bool HasArity(int arity) {
        if (arity != 4) {
            return false;
        }
        return true;
    }
}

public class NextPositionFn : global::clojure.lang.AFunction {
    internal static readonly global::clojure.lang.Var IncVar;

    internal static readonly global::clojure.lang.Var EqualsVar;

    internal static readonly global::clojure.lang.Var DecVar;
    static NextPositionFn() {
        IncVar = global::clojure.lang.RT.var("clojure.core", "inc");
        EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
        DecVar = global::clojure.lang.RT.var("clojure.core", "dec");
        }

    public override object invoke(object pos, object playerCount) {
            object isLast;
        // Wraps to 0 after the last seat: with playerCount 4, position 3 gives 0 and position 1
        // gives 2; comparison uses clojure.core/= on pos and playerCount minus one.
        isLast = ((global::clojure.lang.IFn)(NextPositionFn.EqualsVar.getRawRoot())).invoke(pos,((global::clojure.lang.IFn)(NextPositionFn.DecVar.getRawRoot())).invoke(playerCount));
        return (isLast is bool ? (bool)isLast : isLast != null) ? (object)0L : ((global::clojure.lang.IFn)(NextPositionFn.IncVar.getRawRoot())).invoke(pos);
    }
    public override bool HasArity(int arity) {
        if (arity != 2) {
            return false;
        }
        return true;
    }
}
