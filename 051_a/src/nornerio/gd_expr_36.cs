/*
 * Marks the var next-acts-after-declare-add-base-score as declared by setting its metadata. No
 * root value is bound here, so DeclareAddBaseScoreMovesFn's deref needs a value bound before it
 * runs.
 */
using System;
using clojure.lang;

namespace nornerio
{
    public static class gd_expr_36
    {
        public static void eval()
        {
            RT.var("nornerio.gd", "next-acts-after-declare-add-base-score").setMeta((IPersistentMap)RT.mapUniqueKeys(new Object[]{Keyword.intern((String)null, "declared"), Magic.Constants.True, Keyword.intern((String)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"}));
        }
    }
}
