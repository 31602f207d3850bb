/*
 * Defines part of the norsavel.big-two namespace as Clojure vars on the CLR. Static helper classes
 * bind function objects into the vars advance, game-over?, next-act and possible-plays-combi, with
 * arglists and doc metadata, and two of them register clojure.spec fspecs for game-over? and
 * next-act. Each AFunction subclass resolves the vars it depends on once, in its static
 * constructor, but reads their roots with getRawRoot on every call. A var can therefore be bound
 * after a function that uses it is constructed, but it must be bound before that function is
 * invoked. Game state travels as a Clojure map, and keyword lookups such as :next-pos and :rules
 * pull fields out of it; the last three classes are small predicates over keyed maps that forward
 * to norsavel.big-two.specs.validation.
 */
using norsavel;
using Magic;

namespace norsavel {
    public static class big_two_expr_10 {
        /// <summary>
        /// Binds a new AdvanceMoveFunction as the root of norsavel.big-two/advance, replacing any
        /// earlier root. It then attaches metadata whose only arglist is one map destructured with
        /// :keys state, pos and cards, so callers pass a single map rather than three positional
        /// arguments.
        /// </summary>
        public static void DeclareAdvanceVar() {
            var __var = clojure.lang.RT.var("norsavel.big-two", "advance") as clojure.lang.Var;
            __var.bindRoot((object)new AdvanceMoveFunction());
            // The :arglists and :doc entries are what tools such as clojure.repl/doc read; they do
            // not affect how the function is called.
            __var.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "state"), (object)clojure.lang.Symbol.intern((string)null, "pos"), (object)clojure.lang.Symbol.intern((string)null, "cards"))))}), clojure.lang.Keyword.intern((string)null, "doc"), "Makes a move.\n  Returns a new [[BTGameState]] given the:\n  - `state`, current state of the game\n  - `pos` of the player\n  - `cards`, cards played.", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "start-line"), (object)107, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)120, clojure.lang.Keyword.intern((string)null, "end-column"), (object)40), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)107, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc")));
        }
    }
}

namespace norsavel {
    public static class big_two_expr_11 {
        /// <summary>
        /// Registers an fspec under the symbol norsavel.big-two/game-over? through spec's def-impl,
        /// passing both the quoted form (used when spec describes or explains a failure) and the
        /// built spec object. The args spec is a cat with one element tagged :state that must
        /// satisfy the registry's state spec, and the return must satisfy :state/game-over?.
        /// cat-impl receives three one-element vectors: tags, predicates and forms. The :fn slot of
        /// fspec-impl is nil, so no relation between argument and result is checked.
        /// </summary>
        public static void DefineGameOverSpec() {
            (clojure.lang.RT.@var("clojure.spec.alpha", "def-impl").getRawRoot() as clojure.lang.IFn).invoke((object)clojure.lang.Symbol.intern("norsavel.big-two", "game-over?"), (object)clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{clojure.lang.Symbol.intern("clojure.spec.alpha", "fspec"), clojure.lang.Keyword.intern((string)null, "args"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"), clojure.lang.Keyword.intern((string)null, "state"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state")}), clojure.lang.Keyword.intern((string)null, "ret"), clojure.lang.Keyword.intern("state", "game-over?")}), (object)(clojure.lang.RT.@var("clojure.spec.alpha", "fspec-impl").getRawRoot() as clojure.lang.IFn).invoke((object)(clojure.lang.RT.@var("clojure.spec.alpha", "spec-impl").getRawRoot() as clojure.lang.IFn).invoke((object)clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"), clojure.lang.Keyword.intern((string)null, "state"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state")}), (object)(clojure.lang.RT.@var("clojure.spec.alpha", "cat-impl").getRawRoot() as clojure.lang.IFn).invoke((object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Keyword.intern((string)null, "state")), (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state")), (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"))), (object)null, (object)null), (object)clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"), clojure.lang.Keyword.intern((string)null, "state"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state")}), (object)(clojure.lang.RT.@var("clojure.spec.alpha", "spec-impl").getRawRoot() as clojure.lang.IFn).invoke((object)clojure.lang.Keyword.intern("state", "game-over?"), (object)clojure.lang.Keyword.intern("state", "game-over?"), (object)null, (object)null), (object)clojure.lang.Keyword.intern("state", "game-over?"), (object)null, (object)null, (object)null));
        }
    }
}

