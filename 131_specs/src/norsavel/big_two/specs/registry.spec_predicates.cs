/*
 * Defines the predicates and spec registrations that check the shape of a card game's state,
 * setup, move, summary, penalty and score maps. Each AFunction subclass resolves its clojure.core
 * vars and keywords once in a static constructor and calls the vars' current roots from invoke.
 * Composite checks call map? first, then contains? for each required key, and stop at the first
 * missing key. Each Define method registers one spec through clojure.spec.alpha/def-impl; those
 * that alias or wrap another spec keyword need it registered first, so they must run after its
 * definition.
 */
using clojure.lang;
using Var = clojure.lang.Var;
using RT = clojure.lang.RT;
using Symbol = clojure.lang.Symbol;

/// <summary>
/// Checks that a value is a map holding every top-level key of the shared game state. Only the
/// presence of each key is tested; the values are left to the per-key specs.
/// </summary>
public class GameStateCheck : AFunction
{
    /// <summary>
    /// Keyword.intern returns one shared instance per name, so these fields are equal to the
    /// :on-turn and other keys in any map built elsewhere.
    /// </summary>
    internal static Keyword OnTurnKey;

    internal static Keyword GameOverKey;

    internal static Keyword NextPosKey;

    internal static Keyword OnTableKey;

    internal static Keyword RulesKey;

    internal static Keyword PlayersKey;

    /// <summary>
    /// The Var objects are cached, not their values; each invoke calls getRawRoot, so the functions
    /// used are whatever contains? and map? are rooted to at call time.
    /// </summary>
    internal static Var ContainsFn;

    internal static Var MapPredicateFn;

    /// <summary>
    /// Runs once, before the first use of GameStateCheck; RT.var only interns the vars here, so no
    /// clojure.core function is called until invoke.
    /// </summary>
    static GameStateCheck()
    {
        GameStateCheck.OnTurnKey = Keyword.intern(null, "on-turn");
        GameStateCheck.GameOverKey = Keyword.intern(null, "game-over?");
        GameStateCheck.NextPosKey = Keyword.intern(null, "next-pos");
        GameStateCheck.OnTableKey = Keyword.intern(null, "on-table");
        GameStateCheck.RulesKey = Keyword.intern(null, "rules");
        GameStateCheck.PlayersKey = Keyword.intern(null, "players");
        GameStateCheck.ContainsFn = RT.var("clojure.core", "contains?");
        GameStateCheck.MapPredicateFn = RT.var("clojure.core", "map?");
    }

    public GameStateCheck()
    {
    }

    /// <summary>
    /// Behaves like a Clojure `and`: returns the first falsy result, or else the last contains?
    /// result. Callers get a Clojure truthy value (true, false or nil), not a CLR bool, so test it
    /// with RT.booleanCast.
    /// </summary>
    public override object invoke(object value)
    {
        // map? comes first so that contains? is never called on something that isn't a map.
        // Without this guard, nil and non-map values could give misleading answers or throw.
        object isMap = ((IFn)GameStateCheck.MapPredicateFn.getRawRoot()).invoke(value);
        // result ends as either the first falsy step value or the final contains? answer, and
        // every branch below assigns it exactly once.
        object result;
        if (RT.booleanCast(isMap))
        {
            // Keys are checked in this fixed order: players, on-table, on-turn, next-pos,
            // game-over?, rules. The first missing key ends the check, so later keys are not
            // looked at.
            object hasPlayers = ((IFn)GameStateCheck.ContainsFn.getRawRoot()).invoke(value, GameStateCheck.PlayersKey);
            if (RT.booleanCast(hasPlayers))
            {
                object hasOnTable = ((IFn)GameStateCheck.ContainsFn.getRawRoot()).invoke(value, GameStateCheck.OnTableKey);
                if (RT.booleanCast(hasOnTable))
                {
                    // contains? tests whether the key is present, not its value. A map holding
                    // :on-turn nil or :game-over? false still passes this step.
                    object hasOnTurn = ((IFn)GameStateCheck.ContainsFn.getRawRoot()).invoke(value, GameStateCheck.OnTurnKey);
                    if (RT.booleanCast(hasOnTurn))
                    {
                        object hasNextPos = ((IFn)GameStateCheck.ContainsFn.getRawRoot()).invoke(value, GameStateCheck.NextPosKey);
                        if (RT.booleanCast(hasNextPos))
                        {
                            object hasGameOver = ((IFn)GameStateCheck.ContainsFn.getRawRoot()).invoke(value, GameStateCheck.GameOverKey);
                            // :rules is the last key checked, so its contains? result becomes the
                            // result of the whole check.
                            result = (RT.booleanCast(hasGameOver) ? ((IFn)GameStateCheck.ContainsFn.getRawRoot()).invoke(value, GameStateCheck.RulesKey) : hasGameOver);
                        }
                        else
                        {
                            result = hasNextPos;
                        }
                    }
                    else
                    {
                        result = hasOnTurn;
                    }
                }
                else
                {
                    result = hasOnTable;
                }
            }
            else
            {
                result = hasPlayers;
            }
        }
        else
        {
            // map? returns false for anything that is not a persistent map, including nil and
            // vectors, so those inputs end here with false.
            result = isMap;
        }
        // For example, a map holding every key but :rules reaches the last contains?, which gives
        // false, while a map missing :players stops at the first test and returns that false.
        return result;
    }

