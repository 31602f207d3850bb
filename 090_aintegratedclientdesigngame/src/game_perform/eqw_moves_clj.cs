/*
 * Registers a Clojure multimethod implementation that builds an early-end timeline entry for a
 * move. DeclareEarlyEndFunction reads :move from its options and returns a map with a duration and
 * one trigger. That trigger holds two hyperlinks: a bridge-view link carrying the move, then the
 * caller's hyperlink. Register attaches the function to the move-timeline MultiFn under
 * :declare-early-end; the Evaluate methods have empty bodies.
 */
using clojure.lang;

namespace nornerio.integrated_client.design.game.game_perform
{
    public static class eqw_moves_expr_39
    {
        public static void Evaluate()
        {
        }
    }
}

namespace nornerio.integrated_client.design.game.game_perform
{
    public static class eqw_moves_expr_40
    {
        public static void Evaluate()
        {
        }
    }
}

public class DeclareEarlyEndFunction : AFunction
{
    internal static Keyword BridgeViewIdKey;
    internal static Keyword BridgeViewTypeKey;
    internal static Keyword HyperlinkTypeKey;
    internal static Keyword MoveKey;
    internal static Keyword EarlyEndViewKey;
    internal static Keyword DurationKey;
    internal static Keyword TriggersKey;
    internal static Keyword HyperlinksKey;
    internal static Var SeqVar;
    internal static Var SeqPredicateVar;

    /// <summary>
    /// Interns the keywords and resolves the clojure.core seq and seq? vars once, so invokeTyped
    /// never looks them up per call.
    /// </summary>
    static DeclareEarlyEndFunction()
    {
        BridgeViewIdKey = Keyword.intern(null, "bridge-view-id");
        BridgeViewTypeKey = Keyword.intern("hyperlink.type", "bridge-view");
        HyperlinkTypeKey = Keyword.intern("hyperlink", "type");
        MoveKey = Keyword.intern(null, "move");
        EarlyEndViewKey = Keyword.intern("bridge-view-id", "early-end-view");
        DurationKey = Keyword.intern(null, "duration");
        TriggersKey = Keyword.intern(null, "triggers");
        HyperlinksKey = Keyword.intern(null, "hyperlinks");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
    }

    public DeclareEarlyEndFunction() : base() { }

    public virtual global::clojure.lang.APersistentMap invokeTyped(object state, object options, object hyperlink)
    {
        object optionsValue = options;
        // The test in the next line follows Clojure truthiness, where only false and nil count as
        // false.
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(optionsValue);
        // A flat keyword-argument seq becomes a map, so (:move m) gives {:move m}; any other
        // options value is used as a map as it is.
        object optionsMap = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)optionsValue)) : optionsValue;
        object move = RT.get(optionsMap, MoveKey);
        // Returns {:duration 2900, :triggers [{:hyperlinks [{:hyperlink/type
        // :hyperlink.type/bridge-view, :bridge-view-id :bridge-view-id/early-end-view, :move move}
        // hyperlink]}]}, with move nil when options lacks :move.
        return (APersistentMap)RT.mapUniqueKeys(new object[] { DurationKey, 2900L, TriggersKey, (APersistentVector)RT.vector(new object[] { (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinksKey, (APersistentVector)RT.vector(new object[] { (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkTypeKey, BridgeViewTypeKey, BridgeViewIdKey, EarlyEndViewKey, MoveKey, move }), hyperlink }) }) }) });
    }

    public override object invoke(object state, object options, object hyperlink)
    {
        return invokeTyped(state, options, hyperlink);
    }

    /// <summary>
    /// Only arity 3 is accepted, matching the single invoke overload.
    /// </summary>
    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.integrated_client.design.game.game_perform
{
    public static class eqw_moves_expr_41
    {
        /// <summary>
        /// The cast fails unless the move-timeline var's root is a MultiFn, and a later add for the
        /// same dispatch value replaces this method.
        /// </summary>
        public static void Register()
        {
            ((MultiFn)RT.var("nornerio.integrated-client.design.game.game-perform.move-timeline", "move-timeline").getRawRoot()).addMethod(Keyword.intern(null, "declare-early-end"), new DeclareEarlyEndFunction());
        }
    }
}

namespace nornerio.integrated_client.design.game.game_perform
{
    public static class eqw_moves_expr_42
    {
        public static void Evaluate()
        {
        }
    }
}