/// <summary>
/// Implements game-over? by asking norsavel.big-two.state/-winner about the state and treating any
/// truthy answer as game over. invokeTyped gives an unboxed bool for typed callers, and invoke
/// gives the boxed form.
/// </summary>
public class GameOverFunction : clojure.lang.AFunction, Magic.Function<bool, object> {
    /// <summary>
    /// Resolved once in the static constructor; the root is read again on each call, so rebinding
    /// -winner takes effect without rebuilding this object.
    /// </summary>
    internal static clojure.lang.Var WinnerVar;

    static GameOverFunction() {
        WinnerVar = clojure.lang.RT.var("norsavel.big-two.state", "-winner") as clojure.lang.Var;
    }

    public GameOverFunction() {
    }

    public bool invokeTyped(object state) {
        // booleanCast follows Clojure truthiness: a winner of 0 gives true, because only nil and
        // false are falsy; a nil winner gives false.
        return clojure.lang.RT.booleanCast((WinnerVar.getRawRoot() as clojure.lang.IFn).invoke(state));
    }

    public override object invoke(object state) {
        // Returns the shared Constants.True or Constants.False, so Clojure callers always receive
        // a boxed Boolean.
        return invokeTyped(state) ? (object)Constants.True : (object)Constants.False;
    }

    /// <summary>
    /// Only the one-argument form exists, so any other count reports false.
    /// </summary>
    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

namespace norsavel {
    public static class big_two_expr_12 {
        public static void DeclareGameOverVar() {
            var __var = clojure.lang.RT.var("norsavel.big-two", "game-over?") as clojure.lang.Var;
            __var.bindRoot((object)new GameOverFunction());
            __var.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "state"))}), clojure.lang.Keyword.intern((string)null, "doc"), "Returns true if the game is over, false otherwise.", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "start-line"), (object)126, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)129, clojure.lang.Keyword.intern((string)null, "end-column"), (object)36), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)126, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc")));
        }
    }
}

namespace norsavel {
    public static class big_two_expr_13 {
        /// <summary>
        /// Same construction as the game-over? spec: one argument tagged :state, checked against
        /// the registry state spec, and a return checked against :state/next-act. No :fn check is
        /// given. Registering an fspec does not change calls by itself; it only takes effect when
        /// something such as instrumentation or a spec check uses it.
        /// </summary>
        public static void DefineNextActSpec() {
            (clojure.lang.RT.@var("clojure.spec.alpha", "def-impl").getRawRoot() as clojure.lang.IFn).invoke((object)clojure.lang.Symbol.intern("norsavel.big-two", "next-act"), (object)clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{clojure.lang.Symbol.intern("clojure.spec.alpha", "fspec"), clojure.lang.Keyword.intern((string)null, "args"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"), clojure.lang.Keyword.intern((string)null, "state"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state")}), clojure.lang.Keyword.intern((string)null, "ret"), clojure.lang.Keyword.intern("state", "next-act")}), (object)(clojure.lang.RT.@var("clojure.spec.alpha", "fspec-impl").getRawRoot() as clojure.lang.IFn).invoke((object)(clojure.lang.RT.@var("clojure.spec.alpha", "spec-impl").getRawRoot() as clojure.lang.IFn).invoke((object)clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"), clojure.lang.Keyword.intern((string)null, "state"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state")}), (object)(clojure.lang.RT.@var("clojure.spec.alpha", "cat-impl").getRawRoot() as clojure.lang.IFn).invoke((object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Keyword.intern((string)null, "state")), (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state")), (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state"))), (object)null, (object)null), (object)clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"), clojure.lang.Keyword.intern((string)null, "state"), clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "state")}), (object)(clojure.lang.RT.@var("clojure.spec.alpha", "spec-impl").getRawRoot() as clojure.lang.IFn).invoke((object)clojure.lang.Keyword.intern("state", "next-act"), (object)clojure.lang.Keyword.intern("state", "next-act"), (object)null, (object)null), (object)clojure.lang.Keyword.intern("state", "next-act"), (object)null, (object)null, (object)null));
        }
    }
}