    /// <summary>
    /// Only one argument is accepted, the value being checked, which matches how spec calls a
    /// predicate.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

namespace norsavel.big_two.specs
{
    /// <summary>
    /// Calling Define again replaces the registry entry for :setup/shuffle?, because def-impl
    /// assocs the key into the spec registry.
    /// </summary>
    public static class registry_expr_31
    {
        /// <summary>
        /// The quoted symbol is the form that spec shows in explain output. The third argument is
        /// the predicate that actually runs. boolean? accepts only true and false, so nil is
        /// rejected.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("setup", "shuffle?"), Symbol.intern("clojure.core", "boolean?"), RT.var("clojure.core", "boolean?").getRawRoot());
        }
    }
}

/// <summary>
/// Checks a player count or position against the range set by min-player and max-player.
/// </summary>
public class PlayerRangeCheck : AFunction
{
    /// <summary>
    /// MaxPlayerVar supplies the end bound passed to int-in-range?, and MinPlayerVar below supplies
    /// the start bound.
    /// </summary>
    internal static Var MaxPlayerVar;

    /// <summary>
    /// IntInRangeVar is called with min, max and value in that order, matching int-in-range?'s
    /// start, end and value parameters.
    /// </summary>
    internal static Var IntInRangeVar;

    internal static Var MinPlayerVar;

    /// <summary>
    /// RT.var interns the utils vars even before that namespace loads, so this constructor does not
    /// fail; min-player and max-player only need roots by the first invoke.
    /// </summary>
    static PlayerRangeCheck()
    {
        PlayerRangeCheck.MaxPlayerVar = RT.var("norsavel.big-two.specs.utils", "max-player");
        PlayerRangeCheck.IntInRangeVar = RT.var("clojure.spec.alpha", "int-in-range?");
        PlayerRangeCheck.MinPlayerVar = RT.var("norsavel.big-two.specs.utils", "min-player");
    }

    public PlayerRangeCheck()
    {
    }

    /// <summary>
    /// int-in-range? includes its start and excludes its end, and it rejects values that are not
    /// integers. For example, with a start of 0 and an end of 4 it accepts 0, 1, 2 and 3 but
    /// rejects 4 and 2.5.
    /// </summary>
    public override object invoke(object value)
    {
        // The bounds are read from the var roots on every call, so redefining min-player or
        // max-player takes effect without rebuilding this object.
        return ((IFn)IntInRangeVar.getRawRoot()).invoke(MinPlayerVar.getRawRoot(), MaxPlayerVar.getRawRoot(), value);
    }

    /// <summary>
    /// One argument only, the value under test; the bounds come from the vars, not from extra
    /// parameters.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Holds the vars and keywords for a bounded integer generator for player values. large-integer*
/// takes its :min and :max bounds as inclusive.
/// </summary>
public class PlayerRangeGenFactory : AFunction
{
    /// <summary>
    /// MinKey and MaxKey become the option keys :min and :max of the map handed to large-integer*.
    /// </summary>
    internal static Keyword MinKey;

    internal static Keyword MaxKey;

    internal static Var MaxPlayerGenVar;

    /// <summary>
    /// dec is resolved as a var so that the exclusive player limit can be turned into the inclusive
    /// :max bound when a generator is built.
    /// </summary>
    internal static Var DecVar;

    /// <summary>
    /// large-integer* takes one options map; only :min and :max are set here, so other options keep
    /// the library's defaults.
    /// </summary>
    internal static Var LargeIntegerGenVar;

    internal static Var MinPlayerGenVar;

