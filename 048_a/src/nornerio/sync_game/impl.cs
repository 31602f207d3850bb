/*
 * Binds the vars of nornerio.sync-game.impl one per eval, each with a root value and metadata.
 * Four evals wrap a root with clojure.core/memoize, reading that root at eval time. So
 * cache-record-ns must come after record-ns, cache-record-name after record-name, and
 * cache-require after require-nss. A later rebinding of the wrapped var is never seen by its
 * memoized copy.
 */
using clojure.lang;

namespace nornerio.sync_game {
    public static class impl_expr_0 {
        const string NS = "nornerio.sync-game.impl";
        public static void eval() {
            Var v = RT.var(NS, "record-ns");
            v.bindRoot(new ClassNameToNamespace());
            // Marking the var private only hides the name from other namespaces. Callers that hold
            // the var can still invoke its root.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "record-class")})}), Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "doc"), "The namespace of a record class: its name less the last segment, underscores back to hyphens"}));
        }
    }
    public static class impl_expr_1 {
        const string NS = "nornerio.sync-game.impl";
        public static void eval() {
            Var v = RT.var(NS, "record-name");
            v.bindRoot(new LastNameSegment());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "record-class")})}), Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "doc"), "The simple name of a record class: the last segment of its name"}));
        }
    }
    public static class impl_expr_2 {
        const string NS = "nornerio.sync-game.impl";
        /// <summary>
        /// memoize keeps every distinct argument list and its result for the life of the returned
        /// function and never evicts them. Repeated calls with equal arguments return the first
        /// result.
        /// </summary>
        static object memo(object f) { return ((IFn)RT.var("clojure.core", "memoize").getRawRoot()).invoke(f); }
        public static void eval() {
            Var v = RT.var(NS, "cache-record-ns");
            // The root is read now. If record-ns were not yet bound, the memoized function would
            // wrap an unbound value and every call would fail.
            v.bindRoot(memo(RT.var(NS, "record-ns").getRawRoot()));
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "doc"), "record-ns, memoized"}));
        }
    }
    public static class impl_expr_3 {
        const string NS = "nornerio.sync-game.impl";
        static object memo(object f) { return ((IFn)RT.var("clojure.core", "memoize").getRawRoot()).invoke(f); }
        public static void eval() {
            Var v = RT.var(NS, "cache-record-name");
            // This depends on impl_expr_1 having bound record-name first.
            v.bindRoot(memo(RT.var(NS, "record-name").getRawRoot()));
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "doc"), "record-name, memoized"}));
        }
    }
    public static class impl_expr_4 {
        const string NS = "nornerio.sync-game.impl";
        static object memo(object f) { return ((IFn)RT.var("clojure.core", "memoize").getRawRoot()).invoke(f); }
        public static void eval() {
            Var v = RT.var(NS, "cache-symbol");
            // Equal arguments return the same cached Symbol instance instead of a new one per
            // call.
            v.bindRoot(memo(RT.var("clojure.core", "symbol").getRawRoot()));
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "doc"), "symbol, memoized"}));
        }
    }
    public static class impl_expr_5 {
        const string NS = "nornerio.sync-game.impl";
        static object memo(object f) { return ((IFn)RT.var("clojure.core", "memoize").getRawRoot()).invoke(f); }
        public static void eval() {
            Var v = RT.var(NS, "cache-resolve");
            // One-argument resolve looks in the namespace current at call time, but the cache key
            // is only the symbol. The first answer sticks for every namespace, and a nil result is
            // cached as well, so a symbol resolved before its namespace is loaded keeps giving
            // nil.
            v.bindRoot(memo(RT.var("clojure.core", "resolve").getRawRoot()));
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "doc"), "resolve, memoized"}));
        }
    }
    public static class impl_expr_6 {
        const string NS = "nornerio.sync-game.impl";
        public static void eval() {
            Var v = RT.var(NS, "require-nss");
            // require-nss takes a single nss argument.
            v.bindRoot(new SeqIterationHelper());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "nss")})}), Keyword.intern(null, "private"), Magic.Constants.True, Keyword.intern(null, "doc"), "Requires each namespace of nss in turn"}));
        }
    }
    public static class impl_expr_7 {
        const string NS = "nornerio.sync-game.impl";
        static object memo(object f) { return ((IFn)RT.var("clojure.core", "memoize").getRawRoot()).invoke(f); }
        public static void eval() {
            Var v = RT.var(NS, "cache-require");
            // The cache key is the whole nss value. An equal collection is required once, while a
            // different collection that shares some namespaces goes through require-nss again.
            v.bindRoot(memo(RT.var(NS, "require-nss").getRawRoot()));
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "doc"), "require-nss, memoized: each namespace list is required once"}));
        }
    }
    public static class impl_expr_8 {
        const string NS = "nornerio.sync-game.impl";
        public static void eval() {
            Var v = RT.var(NS, "record-by-default-ctor");
            v.bindRoot(new ResolveCached());
            // record-by-default-ctor and record-by-custom-ctor share the [ctor data] arglist, so a
            // caller can reach either with the same call shape.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "ctor"), Symbol.intern(null, "data")})}), Keyword.intern(null, "doc"), "Builds the record through its map->Record factory, named by ctor"}));
        }
    }
    public static class impl_expr_9 {
        const string NS = "nornerio.sync-game.impl";
        public static void eval() {
            Var v = RT.var(NS, "record-by-custom-ctor");
            v.bindRoot(new SortByArglistsAndPosition());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "ctor"), Symbol.intern(null, "data")})}), Keyword.intern(null, "doc"), "Builds the record through the custom constructor ctor: the arglist whose names are all keys of data, the longest first, picks the arguments"}));
        }
    }
    public static class impl_expr_10 {
        const string NS = "nornerio.sync-game.impl";
        public static void eval() {
            Var v = RT.var(NS, "data-of-record?");
            v.bindRoot(new MetaDataOf());
            // Unlike record-ns and record-name, this var and the ones after it are not marked
            // private.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "x")})}), Keyword.intern(null, "doc"), "True for a map that holds a record's :data and :meta"}));
        }
    }
    public static class impl_expr_11 {
        const string NS = "nornerio.sync-game.impl";
        public static void eval() {
            Var v = RT.var(NS, "data-and-meta->record");
            v.bindRoot(new RecordClassResolver());
            // The arglist is [data meta], with data first.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "data"), Symbol.intern(null, "meta")})}), Keyword.intern(null, "doc"), "Builds the record named by the :clojure.datafy/class of meta from data, through meta's :ctor when there is one, else through map->Record"}));
        }
    }
    public static class impl_expr_12 {
        const string NS = "nornerio.sync-game.impl";
        public static void eval() {
            Var v = RT.var(NS, "compress-str");
            v.bindRoot(new GzipBase64Encoder());
            // compress-str, uncompress-str and compressed-string? each take a single argument
            // named string.
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "string")})}), Keyword.intern(null, "doc"), "Gzips the UTF-8 bytes of string and gives them back as base64"}));
        }
    }
    public static class impl_expr_13 {
        const string NS = "nornerio.sync-game.impl";
        public static void eval() {
            Var v = RT.var(NS, "uncompress-str");
            v.bindRoot(new GzipBase64Decoder());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "string")})}), Keyword.intern(null, "doc"), "The reverse of compress-str"}));
        }
    }
    public static class impl_expr_14 {
        const string NS = "nornerio.sync-game.impl";
        public static void eval() {
            Var v = RT.var(NS, "compressed-string?");
            v.bindRoot(new IsGzipBase64());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "string")})}), Keyword.intern(null, "doc"), "True for a string compress-str made: base64 of a gzip stream starts with H4sI"}));
        }
    }
}
