/*
 * Builds the system-map of nornerio.hyperlink: under :event-fns, event ids lead to the
 * open-hyperlink multimethod, and under :effect-fns, the :hyperlink effect leads to
 * open-hyperlink-executor.
 */
using clojure.lang;

namespace nornerio
{
    public static class hyperlink_expr_3
    {
        public static void eval()
        {
            // Both :open-hyperlink and :event-id/open-hyperlink map to the same multimethod, so
            // either event id reaches it.
            Var systemMap = RT.var("nornerio.hyperlink", "system-map");
            // Each getRawRoot reads the var's value now, so the map holds the objects themselves.
            // The executor must already be bound, while methods added later to the multimethod
            // still count because the same MultiFn object is shared.
            systemMap.bindRoot(RT.mapUniqueKeys(new object[]{
                Keyword.intern((string)null, "event-fns"), RT.mapUniqueKeys(new object[]{
                    Keyword.intern((string)null, "open-hyperlink"), RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot(),
                    Keyword.intern("event-id", "open-hyperlink"), RT.var("nornerio.hyperlink", "open-hyperlink").getRawRoot()}),
                Keyword.intern((string)null, "effect-fns"), RT.mapUniqueKeys(new object[]{
                    Keyword.intern((string)null, "hyperlink"), RT.var("nornerio.hyperlink", "open-hyperlink-executor").getRawRoot()})}));
            // Only location metadata is set on system-map: a source span, line, column and file,
            // with no doc or arglists.
            systemMap.setMeta(RT.mapUniqueKeys(new object[]{
                Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(new object[]{
                    Keyword.intern((string)null, "start-line"), 18,
                    Keyword.intern((string)null, "start-column"), 2,
                    Keyword.intern((string)null, "end-line"), 21,
                    Keyword.intern((string)null, "end-column"), 54}),
                Keyword.intern((string)null, "column"), 2,
                Keyword.intern((string)null, "line"), 18,
                Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/hyperlink-master/src/nornerio/hyperlink.clj"}));
        }
    }

}
