/*
 * Wraps one hyperlink in the event map {:event-id :event-id/open-hyperlink, :hyperlink h};
 * HyperlinkKeywordCache maps it over the links before dispatching each result.
 */
using clojure.lang;

public class OpenHyperlinkEvent : AFunction
{
    internal static readonly Keyword EventIdKeyword = Keyword.intern((string)null, "event-id");
    internal static readonly Keyword OpenHyperlinkEventIdKeyword = Keyword.intern("event-id", "open-hyperlink");
    internal static readonly Keyword HyperlinkKeyword = Keyword.intern((string)null, "hyperlink");

    public APersistentMap invokeTyped(object hyperlink)
    {
        // The hyperlink is stored as given, so nil gives a map with :hyperlink nil.
        return (APersistentMap)RT.mapUniqueKeys(new object[]{EventIdKeyword, OpenHyperlinkEventIdKeyword, HyperlinkKeyword, hyperlink});
    }

    public override object invoke(object hyperlink)
    {
        return invokeTyped(hyperlink);
    }

    public override bool HasArity(int i)
    {
        if (i != 1)
        return false;
        return true;
    }

}