    /// <summary>
    /// Takes zero arguments, which is the shape with-gen expects from a generator factory.
    /// </summary>
    /// <summary>A generator of player counts: integers from min-player to max-player - 1.</summary>
    public override object invoke()
    {
        // dec lowers max-player by one because large-integer* includes :max while int-in-range?
        // excludes its end. With min-player 2 and max-player 5, both give 2, 3 and 4, so every
        // generated value passes PlayerRangeCheck.
        return ((IFn)LargeIntegerGenVar.getRawRoot()).invoke(RT.mapUniqueKeys(MinKey, MinPlayerGenVar.getRawRoot(), MaxKey, ((IFn)DecVar.getRawRoot()).invoke(MaxPlayerGenVar.getRawRoot())));
    }

    public override bool HasArity(int arity)
    {
        if (arity != 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// These read the same norsavel.big-two.specs.utils vars as PlayerRangeCheck, so the generator
    /// and the range check share one pair of bounds.
    /// </summary>
    static PlayerRangeGenFactory()
    {
        PlayerRangeGenFactory.MinKey = Keyword.intern(null, "min");
        PlayerRangeGenFactory.MaxKey = Keyword.intern(null, "max");
        PlayerRangeGenFactory.MaxPlayerGenVar = RT.var("norsavel.big-two.specs.utils", "max-player");
        PlayerRangeGenFactory.DecVar = RT.var("clojure.core", "dec");
        PlayerRangeGenFactory.LargeIntegerGenVar = RT.var("clojure.spec.gen.alpha", "large-integer*");
        PlayerRangeGenFactory.MinPlayerGenVar = RT.var("norsavel.big-two.specs.utils", "min-player");
    }

    public PlayerRangeGenFactory()
    {
    }
}

namespace norsavel.big_two.specs
{
    public static class registry_expr_33
    {
        /// <summary>
        /// The registered spec is the keyword ::pos itself, so :setup/start-pos resolves through
        /// ::pos on each use; ::pos must already be registered when Define runs, since def-impl
        /// keeps a keyword as an alias only when the registry holds it.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("setup", "start-pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos"));
        }
    }

    public static class registry_expr_34
    {
        /// <summary>
        /// with-gen looks up ::cards at this point, so ::cards must be defined first. constantly
        /// builds a generator factory that ignores its arguments and always returns the cards-cg
        /// value read here, so a later redefinition of cards-cg is not seen by this spec. The
        /// quoted list is only the form shown in explain output.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("setup", "deck"), PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "with-gen"), Keyword.intern("norsavel.big-two.specs.registry", "cards"), PersistentList.create(new object[] { Symbol.intern("clojure.core", "constantly"), Symbol.intern("norsavel.big-two.specs.generators", "cards-cg") }) }), ((IFn)RT.var("clojure.spec.alpha", "with-gen").getRawRoot()).invoke(Keyword.intern("norsavel.big-two.specs.registry", "cards"), ((IFn)RT.var("clojure.core", "constantly").getRawRoot()).invoke(RT.var("norsavel.big-two.specs.generators", "cards-cg").getRawRoot())));
        }
    }

    public static class registry_expr_35
    {
        /// <summary>
        /// Same alias pattern as :setup/start-pos; because the registry stores the keyword,
        /// redefining :state/on-table-cards later also changes what :setup/on-table-cards accepts.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("setup", "on-table-cards"), Keyword.intern("state", "on-table-cards"), Keyword.intern("state", "on-table-cards"));
        }
    }

    public static class registry_expr_36
    {
        /// <summary>
        /// Aliases :state/on-turn-cards, which must be registered before this Define runs.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("setup", "on-turn-cards"), Keyword.intern("state", "on-turn-cards"), Keyword.intern("state", "on-turn-cards"));
        }
    }

    public static class registry_expr_37
    {
        /// <summary>
        /// Aliases a spec under the :combi prefix, so the code defining :combi/types-def has to run
        /// first.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("setup", "types-def"), Keyword.intern("combi", "types-def"), Keyword.intern("combi", "types-def"));
        }
    }

    public static class registry_expr_38
    {
        /// <summary>
        /// Any map passes, including an empty one; map? checks neither keys nor values, so nil and
        /// vectors fail while everything inside a map is accepted.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("setup", "start-card"), Symbol.intern("clojure.core", "map?"), RT.var("clojure.core", "map?").getRawRoot());
        }
    }

    public static class registry_expr_39
    {
        /// <summary>
        /// Same open map check as :setup/start-card; the symbol clojure.core/map? is only what
        /// explain shows, while the root fetched here does the checking.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("setup", "penalty-card"), Symbol.intern("clojure.core", "map?"), RT.var("clojure.core", "map?").getRawRoot());
        }
    }
}

