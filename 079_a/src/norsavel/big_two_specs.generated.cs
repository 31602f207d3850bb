/*
 * Builds a big-two game state from a rules value and checks how individual fields change across a
 * move. SetupFunction passes the rules through extend-rules and turns a seq result into a map. It
 * then optionally shuffles the deck, deals hands, picks a starting position and hands everything
 * to bt-game-state. big_two_expr_8.Register installs a SetupFunction as the root of
 * norsavel.big-two/setup. Each validator takes a map with :args and :ret, reads one field from the
 * pre-move state at [:args :move :state] and from the returned state, and passes both to a
 * predicate in the validation namespace. Every Var is dereferenced with getRawRoot on each call,
 * so rebinding a root changes behaviour without new instances.
 */
using clojure.lang;

/// <summary>
/// Implementation of norsavel.big-two/setup. The Keywords and Vars are interned once in the static
/// constructor and shared by every call.
/// </summary>
public class SetupFunction : AFunction {
    /// <summary>
    /// Option keys read from the normalized rules map; an absent key makes RT.get return null,
    /// which IsTruthy treats as false.
    /// </summary>
    internal static Keyword OnTurnKey;
    internal static Keyword DeckKey;
    internal static Keyword OnTableKey;
    internal static Keyword NbPlayersKey;
    internal static Keyword ShuffleKey;
    internal static Keyword StartCardKey;
    internal static Keyword StartPosKey;
    /// <summary>
    /// Held as Vars rather than function values and dereferenced with getRawRoot at call time, so a
    /// later bindRoot is picked up; thread-local bindings of these Vars are not seen.
    /// </summary>
    internal static Var SetupHandsVar;
    internal static Var ExtendRulesVar;
    internal static Var BtGameStateVar;
    internal static Var SeqPredicateVar;
    internal static Var ShuffleVar;
    internal static Var SetupStartPosVar;
    internal static Var SeqVar;
    static SetupFunction() {
        OnTurnKey = Keyword.intern(null, "on-turn");
        DeckKey = Keyword.intern(null, "deck");
        OnTableKey = Keyword.intern(null, "on-table");
        NbPlayersKey = Keyword.intern(null, "nb-players");
        ShuffleKey = Keyword.intern(null, "shuffle?");
        StartCardKey = Keyword.intern(null, "start-card");
        StartPosKey = Keyword.intern(null, "start-pos");
        SetupHandsVar = RT.@var("norsavel.big-two", "setup-hands");
        ExtendRulesVar = RT.@var("norsavel.big-two.ruleset", "extend-rules");
        BtGameStateVar = RT.@var("norsavel.big-two.state", "bt-game-state");
        SeqPredicateVar = RT.@var("clojure.core", "seq?");
        ShuffleVar = RT.@var("clojure.core", "shuffle");
        SetupStartPosVar = RT.@var("norsavel.big-two", "setup-start-pos");
        SeqVar = RT.@var("clojure.core", "seq");
    }
    public SetupFunction() {
    }
    /// <summary>
    /// Follows Clojure truthiness: only null and Boolean false are falsey, so 0L, empty strings and
    /// empty collections all count as true.
    /// </summary>
    private static bool IsTruthy(object value) {
        return value is bool ? (bool)value : value != null;
    }
    public override object invoke(object rules) {
        object extended = ((IFn)ExtendRulesVar.getRawRoot()).invoke(rules);
        // A seq result such as (:shuffle? true :nb-players 4) is read as alternating keys and
        // values and built into a hash map, the same way keyword-argument destructuring would see
        // it; a map or nil result is used unchanged.
        object options = IsTruthy(((IFn)SeqPredicateVar.getRawRoot()).invoke(extended))
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)extended))
            : extended;
        object shuffle = RT.get(options, ShuffleKey);
        object nbPlayers = RT.get(options, NbPlayersKey);
        object deck = RT.get(options, DeckKey);
        object onTable = RT.get(options, OnTableKey);
        object onTurn = RT.get(options, OnTurnKey);
        object startPos = RT.get(options, StartPosKey);
        object startCard = RT.get(options, StartCardKey);
        // Without a truthy :shuffle? the deck keeps its given order, so dealing is repeatable.
        object cards = IsTruthy(shuffle) ? ((IFn)ShuffleVar.getRawRoot()).invoke(deck) : deck;
        // The start card is passed to setup-hands as well as to setup-start-pos below, so both see
        // the same value, including null when it is unset.
        object hands = ((IFn)SetupHandsVar.getRawRoot()).invoke(cards, nbPlayers, startCard);
        object position;
        // Position precedence: an explicit :start-pos wins, then any truthy :on-table forces
        // position 0, and only otherwise is the start position derived from the dealt hands and
        // the start card.
        if (IsTruthy(startPos)) {
            position = startPos;
        } else {
            // 0L is truthy under IsTruthy, so the test on the next line selects it whenever
            // :on-table was truthy. Example: start-pos nil and on-table [cards 1] give position 0,
            // and setup-start-pos is not called.
            object tablePosition = IsTruthy(onTable) ? (object)0L : null;
            position = IsTruthy(tablePosition) ? tablePosition : ((IFn)SetupStartPosVar.getRawRoot()).invoke(hands, startCard);
        }
        // The full options map is passed as the last argument, so keys this method never reads
        // still reach bt-game-state. The literals 0L and false are the same on every call.
        return ((IFn)BtGameStateVar.getRawRoot()).invoke(hands, onTable, onTurn, position, 0L, Magic.Constants.False, options);
    }
    /// <summary>
    /// Only the single-argument form is accepted, matching the one invoke override.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
