/*
 * Registers a clojure.spec function spec for norsavel.big-two/robot-play and supplies the compiled
 * predicate that its :fn part runs. When eval runs, def-impl gets the quoted fspec form and a live
 * fspec built from three parts: a one-element cat for :args, the ::cards spec for :ret, and a spec
 * whose predicate is a RobotPlayAccurateFunction instance. During a check, that instance receives
 * one map holding the conformed arguments and the returned value. It digs out the players, the
 * position and the cards, and hands them to the validation function. That function is resolved
 * through a var at every call, so the spec always uses its current definition.
 */
using Clojure = clojure.lang;

/// <summary>
/// The :fn part of the robot-play spec: it receives the conformed map with :args and :ret and
/// checks that the returned cards are accurate for the player.
/// </summary>
public class RobotPlayAccurateFunction : Clojure.AFunction {
    
    /// <summary>
    /// :args is the key under which spec places the conformed argument list in the map it gives a
    /// :fn predicate. The keyword is static, so it is interned once per class rather than on every
    /// check.
    /// </summary>
    internal static Clojure.Keyword ArgsKeyword = Clojure.Keyword.intern(null, "args");

    /// <summary>
    /// Holds the value robot-play returned; it is forwarded untouched as the third argument of the
    /// validation call.
    /// </summary>
    internal static Clojure.Keyword RetKeyword = Clojure.Keyword.intern(null, "ret");

    /// <summary>
    /// Interns :robot-move, the same keyword eval passes to cat-impl as the key of the single
    /// argument, so the conformed args map has exactly this key.
    /// </summary>
    internal static Clojure.Keyword RobotPlayKeyword = Clojure.Keyword.intern(null, "robot-move");

    /// <summary>
    /// :pos is read from the robot-move map itself, not from its :state, so the position checked is
    /// the one carried by the move.
    /// </summary>
    internal static Clojure.Keyword PosKeyword = Clojure.Keyword.intern(null, "pos");

    /// <summary>
    /// Reaches the game state inside the move; of that state, only :players is used here.
    /// </summary>
    internal static Clojure.Keyword StateKeyword = Clojure.Keyword.intern(null, "state");

    /// <summary>
    /// The players collection is passed on unchanged as the first argument of the validation call.
    /// </summary>
    internal static Clojure.Keyword PlayersKeyword = Clojure.Keyword.intern(null, "players");

    /// <summary>
    /// RT.var interns the var when the class loads, even if the validation namespace has not
    /// defined it yet. Its root is read at each invoke, so the function only needs to exist by the
    /// first check, and a redefinition takes effect on the next check without rebuilding the spec.
    /// </summary>
    internal static Clojure.Var RobotPlayCardsAccurateVar = Clojure.RT.var("norsavel.big-two.specs.validation", "robot-play-cards-accurate?");

    /// <summary>
    /// Worked example: for {:args {:robot-move {:state {:players P} :pos 2}} :ret C}, it calls
    /// robot-play-cards-accurate? with P, 2 and C. A missing key at any step yields nil rather than
    /// an error, since calling a keyword on nil or on a map without it returns nil. The validator's
    /// result is returned as is, so spec treats any value other than nil or false as a pass. The
    /// :args lookup runs twice, once per path, and both see the same map.
    /// </summary>
    public override object invoke(object i) {
        // Data is read along :args → :robot-move → :state → :players and :args → :robot-move →
        // :pos, with the return value under :ret. The :args key names follow the spec's cat tag,
        // so renaming that tag breaks these lookups and silently turns them into nil.
        return ((Clojure.IFn)RobotPlayCardsAccurateVar.getRawRoot()).invoke(PlayersKeyword.invoke(StateKeyword.invoke(RobotPlayKeyword.invoke(ArgsKeyword.invoke(i)))), PosKeyword.invoke(RobotPlayKeyword.invoke(ArgsKeyword.invoke(i))), RetKeyword.invoke(i));
    }

    /// <summary>
    /// Only the single-argument form is supported, matching how spec calls a :fn predicate.
    /// </summary>
    public override bool HasArity(int i) {
        // A switch with a single case: every other count, including 0 and 2, falls through to the
        // false below.
        switch (i) {
            case 1: {
                // One argument is the conformed map described above, the only shape in which
                // invoke can find its inputs.
                return true;
            }
        }
        // Only invoke(object) is overridden, so a call with any other argument count reaches the
        // AFunction base, which reports an arity error instead of running the check.
        return false;
    }
}

namespace norsavel {
    /// <summary>
    /// Registers the function spec for robot-play: one robot-move argument, a cards result, and a
    /// :fn check that ties the result to the players and position.
    /// </summary>
    public static class big_two_expr_24 {
        
