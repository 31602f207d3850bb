/// <summary>
/// Finds the player who won the meta-game's final. The options give the players and the meta-game.
/// The players are filtered with a WinnerMatchPredicate bound to that meta-game, and the second
/// element of the first player that matches is returned.
/// </summary>
public class FindWinningPlayerFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword WinnerFinalKey;
    internal static clojure.lang.Keyword WinnerMetaGameKey;
    internal static clojure.lang.Keyword WinnerPlayersKey;
    internal static clojure.lang.Var FirstFnVar;
    internal static clojure.lang.Var SecondVar;
    internal static clojure.lang.Var WinnerFnVar;
    internal static clojure.lang.Var SeqFnVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var SeqEqualsVar;
    internal static clojure.lang.Var SeqPredicateVar;
    static FindWinningPlayerFunction() {
        WinnerFinalKey = clojure.lang.Keyword.intern((string)null, "final");
        WinnerMetaGameKey = clojure.lang.Keyword.intern((string)null, "meta-game");
        WinnerPlayersKey = clojure.lang.Keyword.intern((string)null, "players");
        FirstFnVar = clojure.lang.RT.@var("clojure.core", "first");
        SecondVar = clojure.lang.RT.@var("clojure.core", "second");
        WinnerFnVar = clojure.lang.RT.@var("norsavel.game-protocols.game", "-winner");
        SeqFnVar = clojure.lang.RT.@var("clojure.core", "seq");
        FilterVar = clojure.lang.RT.@var("clojure.core", "filter");
        SeqEqualsVar = clojure.lang.RT.@var("clojure.core", "=");
        SeqPredicateVar = clojure.lang.RT.@var("clojure.core", "seq?");
    }
    public FindWinningPlayerFunction() {
    }
    public override object invoke(object matchArgument) {
        object match = matchArgument;
        object isSeq = ((clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(match);
        // Options may come as a seq of alternating keys and values, as rest keyword arguments do.
        // Such a seq becomes a hash map, so (:players p :meta-game m) turns into {:players p,
        // :meta-game m}. Any other value is used as the lookup target as it stands.
        object options = (isSeq is bool ? (bool)isSeq : isSeq != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqFnVar.getRawRoot()).invoke((clojure.lang.ISeq)match)) : match;
        object players = clojure.lang.RT.@get(options, WinnerPlayersKey);
        object metaGame = clojure.lang.RT.@get(options, WinnerMetaGameKey);
        clojure.lang.IFn second = (clojure.lang.IFn)SecondVar.getRawRoot();
        clojure.lang.IFn first = (clojure.lang.IFn)FirstFnVar.getRawRoot();
        clojure.lang.IFn filter = (clojure.lang.IFn)FilterVar.getRawRoot();
        // Each call gets a fresh predicate, and its MetaGame must be set before filter runs it.
        WinnerMatchPredicate isWinner = new WinnerMatchPredicate();
        isWinner.MetaGame = metaGame;
        // filter is lazy, so players are tested only until the first match. Each player is read as
        // a pair, such as a map entry. When nothing matches, first gives null and second of null
        // is null.
        return second.invoke(first.invoke(filter.invoke(isWinner, players)));
    }
    public override bool HasArity(int arity) {
        if (arity != 1) {
            return false;
        }
        return true;
    }
}
