/// <summary>
/// Builds the robot's forced pass for a seat that is following a play. Unless the turn is at its
/// first play, it reads the seat's hand by position and asks can-auto-pass-when-lack?, with the
/// rule setting and the table combination, whether the seat may pass for lack of cards. A truthy
/// answer yields a one-element vector holding a pass labelled :auto. Otherwise it yields nil, so a
/// caller can try other move sources.
/// </summary>
public class AutoPassWhenLackRule : clojure.lang.AFunction {
    internal static clojure.lang.Keyword OnTurnKey;
    internal static clojure.lang.Keyword PosKey;
    internal static clojure.lang.Keyword ActKey;
    internal static clojure.lang.Keyword RulesKey;
    internal static clojure.lang.Keyword AutoPassWhenLackKey;
    internal static clojure.lang.Keyword LabelKey;
    internal static clojure.lang.Keyword CombiTypeKey;
    internal static clojure.lang.Keyword CardsKey;
    internal static clojure.lang.Keyword PlayersKey;
    internal static clojure.lang.Keyword PassKey;
    internal static clojure.lang.Keyword PlayKey;
    internal static clojure.lang.Keyword AutoKey;
    internal static clojure.lang.Var CanAutoPassWhenLackVar;
    internal static clojure.lang.Var NthFn;
    internal static clojure.lang.Var IsSeqFn;
    internal static clojure.lang.Var TurnFirstPlayVar;
    internal static clojure.lang.Var SeqFn;

    /// <summary>
    /// Keywords are interned without a namespace (e.g. :on-turn) and vars are resolved once here;
    /// invoke reads each var's root at call time, so later redefinitions of those functions are
    /// still used.
    /// </summary>
    static AutoPassWhenLackRule() {
        OnTurnKey = clojure.lang.Keyword.intern((string)null, "on-turn");
        PosKey = clojure.lang.Keyword.intern((string)null, "pos");
        ActKey = clojure.lang.Keyword.intern((string)null, "act");
        RulesKey = clojure.lang.Keyword.intern((string)null, "rules");
        AutoPassWhenLackKey = clojure.lang.Keyword.intern((string)null, "auto-pass-when-lack?");
        LabelKey = clojure.lang.Keyword.intern((string)null, "label");
        CombiTypeKey = clojure.lang.Keyword.intern((string)null, "combi-type");
        CardsKey = clojure.lang.Keyword.intern((string)null, "cards");
        PlayersKey = clojure.lang.Keyword.intern((string)null, "players");
        PassKey = clojure.lang.Keyword.intern((string)null, "pass");
        PlayKey = clojure.lang.Keyword.intern((string)null, "play");
        AutoKey = clojure.lang.Keyword.intern((string)null, "auto");
        CanAutoPassWhenLackVar = clojure.lang.RT.var("nornerio.gd.robot", "can-auto-pass-when-lack?");
        NthFn = clojure.lang.RT.var("clojure.core", "nth");
        IsSeqFn = clojure.lang.RT.var("clojure.core", "seq?");
        TurnFirstPlayVar = clojure.lang.RT.var("nornerio.gd.core", "turn-first-play?");
        SeqFn = clojure.lang.RT.var("clojure.core", "seq");
    }
    public AutoPassWhenLackRule() {}

    /// <summary>
    /// robot-auto-pass-when-lack-moves: following a play the seat cannot answer for lack of cards,
    /// the one move is an auto pass.
    /// </summary>
    public override object invoke(object state, object pos, object onTableCombi)
    {
        object rules = clojure.lang.RT.get(state, RulesKey);
        object players = clojure.lang.RT.get(state, PlayersKey);
        // On a turn's first play there is no table combination to follow, so nil is returned
        // before the hand is read.
        if (clojure.lang.RT.booleanCast(((clojure.lang.IFn)TurnFirstPlayVar.getRawRoot()).invoke(players, clojure.lang.RT.get(state, OnTurnKey)))) return null;
        // nth without a default throws when pos lies outside players, so pos must index an
        // existing seat.
        object cards = clojure.lang.RT.get(((clojure.lang.IFn)NthFn.getRawRoot()).invoke(players, pos), CardsKey);
        object lack = ((clojure.lang.IFn)CanAutoPassWhenLackVar.getRawRoot()).invoke(clojure.lang.RT.get(rules, AutoPassWhenLackKey), onTableCombi, cards);
        // A pass is an :act :play move with :combi-type :pass and no cards; the :label :auto entry
        // sets it apart from the plain pass the follower generator builds.
        return clojure.lang.RT.booleanCast(lack)
            ? clojure.lang.RT.vector(clojure.lang.RT.mapUniqueKeys(PosKey, pos, ActKey, PlayKey, CombiTypeKey, PassKey, CardsKey, clojure.lang.PersistentVector.EMPTY, LabelKey, AutoKey))
            : null;
    }
    /// <summary>
    /// Accepts exactly three arguments: state, seat position and table combination.
    /// </summary>
    public override bool HasArity(int m) {
        if (m != 3) {
            return false;
        }
        return true;
    }
}
