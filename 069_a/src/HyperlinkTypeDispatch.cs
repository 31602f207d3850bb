/*
 * Dispatch function for the open-hyperlink multimethod: it ignores the context and returns the
 * :hyperlink/type value from the event's :hyperlink map, or nil when either is absent.
 */
using clojure.lang;

public class HyperlinkTypeDispatch : AFunction
{
    internal static readonly Keyword TypeKeyword = Keyword.intern("hyperlink", "type");
    internal static readonly Keyword HyperlinkKeyword = Keyword.intern((string)null, "hyperlink");

    public override object invoke(object context, object @event)
    {
        return TypeKeyword.invoke(HyperlinkKeyword.invoke(@event));
    }

    public override bool HasArity(int i)
    {
        if (i != 2)
        return false;
        return true;
    }

}
