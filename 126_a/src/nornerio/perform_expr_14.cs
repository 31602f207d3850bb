/*
 * Builds the value of the nornerio.perform/system-map var: a map whose :perform and :timeline
 * entries are each a lookup function passed through fun-wrapper, then trace-wrapper, then
 * cache-wrapper, with a selector object as cache-wrapper's second argument. TimelineDbKvSelector
 * is one such selector; it takes the :db-kv entry from its single argument and returns it in a
 * one-element vector. eval binds the var's root and then attaches source-location metadata to it.
 */
using Magic.Runtime;
using clojure.lang;

public class TimelineDbKvSelector : clojure.lang.AFunction {
    internal static clojure.lang.Keyword dbKvKey;
    internal static clojure.lang.Var seqVar;
    internal static clojure.lang.Var isSeqVar;

    /// <summary>
    /// The keyword and vars are resolved once here, but each call reads the var roots through
    /// getRawRoot, so a later rebinding of seq or seq? is picked up.
    /// </summary>
    static TimelineDbKvSelector() {
        dbKvKey = ((clojure.lang.Keyword)(Keyword.intern((string)null, "db-kv")));
        seqVar = ((clojure.lang.Var)(RT.var("clojure.core", "seq")));
        isSeqVar = ((clojure.lang.Var)(RT.var("clojure.core", "seq?")));
    }

    public TimelineDbKvSelector() {
    }

    public override APersistentVector invokeTyped(object p__27939) {
        object r = p__27939;
        object @do =
            ((clojure.lang.IFn)isSeqVar.getRawRoot()).invoke((object)r);

        // A seq argument is read as alternating keys and values, so a seq (:db-kv kv) becomes
        // {:db-kv kv}; any other argument is used as the map itself. A bool test result counts as
        // itself, and any other non-null result counts as true.
        object @as =
            (@do is bool ?
                (bool)@do : @do != null) ?
            clojure.lang.PersistentHashMap.create(
                (clojure.lang.ISeq)
                    (object)((clojure.lang.IFn)(object)seqVar.getRawRoot ())
                        .invoke((object)((ISeq)r))
            )
            :
            r;

        // RT.get yields null when the key is absent or the map is nil, so the result is then a
        // vector holding one nil.
        object by =
            RT.get(@as, (object)dbKvKey);

        return (clojure.lang.APersistentVector)(object)
            RT.vector(new object[]{by});
    }

    public override object invoke(
        object p__27939
    ) {
        return invokeTyped(p__27939);
    }

    /// <summary>
    /// Only a single argument is accepted; every other count reports false.
    /// </summary>
    public override bool HasArity(
        int r
    ) {
        return r switch{
            1 => true,
            _ => false
        };
    }
}

namespace nornerio {
public static class perform_expr_14 {
    public static void eval() {
        clojure.lang.Var r =
            RT.var(
                "nornerio.perform",
                "system-map");

        // The wrappers nest from the inside out: fun-wrapper runs first on the lookup,
        // trace-wrapper receives it with nil, and cache-wrapper receives that result with the
        // selector. mapUniqueKeys expects the two keys to differ.
        r.bindRoot(
            (object)
            (APersistentMap)
            (object)
            RT.mapUniqueKeys(
                new object[]{Keyword.intern((string)null, "perform"), ((clojure.lang.IFn)(object)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot ())
                    .invoke((object)((clojure.lang.IFn)(object)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot ())
                        .invoke((object)((clojure.lang.IFn)(object)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot ())
                            .invoke((object)new PerformFromDbLookup()), (object)null), (object)new DbKvSelector()
                    )
                    ,Keyword.intern((string)null, "timeline"), ((clojure.lang.IFn)(object)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "cache-wrapper").getRawRoot ())
                    .invoke((object)((clojure.lang.IFn)(object)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "trace-wrapper").getRawRoot ())
                        .invoke((object)((clojure.lang.IFn)(object)clojure.lang.RT.var("zalnotia.fun-map.wrapper", "fun-wrapper").getRawRoot ())
                            .invoke((object)new TimelineFromDbLookup()), (object)null), (object)new TimelineDbKvSelector()
                    )
                }
            )
        );

        // The metadata records the source line, column and span of the definition.
        r.setMeta(
            (IPersistentMap)
            (object)
            (APersistentMap)
            (object)
            RT.mapUniqueKeys(
                new object[]{Keyword.intern((string)null, "source-span"), (object)
                    (APersistentMap)
                    (object)
                    RT.mapUniqueKeys(
                        new object[]{Keyword.intern((string)null, "start-line"), 
                        195,

                        Keyword.intern((string)null, "start-column"), 
                        2,

                        Keyword.intern((string)null, "end-line"), 
                        197,

                        Keyword.intern((string)null, "end-column"), 
                        48}
                    )
                    ,Keyword.intern((string)null, "column"), 
                    2,

                    Keyword.intern((string)null, "line"), 
                    195,

                    Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform.clj"}
            )
        );
    }
}
}
