/*
 * Runs a positional effect when a hyperlink opens. A handler on the open-hyperlink multimethod,
 * for the pos-fx hyperlink type, uses the hyperlink's fx-type to pick an effect function from the
 * fx-with-pos map. It calls that function with the context and the hyperlink and wraps the result.
 * The map is read from the var root on each call, so rebinding fx-with-pos takes effect without
 * registering the handler again.
 */
using System;
using clojure.lang;

[Serializable]
public class OpenHyperlinkFx : AFunction
{
    internal static Keyword FxTypeKey;

    internal static Keyword HyperlinkKey;

    internal static Var FxWithPosVar;

    internal static Var SeqVar;

    internal static Var SeqPredVar;

    static OpenHyperlinkFx()
    {
        FxTypeKey = Keyword.intern(null, "fx-type");
        HyperlinkKey = Keyword.intern(null, "hyperlink");
        FxWithPosVar = RT.var("nornerio.integrated-client.design.game.game-perform.pos-fx", "fx-with-pos");
        SeqVar = RT.var("clojure.core", "seq");
        SeqPredVar = RT.var("clojure.core", "seq?");
    }

    public OpenHyperlinkFx()
    {
    }

    public override object invoke(object ctx, object options)
    {
        var args = options;
        var isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(args);
        // Keyword-style arguments arrive as a seq such as (:hyperlink h) and are folded into a
        // map; a map passed directly is used as it is.
        var argMap = ((isSeq is bool) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)args)) : args;
        var hyperlink = RT.get(argMap, HyperlinkKey);
        var fx = RT.get(FxWithPosVar.getRawRoot(), FxTypeKey.invoke(hyperlink));
        var fxTest = fx;
        // A missing or unknown fx-type, including a nil hyperlink, finds no entry, so nil is
        // returned.
        if (!((fxTest is bool) ? (bool)fxTest : fxTest != null))
        {
            return null;
        }
        else
        {
            var fxFn = fx;
            return (APersistentMap)RT.mapUniqueKeys(new object[] { HyperlinkKey, ((IFn)fxFn).invoke(ctx, hyperlink) });
        }
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}

namespace nornerio.integrated_client.design.game.game_perform
{
    [Serializable]
    public static class pos_fx_expr_14
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "pos-fx"), new OpenHyperlinkFx());
        }
    }
}
