/*
 * Loads the move-timeline namespace and supplies helper functions for it. Initialize runs four
 * expression steps in a fixed order. move_timeline_expr_0 binds the multimethod var, and
 * move_timeline_expr_2 casts that var's root to MultiFn to add the default method, so the second
 * must follow the first. CoreReferFunction refers clojure.core into the current namespace.
 * RegisterLoadedLib records the namespace among loaded libs. MoveActDispatch computes the dispatch
 * value.
 */
using System;
using clojure.lang;

public static class TimelineInitializer
{
    public static void Initialize()
    {
        nornerio.integrated_client.design.game.game_perform.eqw_moves_expr_0.Run();
        nornerio.integrated_client.design.game.game_perform.move_timeline_expr_0.Run();
        nornerio.integrated_client.design.game.game_perform.move_timeline_expr_1.eval();
        nornerio.integrated_client.design.game.game_perform.move_timeline_expr_2.Run();
    }
}
public class CoreReferFunction : AFunction
{
    internal static Var ReferVar;
    static CoreReferFunction()
    { ReferVar = RT.var("clojure.core", "refer"); }

    public override Object invoke()
    {
        // An empty binding frame is pushed so that refer runs in its own frame. The finally block
        // pops it even if refer throws, keeping the thread's binding stack balanced.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try
        {
            ((IFn)(((Var)ReferVar).getRawRoot())).invoke(Symbol.intern(null, "clojure.core"));
            return null;
        }
        finally
        { Var.popThreadBindings(); }
    }
    public override bool HasArity(int n)
    {
        if (n == 0)
            return true;
        return false;
    }
}
public class RegisterLoadedLib : AFunction
{
    internal static Var DerefVar;
    internal static Var CommuteVar;
    internal static Var ConjVar;
    static RegisterLoadedLib()
    {
        DerefVar = RT.var("clojure.core", "deref");
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
    }

    public override Object invoke()
    {
        // Derefs the `*loaded-libs*` var to get its ref, then commutes conj onto it. This adds the
        // namespace symbol, which carries `:doc` metadata.
        return ((IFn)(((Var)CommuteVar).getRawRoot())).invoke(((IFn)(((Var)DerefVar).getRawRoot())).invoke(RT.var("clojure.core", "*loaded-libs*")), ((Var)ConjVar).getRawRoot(), (Symbol)(Symbol.intern(null, "nornerio.integrated-client.design.game.game-perform.move-timeline")).withMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern(null, "doc"), "move-timeline multimethod 定义")));
    }
    public override bool HasArity(int n)
    {
        if (n == 0)
            return true;
        return false;
    }
}
public class MoveActDispatch : AFunction
{
    internal static Keyword MoveKeyword;
    internal static Keyword ActKeyword;
    static MoveActDispatch()
    {
        MoveKeyword = Keyword.intern(null, "move");
        ActKeyword = Keyword.intern(null, "act");
    }

    public override Object invoke(Object context, Object @event, Object card_state_hyperlink)
    {
        // Computes `(:act (:move event))`; for example `{:move {:act :attack}}` dispatches on
        // `:attack`. A missing `:move` or `:act` yields nil, which falls through to the `:default`
        // method when no nil method exists.
        return ((IFn)(ActKeyword)).invoke(((IFn)(MoveKeyword)).invoke(@event));
    }

    public override bool HasArity(int n)
    {
        if (n == 3)
            return true;
        return false;
    }
}