/// <summary>
/// Chooses the kind of the next act: the :none keyword once the game is over, and the :play keyword
/// otherwise.
/// </summary>
public class NextActFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PlayKeyword;
    internal static clojure.lang.Keyword NoneKeyword;
    internal static clojure.lang.Var GameOverVar;

    static NextActFunction() {
        NextActFunction.PlayKeyword = clojure.lang.Keyword.intern((string)null, "play") as clojure.lang.Keyword;
        NextActFunction.NoneKeyword = clojure.lang.Keyword.intern((string)null, "none") as clojure.lang.Keyword;
        // Calls game-over? through its var rather than through GameOverFunction directly, so
        // rebinding norsavel.big-two/game-over? also changes this result. DeclareGameOverVar must
        // have bound that var before the first call.
        NextActFunction.GameOverVar = clojure.lang.RT.var("norsavel.big-two", "game-over?") as clojure.lang.Var;
    }

    public NextActFunction() {
    }

    public override clojure.lang.Keyword invokeTyped(object state) {
        object i = (GameOverVar.getRawRoot() as clojure.lang.IFn).invoke(state);
        // Uses Clojure truthiness: a Boolean counts by its value, and any other non-null value
        // counts as true. For example, false or nil gives :play, while true gives :none.
        return (((i is bool) ? ((bool)i) : (i != null))) ? NextActFunction.NoneKeyword : NextActFunction.PlayKeyword;
    }

    public override object invoke(object state) {
        // Returns the keyword itself; no boxing step is needed because a keyword is already an
        // object.
        return invokeTyped(state);
    }

    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

namespace norsavel {
    public static class big_two_expr_14 {
        public static void DeclareNextActVar() {
            var __var = clojure.lang.RT.var("norsavel.big-two", "next-act") as clojure.lang.Var;
            __var.bindRoot((object)new NextActFunction());
            __var.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "state"))}), clojure.lang.Keyword.intern((string)null, "doc"), "Returns next act type.", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "start-line"), (object)135, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)140, clojure.lang.Keyword.intern((string)null, "end-column"), (object)12), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)135, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc")));
        }
    }
}

/// <summary>
/// Filter predicate that keeps a combination only when -break-rules?, called with the captured
/// state and that combination, gives a falsy answer.
/// </summary>
public class NotBreakingRulesPredicate : clojure.lang.AFunction, Magic.Function<bool, object> {
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var BreakRulesVar;
    /// <summary>
    /// The game state the predicate checks against. The creator assigns it right after
    /// construction, and it must be set before the first call, because invokeTyped passes it as the
    /// first argument to -break-rules?.
    /// </summary>
    internal object state;

    static NotBreakingRulesPredicate() {
        NotVar = clojure.lang.RT.var("clojure.core", "not") as clojure.lang.Var;
        BreakRulesVar = clojure.lang.RT.var("norsavel.big-two.state", "-break-rules?") as clojure.lang.Var;
    }

    public NotBreakingRulesPredicate() {
    }

    public bool invokeTyped(object i) {
        object @as = (BreakRulesVar.getRawRoot() as clojure.lang.IFn).invoke(state, i);
        // For example, if -break-rules? returns nil or false, the result is true and the
        // combination is kept; any other value, such as true, drops it.
        return !(((@as is bool) ? ((bool)@as) : (@as != null)) ? true : false);
    }

    public override object invoke(object i) {
        // Boxes the result through the shared Constants values so that filter receives a Boolean
        // object.
        return invokeTyped(i) ? (object)Constants.True : (object)Constants.False;
    }

    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Lists the plays open to a player. It returns nil when it is not that player's turn. Otherwise it
/// takes the candidate combinations from the player's hand against the table, optionally adds a
/// pass combination, and filters out every combination that breaks the rules.
/// </summary>
public class PossiblePlaysCombiFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword NextPosKeyword;
    internal static clojure.lang.Keyword RulesKeyword;
    internal static clojure.lang.Keyword TypesDefKeyword;
    internal static clojure.lang.Var HandOfVar;
    internal static clojure.lang.Var EqualsVar;
    internal static clojure.lang.Var NotVar;
    internal static clojure.lang.Var FilterVar;
    internal static clojure.lang.Var ConcatVar;
    internal static clojure.lang.Var PossiblePlaysVar;
    internal static clojure.lang.Var BtCombinationVar;
    internal static clojure.lang.Var BreakRulesVar;
    internal static clojure.lang.Var OnTableVar;