namespace norsavel
{
    public static class big_two_expr_8
    {
        public static void Register() {
            // Binds the setup root to a fresh SetupFunction and attaches the arglists and doc
            // metadata that the REPL and doc tools read. Call this before anything resolves
            // norsavel.big-two/setup.
            Var setupVar = RT.@var("norsavel.big-two", "setup");
            // Each call binds a new instance and replaces any earlier root; callers that already
            // hold the old function object keep using it.
            setupVar.bindRoot(new SetupFunction());
            // The arglists entry, ([rules]), matches the single arity accepted by HasArity.
            setupVar.setMeta(RT.mapUniqueKeys(new object[] {
                Keyword.intern(null, "arglists"), PersistentList.create(new object[] { RT.vector(new object[] { Symbol.intern(null, "rules") }) }),
                Keyword.intern(null, "doc"), "setup of a big two game state.\n  Returns a [[BTGameState]].\n  setup options can be specified to overwrite the `rule/default-rules`.\n    - `rand-card-id?` whether use random string to generate unique ids for every cards\n    - `shuffle?`     if we need to shuffle the cards\n    - `deck`         cards to deal\n    - `custom-str-cards` string cards to generate deck.\n    - `nb-players`   how many players in the game\n    - `types-def`    a vector of the types to be used\n    - `start-pos`    first player to act\n    - `on-table`     to start the game with specific table setup [cards pass-cnt].\n    - `on-turn`      to start the game with specific on-turn setup [[cards pos] [cards pos] ...].\n    - `start-card`   card that must be played as first move (ignored if `start-pos` or `on-table` specified)\n    - `penalty-card` gives penalty if held by a player at the end of the game.\n    - `score-strategy` strategy of score.",
                Keyword.intern(null, "source-span"), RT.mapUniqueKeys(new object[] {
                    Keyword.intern(null, "start-line"), 68,
                    Keyword.intern(null, "start-column"), 2,
                    Keyword.intern(null, "end-line"), 91,
                    Keyword.intern(null, "end-column"), 80 }),
                Keyword.intern(null, "column"), 2,
                Keyword.intern(null, "line"), 68,
                Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc" }));
        }
    }
}
/// <summary>
/// Checks that :next-pos moved as the validation predicate requires, comparing the pre-move state's
/// value with the returned state's value; the predicate's result is returned unchanged.
/// </summary>
public class NextPosAdvanceValidator : AFunction {
    internal static Keyword ArgsKey;
    internal static Keyword RetKey;
    internal static Keyword NextPosKey;
    internal static Keyword MoveKey;
    internal static Keyword StateKey;
    internal static Var AdvanceNextPosAccurateVar;
    static NextPosAdvanceValidator() {
        ArgsKey = Keyword.intern(null, "args");
        RetKey = Keyword.intern(null, "ret");
        NextPosKey = Keyword.intern(null, "next-pos");
        MoveKey = Keyword.intern(null, "move");
        StateKey = Keyword.intern(null, "state");
        AdvanceNextPosAccurateVar = RT.@var("norsavel.big-two.specs.validation", "advance-next-pos-accurate?");
    }
    public NextPosAdvanceValidator() {
    }
    public override object invoke(object i) {
        // Keyword invocation looks the key up in a map; a missing key gives null, and looking up a
        // key on null also gives null, so a malformed input reaches the predicate as nulls instead
        // of throwing here.
        object state = StateKey.invoke(MoveKey.invoke(ArgsKey.invoke(i)));
        object ret = RetKey.invoke(i);
        return ((IFn)AdvanceNextPosAccurateVar.getRawRoot()).invoke(NextPosKey.invoke(state), NextPosKey.invoke(ret));
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Compares the second element of :on-table before and after the move, the slot the setup doc
/// describes as the pass count in [cards pass-cnt].
/// </summary>
public class PassAdvanceValidator : AFunction {
    internal static Keyword ArgsKey;
    internal static Keyword RetKey;
    internal static Keyword MoveKey;
    internal static Keyword OnTableKey;
    internal static Keyword StateKey;
    internal static Var SecondVar;
    internal static Var AdvancePassAccurateVar;
    static PassAdvanceValidator() {
        ArgsKey = Keyword.intern(null, "args");
        RetKey = Keyword.intern(null, "ret");
        MoveKey = Keyword.intern(null, "move");
        OnTableKey = Keyword.intern(null, "on-table");
        StateKey = Keyword.intern(null, "state");
        SecondVar = RT.@var("clojure.core", "second");
        AdvancePassAccurateVar = RT.@var("norsavel.big-two.specs.validation", "advance-pass-accurate?");
    }
    public PassAdvanceValidator() {
    }
    public override object invoke(object i) {
        object state = StateKey.invoke(MoveKey.invoke(ArgsKey.invoke(i)));
        object ret = RetKey.invoke(i);
        // second on a null or one-element :on-table yields null, which is passed on to the
        // predicate as is.
        object before = ((IFn)SecondVar.getRawRoot()).invoke(OnTableKey.invoke(state));
        object after = ((IFn)SecondVar.getRawRoot()).invoke(OnTableKey.invoke(ret));
        return ((IFn)AdvancePassAccurateVar.getRawRoot()).invoke(before, after);
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// Passes the whole :on-table value from both states, so the predicate sees cards and pass count
/// together.
/// </summary>
public class OnTableAdvanceValidator : AFunction {
    internal static Keyword ArgsKey;
    internal static Keyword RetKey;
    internal static Keyword MoveKey;
    internal static Keyword OnTableKey;
    internal static Keyword StateKey;
    internal static Var AdvanceOnTableAccurateVar;
    static OnTableAdvanceValidator() {
        ArgsKey = Keyword.intern(null, "args");
        RetKey = Keyword.intern(null, "ret");
        MoveKey = Keyword.intern(null, "move");
        OnTableKey = Keyword.intern(null, "on-table");
        StateKey = Keyword.intern(null, "state");
        AdvanceOnTableAccurateVar = RT.@var("norsavel.big-two.specs.validation", "advance-on-table-accurate?");
    }
    public OnTableAdvanceValidator() {
    }
    public override object invoke(object i) {
        object state = StateKey.invoke(MoveKey.invoke(ArgsKey.invoke(i)));
        object ret = RetKey.invoke(i);
        return ((IFn)AdvanceOnTableAccurateVar.getRawRoot()).invoke(OnTableKey.invoke(state), OnTableKey.invoke(ret));
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
/// <summary>
/// The only validator here that checks two fields at once. It passes :players from both states
/// along with the first element of :on-table, the cards slot in the doc's layout.
/// </summary>
public class PlayersPassAdvanceValidator : AFunction {
    internal static Keyword ArgsKey;
    internal static Keyword RetKey;
    internal static Keyword MoveKey;
    internal static Keyword OnTableKey;
    internal static Keyword StateKey;
    internal static Keyword PlayersKey;
    internal static Var AdvancePlayersPassAccurateVar;
    internal static Var FirstVar;
    static PlayersPassAdvanceValidator() {
        ArgsKey = Keyword.intern(null, "args");
        RetKey = Keyword.intern(null, "ret");
        MoveKey = Keyword.intern(null, "move");
        OnTableKey = Keyword.intern(null, "on-table");
        StateKey = Keyword.intern(null, "state");
        PlayersKey = Keyword.intern(null, "players");
        AdvancePlayersPassAccurateVar = RT.@var("norsavel.big-two.specs.validation", "advance-players-pass-accurate?");
        FirstVar = RT.@var("clojure.core", "first");
    }
    public PlayersPassAdvanceValidator() {
    }
    public override object invoke(object i) {
        object state = StateKey.invoke(MoveKey.invoke(ArgsKey.invoke(i)));
        object ret = RetKey.invoke(i);
        object playersBefore = PlayersKey.invoke(state);
        object playersAfter = PlayersKey.invoke(ret);
        object cardsBefore = ((IFn)FirstVar.getRawRoot()).invoke(OnTableKey.invoke(state));
        object cardsAfter = ((IFn)FirstVar.getRawRoot()).invoke(OnTableKey.invoke(ret));
        // Argument order is players before, players after, cards before, cards after; the
        // predicate receives them in that order.
        return ((IFn)AdvancePlayersPassAccurateVar.getRawRoot()).invoke(playersBefore, playersAfter, cardsBefore, cardsAfter);
    }
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
