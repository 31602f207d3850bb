/*
 * Maps an event to {:open-legacy-hyperlink h}, where h is the event's :hyperlink entry.
 */
using clojure.lang;

public class LegacyHyperlinkHandler : AFunction
{
    internal static readonly Keyword HyperlinkKeyword = Keyword.intern((string)null, "hyperlink");
    internal static readonly Keyword LegacyHyperlinkKeyword = Keyword.intern((string)null, "open-legacy-hyperlink");
    internal static readonly Var SeqPredicateVar = RT.var("clojure.core", "seq?");
    internal static readonly Var SeqVar = RT.var("clojure.core", "seq");

    public APersistentMap invokeTyped(object context, object eventArg)
    {
        // An event given as a seq of alternating keys and values becomes a hash map first, so
        // (:hyperlink h :x 1) reads as {:hyperlink h :x 1}, while a map is used as it is.
        object isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(eventArg);
        object eventMap = RT.booleanCast(isSeq)
            ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke(eventArg))
            : eventArg;
        object hyperlink = RT.get(eventMap, HyperlinkKeyword);
        // A missing :hyperlink entry yields {:open-legacy-hyperlink nil}.
        return (APersistentMap)RT.mapUniqueKeys(new object[]{LegacyHyperlinkKeyword, hyperlink});
    }

    public override object invoke(object context, object eventArg)
    {
        return invokeTyped(context, eventArg);
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
        return false;
        return true;
    }

}