    static PossiblePlaysCombiFunction() {
        PossiblePlaysCombiFunction.NextPosKeyword = clojure.lang.Keyword.intern((string)null, "next-pos") as clojure.lang.Keyword;
        PossiblePlaysCombiFunction.RulesKeyword = clojure.lang.Keyword.intern((string)null, "rules") as clojure.lang.Keyword;
        PossiblePlaysCombiFunction.TypesDefKeyword = clojure.lang.Keyword.intern((string)null, "types-def") as clojure.lang.Keyword;
        PossiblePlaysCombiFunction.HandOfVar = clojure.lang.RT.var("norsavel.big-two.state", "-hand-of") as clojure.lang.Var;
        PossiblePlaysCombiFunction.EqualsVar = clojure.lang.RT.var("clojure.core", "=") as clojure.lang.Var;
        PossiblePlaysCombiFunction.NotVar = clojure.lang.RT.var("clojure.core", "not") as clojure.lang.Var;
        PossiblePlaysCombiFunction.FilterVar = clojure.lang.RT.var("clojure.core", "filter") as clojure.lang.Var;
        PossiblePlaysCombiFunction.ConcatVar = clojure.lang.RT.var("clojure.core", "concat") as clojure.lang.Var;
        PossiblePlaysCombiFunction.PossiblePlaysVar = clojure.lang.RT.var("norsavel.big-two.combination", "possible-plays") as clojure.lang.Var;
        PossiblePlaysCombiFunction.BtCombinationVar = clojure.lang.RT.var("norsavel.big-two.combination", "bt-combination") as clojure.lang.Var;
        PossiblePlaysCombiFunction.BreakRulesVar = clojure.lang.RT.var("norsavel.big-two.state", "-break-rules?") as clojure.lang.Var;
        PossiblePlaysCombiFunction.OnTableVar = clojure.lang.RT.var("norsavel.big-two.state", "-on-table") as clojure.lang.Var;
    }

    public PossiblePlaysCombiFunction() {
    }

    public override object invoke(object state, object pos) {
        // The two-argument form defaults the pass flag to true, so the pass combination is
        // included unless a caller asks otherwise.
        return invoke(state, pos, (object)Constants.True);
    }

    public override object invoke(object state, object pos, object i) {
        // Compares pos with (:next-pos state) using clojure.core =, which tests value equality. If
        // the state lacks :next-pos, the lookup yields nil and this test is false unless pos is
        // also nil.
        object @if = (PossiblePlaysCombiFunction.EqualsVar.getRawRoot() as clojure.lang.IFn).invoke(pos, (PossiblePlaysCombiFunction.NextPosKeyword as clojure.lang.IFn).invoke(state));
        object pc;
        if (!(((@if is bool) ? ((bool)@if) : (@if != null)) ? true : false)) {
            // Not this player's turn: the result is nil, which Clojure sequence functions treat as
            // an empty sequence, so callers that iterate it see no plays.
            pc = null;
        } else {
            // Candidate combinations come from possible-plays, given the player's hand from
            // -hand-of and the current table from -on-table.
            object @as = (PossiblePlaysCombiFunction.PossiblePlaysVar.getRawRoot() as clojure.lang.IFn).invoke((PossiblePlaysCombiFunction.HandOfVar.getRawRoot() as clojure.lang.IFn).invoke(state, pos), (PossiblePlaysCombiFunction.OnTableVar.getRawRoot() as clojure.lang.IFn).invoke(state));
            // Builds a combination from the :types-def entry of the state's :rules map and nil.
            // The doc in this var's metadata describes the pass play as the empty combination.
            object by = (PossiblePlaysCombiFunction.BtCombinationVar.getRawRoot() as clojure.lang.IFn).invoke((PossiblePlaysCombiFunction.TypesDefKeyword as clojure.lang.IFn).invoke((PossiblePlaysCombiFunction.RulesKeyword as clojure.lang.IFn).invoke(state)), (object)null);
            object @is = i;
            // When the flag is truthy, concat appends the pass combination as a one-element vector
            // after the candidates, so it comes last. For example, three candidates with pass?
            // true give four items before filtering, while false or nil leaves the three
            // candidates alone.
            object @do = ((((@is is bool) ? ((bool)@is) : (@is != null))) ? (object)(PossiblePlaysCombiFunction.ConcatVar.getRawRoot() as clojure.lang.IFn).invoke(@as, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)by)) : @as);
            clojure.lang.IFn pa = (PossiblePlaysCombiFunction.FilterVar.getRawRoot() as clojure.lang.IFn);
            var pb = new NotBreakingRulesPredicate();
            // The state must be assigned before filter is called, because the predicate reads it
            // on every element.
            pb.state = state;
            // filter is lazy, so -break-rules? runs only as the result is consumed. The pass
            // combination goes through the same check and stays only if the rules allow it.
            pc = pa.invoke((object)pb, @do);
        }
        return pc;
    }

    public override bool HasArity(int i) {
        // Accepts two arguments (default pass flag) or three (explicit flag).
        if (i != 2 && i != 3) {
            return false;
        }
        return true;
    }
}

