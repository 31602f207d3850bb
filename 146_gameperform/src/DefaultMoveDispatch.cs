/*
 * Provides the `:default` method of the move-timeline multimethod. Each call ignores context and
 * event, reads the current root of pure-state-timeline and applies it to the card-state hyperlink
 * alone.
 */
using System;
using clojure.lang;

public class DefaultMoveDispatch : AFunction
{
    internal static Var PureStateTimelineVar;
    static DefaultMoveDispatch()
    { PureStateTimelineVar = RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "pure-state-timeline"); }

    public override Object invoke(Object context, Object e, Object card_state_hyperlink)
    {
        return ((IFn)(PureStateTimelineVar.getRawRoot())).invoke(card_state_hyperlink);
    }
    public override bool HasArity(int n)
    {
        if (n == 3)
            return true;
        return false;
    }
}