        /// <summary>
        /// The new RobotPlayAccurateFunction further down is the executable form of the quoted fn;
        /// any change to the check must be made in both, or spec reports will show a form different
        /// from the one that ran.
        /// </summary>
        public static void eval() {
            ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "def-impl").getRawRoot())).invoke(
                clojure.lang.Symbol.intern("norsavel.big-two", "robot-play"),
                clojure.lang.PersistentList.create(new object[] {
                        clojure.lang.Symbol.intern("clojure.spec.alpha", "fspec"),
                        clojure.lang.Keyword.intern(null, "args"),
                        clojure.lang.PersistentList.create(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"),
                                clojure.lang.Keyword.intern(null, "robot-move"),
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "robot-move")}),
                        clojure.lang.Keyword.intern(null, "ret"),
                        clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "cards"),
                        clojure.lang.Keyword.intern(null, "fn"),
                        clojure.lang.PersistentList.create(new object[] {
                                clojure.lang.Symbol.intern(null, "fn*"),
                                ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                            clojure.lang.Symbol.intern(null, "p1__34458#")}))),
                                clojure.lang.PersistentList.create(new object[] {
                                        clojure.lang.Symbol.intern("norsavel.big-two.specs.validation", "robot-play-cards-accurate?"),
                                        clojure.lang.PersistentList.create(new object[] {
                                                clojure.lang.Symbol.intern("clojure.core", "->"),
                                                clojure.lang.Symbol.intern(null, "p1__34458#"),
                                                clojure.lang.Keyword.intern(null, "args"),
                                                clojure.lang.Keyword.intern(null, "robot-move"),
                                                clojure.lang.Keyword.intern(null, "state"),
                                                clojure.lang.Keyword.intern(null, "players")}),
                                        clojure.lang.PersistentList.create(new object[] {
                                                clojure.lang.Symbol.intern("clojure.core", "->"),
                                                clojure.lang.Symbol.intern(null, "p1__34458#"),
                                                clojure.lang.Keyword.intern(null, "args"),
                                                clojure.lang.Keyword.intern(null, "robot-move"),
                                                clojure.lang.Keyword.intern(null, "pos")}),
                                        clojure.lang.PersistentList.create(new object[] {
                                                clojure.lang.Symbol.intern("clojure.core", "->"),
                                                clojure.lang.Symbol.intern(null, "p1__34458#"),
                                                clojure.lang.Keyword.intern(null, "ret")})})})}),
                ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "fspec-impl").getRawRoot())).invoke(
                    ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "spec-impl").getRawRoot())).invoke(
                        clojure.lang.PersistentList.create(new object[] {
                                clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"),
                                clojure.lang.Keyword.intern(null, "robot-move"),
                                clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "robot-move")}),
                        ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "cat-impl").getRawRoot())).invoke(
                            ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                        clojure.lang.Keyword.intern(null, "robot-move")}))),
                            ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                        clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "robot-move")}))),
                            ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                        clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "robot-move")})))),
                        null,
                        null),
                    clojure.lang.PersistentList.create(new object[] {
                            clojure.lang.Symbol.intern("clojure.spec.alpha", "cat"),
                            clojure.lang.Keyword.intern(null, "robot-move"),
                            clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "robot-move")}),
                    ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "spec-impl").getRawRoot())).invoke(
                        clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "cards"),
                        clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "cards"),
                        null,
                        null),
                    clojure.lang.Keyword.intern("norsavel.big-two.specs.registry", "cards"),
                    ((Clojure.IFn)(clojure.lang.RT.var("clojure.spec.alpha", "spec-impl").getRawRoot())).invoke(
                        clojure.lang.PersistentList.create(new object[] {
                                clojure.lang.Symbol.intern("clojure.core", "fn"),
                                ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                            clojure.lang.Symbol.intern(null, "%")}))),
                                clojure.lang.PersistentList.create(new object[] {
                                        clojure.lang.Symbol.intern("norsavel.big-two.specs.validation", "robot-play-cards-accurate?"),
                                        clojure.lang.PersistentList.create(new object[] {
                                                clojure.lang.Symbol.intern("clojure.core", "->"),
                                                clojure.lang.Symbol.intern(null, "%"),
                                                clojure.lang.Keyword.intern(null, "args"),
                                                clojure.lang.Keyword.intern(null, "robot-move"),
                                                clojure.lang.Keyword.intern(null, "state"),
                                                clojure.lang.Keyword.intern(null, "players")}),
                                        clojure.lang.PersistentList.create(new object[] {
                                                clojure.lang.Symbol.intern("clojure.core", "->"),
                                                clojure.lang.Symbol.intern(null, "%"),
                                                clojure.lang.Keyword.intern(null, "args"),
                                                clojure.lang.Keyword.intern(null, "robot-move"),
                                                clojure.lang.Keyword.intern(null, "pos")}),
                                        clojure.lang.PersistentList.create(new object[] {
                                                clojure.lang.Symbol.intern("clojure.core", "->"),
                                                clojure.lang.Symbol.intern(null, "%"),
                                                clojure.lang.Keyword.intern(null, "ret")})})}),
                        new RobotPlayAccurateFunction(),
                        null,
                        null),
                    clojure.lang.PersistentList.create(new object[] {
                            clojure.lang.Symbol.intern("clojure.core", "fn"),
                            ((Clojure.APersistentVector)(clojure.lang.RT.vector(new object[] {
                                        clojure.lang.Symbol.intern(null, "%")}))),
                            clojure.lang.PersistentList.create(new object[] {
                                    clojure.lang.Symbol.intern("norsavel.big-two.specs.validation", "robot-play-cards-accurate?"),
                                    clojure.lang.PersistentList.create(new object[] {
                                            clojure.lang.Symbol.intern("clojure.core", "->"),
                                            clojure.lang.Symbol.intern(null, "%"),
                                            clojure.lang.Keyword.intern(null, "args"),
                                            clojure.lang.Keyword.intern(null, "robot-move"),
                                            clojure.lang.Keyword.intern(null, "state"),
                                            clojure.lang.Keyword.intern(null, "players")}),
                                    clojure.lang.PersistentList.create(new object[] {
                                            clojure.lang.Symbol.intern("clojure.core", "->"),
                                            clojure.lang.Symbol.intern(null, "%"),
                                            clojure.lang.Keyword.intern(null, "args"),
                                            clojure.lang.Keyword.intern(null, "robot-move"),
                                            clojure.lang.Keyword.intern(null, "pos")}),
                                    clojure.lang.PersistentList.create(new object[] {
                                            clojure.lang.Symbol.intern("clojure.core", "->"),
                                            clojure.lang.Symbol.intern(null, "%"),
                                            clojure.lang.Keyword.intern(null, "ret")})})}),
                    null));
        }
    }
}
