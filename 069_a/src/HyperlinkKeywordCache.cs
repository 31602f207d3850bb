/*
 * Turns one hyperlink map or a collection of them into open-hyperlink events and pushes each one
 * through the dispatch function found in the system's context. The system value is dereferenced on
 * every call, so the dispatcher comes from the state current at that moment. OpenHyperlinkEvent
 * builds each event map, and the result is the realized list of whatever the dispatcher returned.
 */
using clojure.lang;

public class HyperlinkKeywordCache : AFunction
{
    internal static readonly Keyword EventIdKeyword = Keyword.intern((string)null, "event-id");
    internal static readonly Keyword StartLineKeyword = Keyword.intern((string)null, "start-line");
    internal static readonly Keyword SourceSpanKeyword = Keyword.intern((string)null, "source-span");
    internal static readonly Keyword EndColumnKeyword = Keyword.intern((string)null, "end-column");
    internal static readonly Keyword OpenHyperlinkEventIdKeyword = Keyword.intern("event-id", "open-hyperlink");
    internal static readonly Keyword ColumnKeyword = Keyword.intern((string)null, "column");
    internal static readonly Keyword LineKeyword = Keyword.intern((string)null, "line");
    internal static readonly Keyword EndLineKeyword = Keyword.intern((string)null, "end-line");
    internal static readonly Keyword StartColumnKeyword = Keyword.intern((string)null, "start-column");
    internal static readonly Keyword ContextKeyword = Keyword.intern((string)null, "context");
    internal static readonly Keyword DispatchEventKeyword = Keyword.intern((string)null, "dispatch-event");
    internal static readonly Keyword HyperlinkKeyword = Keyword.intern((string)null, "hyperlink");
    internal static readonly Var DoallVar = RT.var("clojure.core", "doall");
    internal static readonly Var MapVar = RT.var("clojure.core", "map");
    internal static readonly Var NotEmptyVar = RT.var("clojure.core", "not-empty");
    internal static readonly Var IsMapVar = RT.var("clojure.core", "map?");
    internal static readonly Var DerefVar = RT.var("clojure.core", "deref");

    /// <summary>
    /// One hyperlink map or a seq of them; each becomes an :event-id/open-hyperlink event handed
    /// to the dispatcher under [:context :dispatch-event] of the current system state. No links, no
    /// events.
    /// </summary>
    public override object invoke(object system, object hyperlink)
    {
        // The system is a reference type, and deref reads its current value before :context is
        // looked up.
        object context = ContextKeyword.invoke(((IFn)DerefVar.getRawRoot()).invoke(system));
        object dispatchEvent = DispatchEventKeyword.invoke(context);
        object isMap = ((IFn)IsMapVar.getRawRoot()).invoke(hyperlink);
        // A single map is wrapped in a vector because mapping over a map would walk its entries
        // instead of treating it as one link; not-empty turns an empty collection into nil.
        object links = ((IFn)NotEmptyVar.getRawRoot()).invoke(RT.booleanCast(isMap) ? RT.vector(hyperlink) : hyperlink);
        if (!RT.booleanCast(links))
        {
            return null;
        }
        IFn map = (IFn)MapVar.getRawRoot();
        object events = map.invoke(new OpenHyperlinkEvent(), links);
        // map is lazy, so doall forces every dispatch to run now and returns the realized results.
        return ((IFn)DoallVar.getRawRoot()).invoke(map.invoke(dispatchEvent, events));
    }
    public override bool HasArity(int i)
    {
        if (i != 2)
        return false;
        return true;
    }

}
