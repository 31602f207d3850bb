/*
 * Registers a handler on the open-hyperlink multimethod for the dispatch value
 * :hyperlink.type/timer. The handler takes a context and a link, which may be a map or a seq of
 * key/value pairs rebuilt as a map. It extracts the link's :hyperlink value and returns the result
 * of calling new-timer with the context and that value. new-timer's root is read on each call.
 */
using System;
using clojure.lang;

[Serializable]
public class NewTimerLink : AFunction {
    internal static Keyword HyperlinkKey;
    internal static Var NewTimerVar;
    internal static Var IsSeqVar;
    internal static Var SeqVar;

    static NewTimerLink() {
        HyperlinkKey = Keyword.intern(null, "hyperlink");
        NewTimerVar = RT.var("nornerio.perform.timer", "new-timer");
        IsSeqVar = RT.var("clojure.core", "seq?");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public NewTimerLink() {
    }

    public override object invoke(object ctx, object link) {
        object linkSource = link;

        object isSeq = ((IFn)IsSeqVar.getRawRoot()).invoke(linkSource);
        object linkMap = ((isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)linkSource)) : linkSource);
        object hyperlink = RT.get(linkMap, HyperlinkKey);
        return ((IFn)NewTimerVar.getRawRoot()).invoke(ctx, hyperlink);
    }

    public override bool HasArity(int arity) {
            if (arity != 2)
            return false;
        return true;
    }
}

namespace nornerio.perform {
public static class timer_expr_4 {
    /// <summary>
    /// addMethod stores the handler under this dispatch value and replaces any handler already
    /// registered for it.
    /// </summary>
    public static void eval() {
        ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern("hyperlink.type", "timer"), new NewTimerLink());
        }
    }
}