namespace norsavel {
    public static class big_two_expr_15 {
        /// <summary>
        /// Binds PossiblePlaysCombiFunction to norsavel.big-two/possible-plays-combi. The metadata
        /// marks the var :private, so other namespaces cannot refer to it by name, and lists both
        /// arglists.
        /// </summary>
        public static void DeclarePossiblePlaysCombiVar() {
            var __var = clojure.lang.RT.var("norsavel.big-two", "possible-plays-combi") as clojure.lang.Var;
            __var.bindRoot((object)new PossiblePlaysCombiFunction());
            __var.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "private"), (object)Constants.True, clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[]{(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "state"), (object)clojure.lang.Symbol.intern((string)null, "pos")), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector((object)clojure.lang.Symbol.intern((string)null, "state"), (object)clojure.lang.Symbol.intern((string)null, "pos"), (object)clojure.lang.Symbol.intern((string)null, "pass?"))}), clojure.lang.Keyword.intern((string)null, "doc"), "Determines all the possible plays of a player.\n  Returns a sequence of [[BTCombination]] representing all the possible plays given the:\n  - `state` of the game\n  - `pos` of the player.\n  - `pass?` a flag to include the pass play (empty-combi), default true.\n  The result is ordered by strength from high to low.", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(clojure.lang.Keyword.intern((string)null, "start-line"), (object)142, clojure.lang.Keyword.intern((string)null, "start-column"), (object)2, clojure.lang.Keyword.intern((string)null, "end-line"), (object)157, clojure.lang.Keyword.intern((string)null, "end-column"), (object)67), clojure.lang.Keyword.intern((string)null, "column"), (object)2, clojure.lang.Keyword.intern((string)null, "line"), (object)142, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc")));
        }
    }
}

/// <summary>
/// Checks a keyed map by passing (:players (:state m)) and (:pos m) to
/// valid-pos-lower-than-players? and returns that function's result unconverted.
/// </summary>
public class PosWithinPlayersValidator : clojure.lang.AFunction {
    internal static clojure.lang.Keyword PosKeyword;
    internal static clojure.lang.Keyword StateKeyword;
    internal static clojure.lang.Keyword PlayersKeyword;
    internal static clojure.lang.Var ValidPosLowerThanPlayersVar;

    static PosWithinPlayersValidator() {
        PosWithinPlayersValidator.PosKeyword = clojure.lang.Keyword.intern((string)null, "pos") as clojure.lang.Keyword;
        PosWithinPlayersValidator.StateKeyword = clojure.lang.Keyword.intern((string)null, "state") as clojure.lang.Keyword;
        PosWithinPlayersValidator.PlayersKeyword = clojure.lang.Keyword.intern((string)null, "players") as clojure.lang.Keyword;
        PosWithinPlayersValidator.ValidPosLowerThanPlayersVar = clojure.lang.RT.var("norsavel.big-two.specs.validation", "valid-pos-lower-than-players?") as clojure.lang.Var;
    }