/// <summary>
/// Wraps clojure.core/map? as a one-argument predicate. The wrapper returns whatever map? returns.
/// </summary>
public class SetupMapPredicate : AFunction
{
    /// <summary>
    /// RT.var returns the same interned Var on each call, so this field and the map? fields of the
    /// other classes all point at one clojure.core/map? var.
    /// </summary>
    internal static Var MapPredicateVar1;

    static SetupMapPredicate()
    {
        MapPredicateVar1 = RT.var("clojure.core", "map?");
    }

    public SetupMapPredicate()
    {
    }

    public override object invoke(object value)
    {
        // map? is true only for values implementing IPersistentMap, so a .NET Dictionary fails
        // even though it holds key-value pairs.
        return ((IFn)MapPredicateVar1.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Only map? is applied and no key is tested, so this accepts exactly what SetupMapPredicate
/// accepts.
/// </summary>
public class SetupKeysPredicate : AFunction
{
    internal static Var MapPredicateVar2;

    static SetupKeysPredicate()
    {
        // Points at the same interned map? var as SetupMapPredicate's field; the two classes
        // differ only in name.
        MapPredicateVar2 = RT.var("clojure.core", "map?");
    }

    public SetupKeysPredicate()
    {
    }

    public override object invoke(object value)
    {
        return ((IFn)MapPredicateVar2.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

namespace norsavel.big_two.specs
{
    public static class registry_expr_41
    {
        /// <summary>
        /// :move/pos aliases ::pos just as :setup/start-pos does, so both keys accept the same
        /// values and follow any redefinition of ::pos.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("move", "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos"), Keyword.intern("norsavel.big-two.specs.registry", "pos"));
        }
    }

    public static class registry_expr_42
    {
        /// <summary>
        /// nilable-impl receives ::cards as both form and spec, plus a nil generator, so nilable's
        /// default generator is used; the spec accepts nil or anything ::cards accepts.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("move", "cards"), PersistentList.create(new object[] { Symbol.intern("clojure.spec.alpha", "nilable"), Keyword.intern("norsavel.big-two.specs.registry", "cards") }), ((IFn)RT.var("clojure.spec.alpha", "nilable-impl").getRawRoot()).invoke(Keyword.intern("norsavel.big-two.specs.registry", "cards"), Keyword.intern("norsavel.big-two.specs.registry", "cards"), null));
        }
    }
}

/// <summary>
/// Same map? wrapper as SetupMapPredicate, with its own static var field; it accepts any map.
/// </summary>
public class MoveMapPredicate : AFunction
{
    internal static Var MapPredicateVar3;

    static MoveMapPredicate()
    {
        MapPredicateVar3 = RT.var("clojure.core", "map?");
    }

    public MoveMapPredicate()
    {
    }

    public override object invoke(object value)
    {
        return ((IFn)MapPredicateVar3.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Tests only whether :state is present as a key. A value that is not a map is not checked for
/// first.
/// </summary>
public class HasStateKeyCheck : AFunction
{
    /// <summary>
    /// The keyword is unqualified, so only :state matches; a namespaced key such as :game/state
    /// would not count.
    /// </summary>
    internal static Keyword StateKey;

    internal static Var ContainsFn2;

    static HasStateKeyCheck()
    {
        HasStateKeyCheck.StateKey = Keyword.intern(null, "state");
        HasStateKeyCheck.ContainsFn2 = RT.var("clojure.core", "contains?");
    }

    public HasStateKeyCheck()
    {
    }

    public override object invoke(object value)
    {
        // contains? on nil gives false and on a vector gives false for a keyword key, but on a
        // number it throws; the combined checks call map? first for that reason.
        return ((IFn)HasStateKeyCheck.ContainsFn2.getRawRoot()).invoke(value, HasStateKeyCheck.StateKey);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class HasPosKeyCheck : AFunction
{
    internal static Keyword PosKey;

    internal static Var ContainsFn3;

    static HasPosKeyCheck()
    {
        // Interned once per type load; PosKey here is the same Keyword instance as PosKey2 and the
        // other :pos fields.
        HasPosKeyCheck.PosKey = Keyword.intern(null, "pos");
        HasPosKeyCheck.ContainsFn3 = RT.var("clojure.core", "contains?");
    }

    public HasPosKeyCheck()
    {
    }

    public override object invoke(object value)
    {
        // True whenever :pos is a key, even when its value is nil or out of range.
        return ((IFn)HasPosKeyCheck.ContainsFn3.getRawRoot()).invoke(value, HasPosKeyCheck.PosKey);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class HasCardsKeyCheck : AFunction
{
    internal static Keyword CardsKey;

    internal static Var ContainsFn4;

    static HasCardsKeyCheck()
    {
        HasCardsKeyCheck.CardsKey = Keyword.intern(null, "cards");
        HasCardsKeyCheck.ContainsFn4 = RT.var("clojure.core", "contains?");
    }

    public HasCardsKeyCheck()
    {
    }

    public override object invoke(object value)
    {
        // Presence only; the value is never looked at, so :cards nil, an empty vector or a number
        // all pass.
        return ((IFn)HasCardsKeyCheck.ContainsFn4.getRawRoot()).invoke(value, HasCardsKeyCheck.CardsKey);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class ValidPlayerMoveCheck : AFunction
{
    /// <summary>
    /// PosKey2, StateKey2 and CardsKey2 are the three keys a move map must carry; the order they
    /// are tested in is set in invoke, not here.
    /// </summary>
    internal static Keyword PosKey2;

    internal static Keyword StateKey2;

    internal static Keyword CardsKey2;

    internal static Var ContainsFn5;

    internal static Var MapPredicateVar4;

    static ValidPlayerMoveCheck()
    {
        ValidPlayerMoveCheck.PosKey2 = Keyword.intern(null, "pos");
        ValidPlayerMoveCheck.StateKey2 = Keyword.intern(null, "state");
        ValidPlayerMoveCheck.CardsKey2 = Keyword.intern(null, "cards");
        ValidPlayerMoveCheck.ContainsFn5 = RT.var("clojure.core", "contains?");
        ValidPlayerMoveCheck.MapPredicateVar4 = RT.var("clojure.core", "map?");
    }

    public ValidPlayerMoveCheck()
    {
    }

    /// <summary>
    /// Requires a map that holds :state, :pos and :cards. It stops at the first key that is missing
    /// and returns the same kind of falsy or truthy value as a Clojure `and`.
    /// </summary>
    public override object invoke(object value)
    {
        object isMap = ((IFn)ValidPlayerMoveCheck.MapPredicateVar4.getRawRoot()).invoke(value);
        object result;
        if (RT.booleanCast(isMap))
        {
            // :state is tested first, so a map without it fails without any lookup of :pos or
            // :cards.
            object hasState = ((IFn)ValidPlayerMoveCheck.ContainsFn5.getRawRoot()).invoke(value, ValidPlayerMoveCheck.StateKey2);
            if (RT.booleanCast(hasState))
            {
                object hasPos = ((IFn)ValidPlayerMoveCheck.ContainsFn5.getRawRoot()).invoke(value, ValidPlayerMoveCheck.PosKey2);
                // The :cards key only has to be present. It may hold nil, which fits the nilable
                // move cards spec above.
                result = (RT.booleanCast(hasPos) ? ((IFn)ValidPlayerMoveCheck.ContainsFn5.getRawRoot()).invoke(value, ValidPlayerMoveCheck.CardsKey2) : hasPos);
            }
            else
            {
                result = hasState;
            }
        }
        else
        {
            result = isMap;
        }
        // For example, {:state s :pos 0} ends with false from the :cards test, and {:pos 0 :cards
        // nil} ends at :state, so :pos is never tested.
        return result;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// A plain map? wrapper; it accepts any map, with or without keys.
/// </summary>
public class RobotMoveMapPredicate : AFunction
{
    internal static Var MapPredicateVar5;

    static RobotMoveMapPredicate()
    {
        MapPredicateVar5 = RT.var("clojure.core", "map?");
    }

    public RobotMoveMapPredicate()
    {
    }

    public override object invoke(object value)
    {
        return ((IFn)MapPredicateVar5.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class RobotMoveHasStateKeyCheck : AFunction
{
    /// <summary>
    /// Same :state presence test as HasStateKeyCheck, with its own copy of the keyword and var.
    /// </summary>
    internal static Keyword StateKey3;

    internal static Var ContainsFn6;

    static RobotMoveHasStateKeyCheck()
    {
        RobotMoveHasStateKeyCheck.StateKey3 = Keyword.intern(null, "state");
        RobotMoveHasStateKeyCheck.ContainsFn6 = RT.var("clojure.core", "contains?");
    }

    public RobotMoveHasStateKeyCheck()
    {
    }

    public override object invoke(object value)
    {
        // Presence test only; a number or string argument makes contains? throw rather than return
        // false.
        return ((IFn)RobotMoveHasStateKeyCheck.ContainsFn6.getRawRoot()).invoke(value, RobotMoveHasStateKeyCheck.StateKey3);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class RobotMoveHasPosKeyCheck : AFunction
{
    internal static Keyword PosKey3;

    internal static Var ContainsFn7;

    static RobotMoveHasPosKeyCheck()
    {
        RobotMoveHasPosKeyCheck.PosKey3 = Keyword.intern(null, "pos");
        RobotMoveHasPosKeyCheck.ContainsFn7 = RT.var("clojure.core", "contains?");
    }

    public RobotMoveHasPosKeyCheck()
    {
    }

    public override object invoke(object value)
    {
        // Returns true or false straight from contains?; it is not combined with map? here.
        return ((IFn)RobotMoveHasPosKeyCheck.ContainsFn7.getRawRoot()).invoke(value, RobotMoveHasPosKeyCheck.PosKey3);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class ValidPosStateCheck : AFunction
{
    /// <summary>
    /// Only :pos and :state are interned here; :cards has no field because this check does not
    /// require it.
    /// </summary>
    internal static Keyword PosKey4;

    internal static Keyword StateKey4;

    internal static Var ContainsFn8;

    internal static Var MapPredicateVar6;

    static ValidPosStateCheck()
    {
        ValidPosStateCheck.PosKey4 = Keyword.intern(null, "pos");
        ValidPosStateCheck.StateKey4 = Keyword.intern(null, "state");
        ValidPosStateCheck.ContainsFn8 = RT.var("clojure.core", "contains?");
        ValidPosStateCheck.MapPredicateVar6 = RT.var("clojure.core", "map?");
    }

    public ValidPosStateCheck()
    {
    }

    /// <summary>
    /// Requires a map holding :state and :pos. Unlike the move check, :cards is not required.
    /// </summary>
    public override object invoke(object value)
    {
        // map? comes first, as in the other composite checks, so nil returns false and contains?
        // is never reached.
        object isMap = ((IFn)ValidPosStateCheck.MapPredicateVar6.getRawRoot()).invoke(value);
        object result;
        if (RT.booleanCast(isMap))
        {
            object hasState = ((IFn)ValidPosStateCheck.ContainsFn8.getRawRoot()).invoke(value, ValidPosStateCheck.StateKey4);
            // Extra keys are ignored, so {:state {} :pos 2 :cards []} passes, while {:state {}}
            // alone returns the false from the :pos test.
            result = (RT.booleanCast(hasState) ? ((IFn)ValidPosStateCheck.ContainsFn8.getRawRoot()).invoke(value, ValidPosStateCheck.PosKey4) : hasState);
        }
        else
        {
            result = isMap;
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

namespace norsavel.big_two.specs
{
    public static class registry_expr_45
    {
        /// <summary>
        /// nat-int? accepts fixed-size integers of zero or more: 0 and 13 pass, while -1, 2.0 and
        /// nil fail.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("norsavel.big-two.specs.registry", "remain-cards-count"), Symbol.intern("clojure.core", "nat-int?"), RT.var("clojure.core", "nat-int?").getRawRoot());
        }
    }
}

/// <summary>
/// Accepts any map; required keys are tested by the separate presence checks.
/// </summary>
public class SummaryPlayerMapPredicate : AFunction
{
    internal static Var MapPredicateVar7;

    static SummaryPlayerMapPredicate()
    {
        MapPredicateVar7 = RT.var("clojure.core", "map?");
    }

    public SummaryPlayerMapPredicate()
    {
    }

    public override object invoke(object value)
    {
        return ((IFn)MapPredicateVar7.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Tests only whether the key is present. A negative or non-numeric count still passes here; ranges
/// are left to the named spec.
/// </summary>
public class HasRemainCardsKeyCheck : AFunction
{
    /// <summary>
    /// Holds the keyword :remain-cards-count, the same key registered with nat-int? above, but here
    /// only its presence counts.
    /// </summary>
    internal static Keyword RemainCardsKey;

    internal static Var ContainsFn9;

    static HasRemainCardsKeyCheck()
    {
        HasRemainCardsKeyCheck.RemainCardsKey = Keyword.intern(null, "remain-cards-count");
        HasRemainCardsKeyCheck.ContainsFn9 = RT.var("clojure.core", "contains?");
    }

    public HasRemainCardsKeyCheck()
    {
    }

    public override object invoke(object value)
    {
        // Also passes for :remain-cards-count nil, since contains? sees the key even when its
        // value is nil.
        return ((IFn)HasRemainCardsKeyCheck.ContainsFn9.getRawRoot()).invoke(value, HasRemainCardsKeyCheck.RemainCardsKey);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class HasPenaltySingleKeyCheck : AFunction
{
    internal static Keyword PenaltySingleKey;

    internal static Var ContainsFn10;

    static HasPenaltySingleKeyCheck()
    {
        HasPenaltySingleKeyCheck.PenaltySingleKey = Keyword.intern(null, "penalty-single?");
        HasPenaltySingleKeyCheck.ContainsFn10 = RT.var("clojure.core", "contains?");
    }

    public HasPenaltySingleKeyCheck()
    {
    }

    public override object invoke(object value)
    {
        // The key name ends in a question mark, so it must match :penalty-single? exactly;
        // :penalty-single would not count.
        return ((IFn)HasPenaltySingleKeyCheck.ContainsFn10.getRawRoot()).invoke(value, HasPenaltySingleKeyCheck.PenaltySingleKey);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class ValidPenaltyMapCheck : AFunction
{
    internal static Keyword RemainCardsKey2;

    internal static Keyword PenaltySingleKey2;

    internal static Var ContainsFn11;

    internal static Var MapPredicateVar8;

    static ValidPenaltyMapCheck()
    {
        ValidPenaltyMapCheck.RemainCardsKey2 = Keyword.intern(null, "remain-cards-count");
        ValidPenaltyMapCheck.PenaltySingleKey2 = Keyword.intern(null, "penalty-single?");
        ValidPenaltyMapCheck.ContainsFn11 = RT.var("clojure.core", "contains?");
        ValidPenaltyMapCheck.MapPredicateVar8 = RT.var("clojure.core", "map?");
    }

    public ValidPenaltyMapCheck()
    {
    }

    /// <summary>
    /// Requires a map that holds both :remain-cards-count and :penalty-single?. A false value under
    /// :penalty-single? still counts as present.
    /// </summary>
    public override object invoke(object value)
    {
        // map? guards both contains? calls, so nil and numbers return false instead of reaching
        // contains?.
        object isMap = ((IFn)ValidPenaltyMapCheck.MapPredicateVar8.getRawRoot()).invoke(value);
        object result;
        if (RT.booleanCast(isMap))
        {
            object hasRemainCards = ((IFn)ValidPenaltyMapCheck.ContainsFn11.getRawRoot()).invoke(value, ValidPenaltyMapCheck.RemainCardsKey2);
            result = (RT.booleanCast(hasRemainCards) ? ((IFn)ValidPenaltyMapCheck.ContainsFn11.getRawRoot()).invoke(value, ValidPenaltyMapCheck.PenaltySingleKey2) : hasRemainCards);
        }
        else
        {
            result = isMap;
        }
        // For example, {:remain-cards-count 3} returns false from the second test, and a vector
        // returns false straight from map?.
        return result;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// coll? is true for lists, vectors, sets and maps, including empty ones. It is false for nil and
/// for strings.
/// </summary>
public class IsCollectionCheck : AFunction
{
    /// <summary>
    /// Caches the var for clojure.core/coll?; FinalScoreCollectionCheck holds another reference to
    /// the same var.
    /// </summary>
    internal static Var CollVar;

    static IsCollectionCheck()
    {
        CollVar = RT.var("clojure.core", "coll?");
    }

    public IsCollectionCheck()
    {
    }

    public override object invoke(object value)
    {
        // Unlike the map checks, any collection passes here, so a vector or set is accepted as
        // well as a map.
        return ((IFn)CollVar.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Map check only; SummaryMapPredicate has no key test of its own.
/// </summary>
public class SummaryMapPredicate : AFunction
{
    internal static Var MapPredicateVar9;

    static SummaryMapPredicate()
    {
        MapPredicateVar9 = RT.var("clojure.core", "map?");
    }

    public SummaryMapPredicate()
    {
    }

    public override object invoke(object value)
    {
        return ((IFn)MapPredicateVar9.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class HasPlayersKeyCheck : AFunction
{
    /// <summary>
    /// The unqualified keyword :players, the same one GameStateCheck tests first.
    /// </summary>
    internal static Keyword PlayersKey2;

    internal static Var ContainsFn12;

    static HasPlayersKeyCheck()
    {
        HasPlayersKeyCheck.PlayersKey2 = Keyword.intern(null, "players");
        HasPlayersKeyCheck.ContainsFn12 = RT.var("clojure.core", "contains?");
    }

    public HasPlayersKeyCheck()
    {
    }

    public override object invoke(object value)
    {
        // Key presence only; an empty collection or nil under :players still returns true.
        return ((IFn)HasPlayersKeyCheck.ContainsFn12.getRawRoot()).invoke(value, HasPlayersKeyCheck.PlayersKey2);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class ValidPlayersMapCheck : AFunction
{
    /// <summary>
    /// Only one key is needed, so this check has a single keyword field beside the two function
    /// vars.
    /// </summary>
    internal static Keyword PlayersKey3;

    internal static Var ContainsFn13;

    internal static Var MapPredicateVar10;

    static ValidPlayersMapCheck()
    {
        ValidPlayersMapCheck.PlayersKey3 = Keyword.intern(null, "players");
        ValidPlayersMapCheck.ContainsFn13 = RT.var("clojure.core", "contains?");
        ValidPlayersMapCheck.MapPredicateVar10 = RT.var("clojure.core", "map?");
    }

    public ValidPlayersMapCheck()
    {
    }

    /// <summary>
    /// Requires only that the value is a map with a :players key. The value under :players is not
    /// checked here.
    /// </summary>
    public override object invoke(object value)
    {
        // Unlike GameStateCheck, only :players is required, so a map missing :rules or :on-turn
        // still passes here.
        object isMap = ((IFn)ValidPlayersMapCheck.MapPredicateVar10.getRawRoot()).invoke(value);
        object result;
        if (RT.booleanCast(isMap))
        {
            result = ((IFn)ValidPlayersMapCheck.ContainsFn13.getRawRoot()).invoke(value, ValidPlayersMapCheck.PlayersKey3);
        }
        else
        {
            // Non-maps return map?'s false and skip contains?, so a vector is rejected here
            // whatever it holds.
            result = isMap;
        }
        return result;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class FinalScoreCollectionCheck : AFunction
{
    internal static Var CollVar2;

    static FinalScoreCollectionCheck()
    {
        CollVar2 = RT.var("clojure.core", "coll?");
    }

    public FinalScoreCollectionCheck()
    {
    }

    public override object invoke(object value)
    {
        // Same coll? test as IsCollectionCheck: nil fails, and any list, vector, set or map
        // passes.
        return ((IFn)CollVar2.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

namespace norsavel.big_two.specs
{
    public static class registry_expr_50
    {
        /// <summary>
        /// :score/rounds accepts any map; no key or value inside it is checked.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("score", "rounds"), Symbol.intern("clojure.core", "map?"), RT.var("clojure.core", "map?").getRawRoot());
        }
    }

    public static class registry_expr_51
    {
        /// <summary>
        /// Same open map spec as :score/rounds, registered under its own key so it can be redefined
        /// separately.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("score", "independence"), Symbol.intern("clojure.core", "map?"), RT.var("clojure.core", "map?").getRawRoot());
        }
    }

    public static class registry_expr_52
    {
        /// <summary>
        /// Uses coll? rather than map?, so a vector or list passes as well as a map, while nil
        /// fails.
        /// </summary>
        public static void Define()
        {
            ((IFn)RT.var("clojure.spec.alpha", "def-impl").getRawRoot()).invoke(Keyword.intern("score", "last-round-detail"), Symbol.intern("clojure.core", "coll?"), RT.var("clojure.core", "coll?").getRawRoot());
        }
    }
}

/// <summary>
/// Returns map?'s boolean directly; unlike the composite checks, no key is required.
/// </summary>
public class ScoreMapPredicate : AFunction
{
    internal static Var MapPredicateVar11;

    static ScoreMapPredicate()
    {
        MapPredicateVar11 = RT.var("clojure.core", "map?");
    }

    public ScoreMapPredicate()
    {
    }

    public override object invoke(object value)
    {
        return ((IFn)MapPredicateVar11.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}

public class ScoreKeysPredicate : AFunction
{
    /// <summary>
    /// Same clojure.core/map? var as ScoreMapPredicate's field, so the two classes accept exactly
    /// the same values.
    /// </summary>
    internal static Var MapPredicateVar12;

    static ScoreKeysPredicate()
    {
        MapPredicateVar12 = RT.var("clojure.core", "map?");
    }

    public ScoreKeysPredicate()
    {
    }

    public override object invoke(object value)
    {
        // Only map? is tested, so any map passes whatever keys it holds.
        return ((IFn)MapPredicateVar12.getRawRoot()).invoke(value);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
