/*
 * Three methods of the nornerio.gd/act-available-moves multimethod, registered by gd_expr_30 to
 * gd_expr_32 under :repay-tribute, :declare-repay-tribute and :refuse-tribute. Each method is a
 * RestFn taking state, pos and act, with any further arguments collected as options, which none of
 * them reads. Each returns a collection of move maps for the seat at pos.
 */
using System;
using clojure.lang;

/// <summary>
/// act-available-moves :repay-tribute: one move per card the seat may hand back.
/// </summary>
public class RepayTributeMovesFn : RestFn
{
    protected internal static Keyword RulesKey = Keyword.intern((string)null, "rules");
    protected internal static Keyword PlayersKey = Keyword.intern((string)null, "players");
    protected internal static Var MapVar = RT.var("clojure.core", "map");
    protected internal static Var CanBeRepayCardsVar = RT.var("nornerio.gd", "can-be-repay-cards");

    public object invokeTyped(object state, object pos, object act, ISeq options)
    {
        // A new function object is made per call because pos is stored in its field. Sharing one
        // object across calls would let calls for different seats overwrite each other's pos.
        RepayTributeActionFn actionFn = new RepayTributeActionFn();
        actionFn.pos = pos;
        // The result is lazy, with one element per item of what can-be-repay-cards returns.
        return ((IFn)MapVar.getRawRoot()).invoke(actionFn, ((IFn)CanBeRepayCardsVar.getRawRoot()).invoke(RT.get(state, RulesKey), RT.get(state, PlayersKey), pos));
    }
    public override object doInvoke(object state, object pos, object act, object options)
    {
        // RestFn passes any extra arguments as a seq, or null when there are none, so the cast
        // holds.
        return invokeTyped(state, pos, act, (ISeq)options);
    }
    public override int getRequiredArity()
    {
        // Calls with fewer than three arguments are rejected; any beyond three go into options.
        return 3;
    }
}

/// <summary>
/// act-available-moves :declare-repay-tribute: one auto move declaring every returned card, each
/// going back to the seat that paid the returning seat its tribute (the returning seat's :from-pos).
/// </summary>
public class DeclareRepayTributeMovesFn : RestFn
{
    protected internal static Keyword OnTurnKey = Keyword.intern((string)null, "on-turn");
    protected internal static Keyword PlayersKey = Keyword.intern((string)null, "players");
    protected internal static Keyword PosKey = Keyword.intern((string)null, "pos");
    protected internal static Keyword ActKey = Keyword.intern((string)null, "act");
    protected internal static Keyword CardKey = Keyword.intern((string)null, "card");
    protected internal static Keyword LabelKey = Keyword.intern((string)null, "label");
    protected internal static Keyword AutoKey = Keyword.intern((string)null, "auto");
    protected internal static Keyword DirectsKey = Keyword.intern((string)null, "directs");
    protected internal static Keyword ToPosKey = Keyword.intern((string)null, "to-pos");
    protected internal static Keyword FromPosKey = Keyword.intern((string)null, "from-pos");
    protected internal static Keyword RepayTributeKey = Keyword.intern((string)null, "repay-tribute");
    protected internal static Keyword DeclareRepayTributeKey = Keyword.intern((string)null, "declare-repay-tribute");
    protected internal static Var GetInVar = RT.var("clojure.core", "get-in");

    public object invokeTyped(object state, object pos, object act, ISeq options)
    {
        object players = RT.get(state, PlayersKey);
        IPersistentVector directs = PersistentVector.EMPTY;
        // On-turn entries whose :act is not :repay-tribute are skipped.
        for (ISeq s = RT.seq(RT.get(state, OnTurnKey)); s != null; s = s.next())
        {
            object move = s.first();
            if (!Util.equiv(RepayTributeKey, RT.get(move, ActKey))) continue;
            object from = RT.get(move, PosKey);
            // Example: an entry {:act :repay-tribute :pos 2 :card c}, where player 2 has :from-pos
            // 0, adds {:to-pos 0 :from-pos 2 :card c}. Consing onto a vector appends, so directs
            // keep the on-turn order.
            directs = directs.cons(RT.mapUniqueKeys(ToPosKey, ((IFn)GetInVar.getRawRoot()).invoke(players, RT.vector(from, FromPosKey)), FromPosKey, from, CardKey, RT.get(move, CardKey)));
        }
        // Exactly one move is returned, even when no entry matched and directs is empty.
        return RT.vector(RT.mapUniqueKeys(PosKey, pos, ActKey, DeclareRepayTributeKey, LabelKey, AutoKey, DirectsKey, directs));
    }
    public override object doInvoke(object state, object pos, object act, object options)
    {
        return invokeTyped(state, pos, act, (ISeq)options);
    }
    public override int getRequiredArity()
    {
        return 3;
    }
}

/// <summary>
/// act-available-moves :refuse-tribute: the admin seat's one auto move declaring that the tribute
/// is refused.
/// </summary>
public class RefuseTributeMovesFn : RestFn
{
    protected internal static Keyword PosKey = Keyword.intern((string)null, "pos");
    protected internal static Keyword ActKey = Keyword.intern((string)null, "act");
    protected internal static Keyword LabelKey = Keyword.intern((string)null, "label");
    protected internal static Keyword AutoKey = Keyword.intern((string)null, "auto");
    protected internal static Keyword RefuseTributeKey = Keyword.intern((string)null, "refuse-tribute");

    public object invokeTyped(object state, object pos, object act, ISeq options)
    {
        // State is not read, so the single move is the same whenever pos is the same.
        return RT.vector(RT.mapUniqueKeys(PosKey, pos, ActKey, RefuseTributeKey, LabelKey, AutoKey));
    }
    public override object doInvoke(object state, object pos, object act, object options)
    {
        return invokeTyped(state, pos, act, (ISeq)options);
    }
    public override int getRequiredArity()
    {
        return 3;
    }
}

namespace nornerio
{
    /// <summary>
    /// addMethod replaces any method already registered for the same dispatch keyword, so running
    /// these evals again swaps in fresh instances.
    /// </summary>
    public static class gd_expr_30
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod(Keyword.intern((string)null, "repay-tribute"), new RepayTributeMovesFn());
        }
    }

    public static class gd_expr_31
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod(Keyword.intern((string)null, "declare-repay-tribute"), new DeclareRepayTributeMovesFn());
        }
    }

    public static class gd_expr_32
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.gd", "act-available-moves").getRawRoot()).addMethod(Keyword.intern((string)null, "refuse-tribute"), new RefuseTributeMovesFn());
        }
    }
}
