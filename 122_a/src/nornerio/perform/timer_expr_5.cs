/*
 * Registers the handler for :hyperlink.type/timer-closer on the open-hyperlink multimethod. It
 * pulls :hyperlink out of the link, rebuilding a seq of pairs as a map first, and passes the
 * context and that value to cancel-timer.
 */
using System;
using clojure.lang;

[Serializable]
public class CancelTimerLink : AFunction {
    internal static Keyword HyperlinkKey;
    internal static Var IsSeqVar;
    internal static Var CancelTimerVar;
    internal static Var SeqVar;

    static CancelTimerLink() {
        HyperlinkKey = Keyword.intern(null, "hyperlink");
        IsSeqVar = RT.var("clojure.core", "seq?");
        CancelTimerVar = RT.var("nornerio.perform.timer", "cancel-timer");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public CancelTimerLink() {
    }

    public override object invoke(object ctx, object link) {
        object linkSource = link;

        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(linkSource);
        object linkMap = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)linkSource)) : linkSource);
        object hyperlink = RT.get(linkMap, HyperlinkKey);
        // cancel-timer reads :timers from its first argument and :timer-id from its second. So the
        // context must carry the timers, and the :hyperlink value must carry the id.
        return ((IFn)CancelTimerVar.getRawRoot()).invoke(ctx, hyperlink);
    }

    public override bool HasArity(int arity) {
            if (arity != 2)
            return false;
        return true;
    }
}

namespace nornerio.perform {
public static class timer_expr_5 {
    public static void eval() {
        ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "timer-closer"), new CancelTimerLink());
        }
    }
}