    public PosWithinPlayersValidator() {
    }

    public override object invoke(object i) {
        // Keyword lookups yield nil for missing keys. For example, a map without :state sends nil
        // as the players value, and how that is handled is up to the validation function.
        return (PosWithinPlayersValidator.ValidPosLowerThanPlayersVar.getRawRoot() as clojure.lang.IFn).invoke((PosWithinPlayersValidator.PlayersKeyword as clojure.lang.IFn).invoke((PosWithinPlayersValidator.StateKeyword as clojure.lang.IFn).invoke(i)), (PosWithinPlayersValidator.PosKeyword as clojure.lang.IFn).invoke(i));
    }

    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Wraps clojure.core/coll? as a one-argument function object. It returns coll?'s answer as given,
/// without converting it to a bool.
/// </summary>
public class IsCollectionFunction : clojure.lang.AFunction {
    internal static clojure.lang.Var CollVar;

    static IsCollectionFunction() {
        IsCollectionFunction.CollVar = clojure.lang.RT.var("clojure.core", "coll?") as clojure.lang.Var;
    }

    public IsCollectionFunction() {
    }

    public override object invoke(object value) {
        return (IsCollectionFunction.CollVar.getRawRoot() as clojure.lang.IFn).invoke(value);
    }

    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Takes a map in the :args/:ret shape that clojure.spec gives to an fspec's :fn predicate. It
/// forwards the players from (:state (:args m)), the pos from (:args m) and the whole return value
/// to possible-plays-cards-accurate?.
/// </summary>
public class PossiblePlaysCardsAccurateFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword ArgsKeyword;
    internal static clojure.lang.Keyword RetKeyword;
    internal static clojure.lang.Keyword PosKeyword;
    internal static clojure.lang.Keyword StateKeyword;
    internal static clojure.lang.Keyword PlayersKeyword;
    internal static clojure.lang.Var PossiblePlaysCardsAccurateVar;

    static PossiblePlaysCardsAccurateFunction() {
        PossiblePlaysCardsAccurateFunction.ArgsKeyword = clojure.lang.Keyword.intern((string)null, "args") as clojure.lang.Keyword;
        PossiblePlaysCardsAccurateFunction.RetKeyword = clojure.lang.Keyword.intern((string)null, "ret") as clojure.lang.Keyword;
        PossiblePlaysCardsAccurateFunction.PosKeyword = clojure.lang.Keyword.intern((string)null, "pos") as clojure.lang.Keyword;
        PossiblePlaysCardsAccurateFunction.StateKeyword = clojure.lang.Keyword.intern((string)null, "state") as clojure.lang.Keyword;
        PossiblePlaysCardsAccurateFunction.PlayersKeyword = clojure.lang.Keyword.intern((string)null, "players") as clojure.lang.Keyword;
        PossiblePlaysCardsAccurateFunction.PossiblePlaysCardsAccurateVar = clojure.lang.RT.var("norsavel.big-two.specs.validation", "possible-plays-cards-accurate?") as clojure.lang.Var;
    }

    public PossiblePlaysCardsAccurateFunction() {
    }

    public override object invoke(object i) {
        // :args is looked up twice on the same map, once for the state and once for pos, and both
        // lookups read the same value. If a key is missing, nil flows through to the validation
        // function.
        return (PossiblePlaysCardsAccurateFunction.PossiblePlaysCardsAccurateVar.getRawRoot() as clojure.lang.IFn).invoke((PossiblePlaysCardsAccurateFunction.PlayersKeyword as clojure.lang.IFn).invoke((PossiblePlaysCardsAccurateFunction.StateKeyword as clojure.lang.IFn).invoke((PossiblePlaysCardsAccurateFunction.ArgsKeyword as clojure.lang.IFn).invoke(i))), (PossiblePlaysCardsAccurateFunction.PosKeyword as clojure.lang.IFn).invoke((PossiblePlaysCardsAccurateFunction.ArgsKeyword as clojure.lang.IFn).invoke(i)), (PossiblePlaysCardsAccurateFunction.RetKeyword as clojure.lang.IFn).invoke(i));
    }

    public override bool HasArity(int i) {
        if (i != 1) {
            return false;
        }
        return true;
    }
}
