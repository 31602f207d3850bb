/*
 * Builds a new game from an existing one by reading its -properties and handing them to
 * setup-game; it takes exactly one argument.
 */
using System;
using clojure.lang;
using System.Collections.Concurrent;

public class SetupGameFromProperties : AFunction {
    internal static readonly Var SetupGameVar = RT.var("norsavel.game-protocols.game", "setup-game");
    internal static readonly Var PropertiesVar = RT.var("norsavel.game-protocols.game", "-properties");

    public override Object invoke(Object game) {
        // The properties are read from the game passed in, and setup-game's result is returned
        // unchanged.
        return ((IFn)SetupGameVar.getRawRoot()).invoke((((IFn)PropertiesVar.getRawRoot()).invoke(game)));
    }

    public override bool HasArity(int arity) {
        {
            if (arity != 1) {
                return false;
            }
            return true;
        }
    }
}
