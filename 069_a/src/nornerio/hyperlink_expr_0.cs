/*
 * Creates the open-hyperlink multimethod in nornerio.hyperlink, which dispatches on the event's
 * :hyperlink/type and uses :default as the fallback dispatch value and the global hierarchy.
 */
using clojure.lang;

namespace nornerio
{
    public static class hyperlink_expr_0
    {
        private const string SourceFile = "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/hyperlink-master/src/nornerio/hyperlink.clj";

        public static void eval()
        {
            Var openHyperlink = RT.var("nornerio.hyperlink", "open-hyperlink");
            openHyperlink.setMeta(RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "file"), SourceFile}));
            bool hasRoot = openHyperlink.hasRoot();
            // A new MultiFn is bound only when the var has no root or holds something else, so
            // evaluating this again keeps an existing multimethod and its registered methods.
            if (!(hasRoot && openHyperlink.deref() is MultiFn))
            {
                Var multimethod = RT.var("nornerio.hyperlink", "open-hyperlink");
                // Source-position metadata for the dispatch function; it does not change how
                // dispatch works.
                IPersistentMap dispatchMeta = RT.mapUniqueKeys(new object[]{
                    Keyword.intern((string)null, "line"), 3,
                    Keyword.intern((string)null, "column"), 27,
                    Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[]{
                        Keyword.intern((string)null, "start-line"), 3,
                        Keyword.intern((string)null, "start-column"), 27,
                        Keyword.intern((string)null, "end-line"), 3,
                        Keyword.intern((string)null, "end-column"), 78})});
                multimethod.bindRoot(new MultiFn("open-hyperlink", (IFn)new HyperlinkTypeDispatch().withMeta(dispatchMeta), Keyword.intern((string)null, "default"), RT.var("clojure.core", "global-hierarchy")));
                // Once the multimethod is bound, the var's metadata is replaced with just the
                // :file entry.
                multimethod.setMeta(RT.mapUniqueKeys(new object[]{Keyword.intern((string)null, "file"), SourceFile}));
            }
        }
    }

}
