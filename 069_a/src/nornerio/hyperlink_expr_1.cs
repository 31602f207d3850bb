/*
 * Adds LegacyHyperlinkHandler as open-hyperlink's :default method, the fallback for unmatched
 * dispatch values.
 */
using clojure.lang;

namespace nornerio
{
    public static class hyperlink_expr_1
    {
        public static void eval()
        {
            ((MultiFn)RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()).addMethod(Keyword.intern((string)null, "default"), new LegacyHyperlinkHandler());
        }
    }

}
