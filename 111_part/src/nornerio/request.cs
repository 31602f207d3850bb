/*
 * Defines the request-building helpers of the data-sync effect namespace. After the ns setup
 * switches to the namespace and records it as loaded, each eval binds one var to a helper that, by
 * its arglist, takes the request map first and, by its doc, adds one part to it. Together the
 * helpers start from a template for a source's op and fill in the url, path and query arguments
 * and an oauth token. They then assemble a body from the op name, pull pattern, args or pullable
 * queries, encode that body, and attach the success and error decoders and the network op.
 * Encoding sees only the body as it stands, so the body steps must run before
 * update-body-by-encoder.
 */
using clojure.lang;

namespace nornerio.data_sync {
    /// <summary>
    /// The ns form of nornerio.data-sync.effect.request: in-ns, clojure.string as s, and the entry
    /// in *loaded-libs*.
    /// </summary>
    public static class effect_expr_1 {
        public static void eval() {
            ((IFn)RT.var("clojure.core", "in-ns").getRawRoot()).invoke(Symbol.intern(null, "nornerio.data-sync.effect.request"));
            ((IFn)new StringNamespaceLoader()).invoke();
            // *loaded-libs* is a ref, and a ref can only be changed inside a transaction. The
            // entry is therefore made by a body passed to runInTransaction, which may run that
            // body more than once if transactions conflict.
            LockingTransaction.runInTransaction(new RefHelpers());
        }
    }
}

namespace nornerio.data_sync.effect {
    public static class request_expr_0 {
        public static void eval() {
            // req-template takes the sync source and the op. It is the only helper here whose
            // first argument is not a request, so it is the starting point the others build on.
            Var v = RT.var("nornerio.data-sync.effect.request", "req-template");
            v.bindRoot(new RequestHeaderDefaults());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "source"), Symbol.intern(null, "op")})}), Keyword.intern(null, "doc"), "The request an op of a sync source starts from"}));
        }
    }
    public static class request_expr_1 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-server-url");
            // Per its doc, the url is set only when one is given, so a caller may pass nil and
            // keep the request's url.
            v.bindRoot(new UrlSetter());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "url")})}), Keyword.intern(null, "doc"), "Sets the request's :url when url is given"}));
        }
    }
    public static class request_expr_2 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "append-url-path-args");
            // The options name the keys under :url-path-args, and the effect supplies the values
            // that are appended to the url as path segments.
            v.bindRoot(new UrlPathArgsApplier());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "options"), Symbol.intern(null, "effect")})}), Keyword.intern(null, "doc"), "Appends to the url, as path segments, the effect's values of the keys under :url-path-args"}));
        }
    }
    public static class request_expr_3 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-url-query-args");
            // Like the path step, the options choose the keys, here under :url-query-args, and the
            // effect supplies the values sent as query parameters.
            v.bindRoot(new QueryArgsMapper());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "options"), Symbol.intern(null, "effect")})}), Keyword.intern(null, "doc"), "Sends the effect's values of the keys under :url-query-args as query parameters"}));
        }
    }
    public static class request_expr_4 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-oauth-token");
            // Per its doc, a :token of :none in the options turns this step into a no-op, for ops
            // that send no oauth token.
            v.bindRoot(new OAuthTokenApplier());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "options"), Symbol.intern(null, "f-token")})}), Keyword.intern(null, "doc"), "Adds the :oauth-token, unless the options' :token is :none"}));
        }
    }
    public static class request_expr_5 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-op-name-to-body");
            // The name goes into the body as :op/name, taken from the op's :pull-api/op-name
            // rather than from the effect.
            v.bindRoot(new PullOpNameSetter());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "options")})}), Keyword.intern(null, "doc"), "Puts the op's :pull-api/op-name in the body as :op/name"}));
        }
    }
    public static class request_expr_6 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-op-pull-to-body");
            // The effect's :pull-api/pull is used when it is present; otherwise the op's
            // :pull-api/full-pull is used. This lets one effect override the op's default pattern.
            v.bindRoot(new PullBodySetter());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "options"), Symbol.intern(null, "effect")})}), Keyword.intern(null, "doc"), "Puts the pull pattern in the body as :op/pull: the effect's :pull-api/pull, else the op's :pull-api/full-pull"}));
        }
    }
    public static class request_expr_7 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-op-args-to-body");
            // Only the keys listed under :pull-api/args are copied from the effect and merged into
            // the body.
            v.bindRoot(new PullArgsApplier());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "options"), Symbol.intern(null, "effect")})}), Keyword.intern(null, "doc"), "Merges into the body the effect's values of the keys under :pull-api/args"}));
        }
    }
    public static class request_expr_8 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-pullable-to-body");
            // The body key is the pullable form itself: (op-name :with [args]) for a single call
            // or (op-name :batch batch) for many. Its value is the pull pattern.
            v.bindRoot(new PullableBatchBuilder());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "options"), Symbol.intern(null, "effect")})}), Keyword.intern(null, "doc"), "Adds the pullable query of the op to the body: (op-name :with [args]) or (op-name :batch batch) keyed to its pull pattern"}));
        }
    }
    public static class request_expr_9 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-pullable-multi-to-body");
            // Unlike add-pullable-to-body, it takes the source in place of options, and it adds
            // one pullable for each entry of the effect's :pullable/multi.
            v.bindRoot(new MultiPullableReducer());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "source"), Symbol.intern(null, "effect")})}), Keyword.intern(null, "doc"), "Adds each pullable under the effect's :pullable/multi to the body"}));
        }
    }
    public static class request_expr_10 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "update-body-by-encoder");
            // A request with no body is left as it is.
            v.bindRoot(new BodyEncoderApplier());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "encoder")})}), Keyword.intern(null, "doc"), "Encodes the body, when there is one"}));
        }
    }
    public static class request_expr_11 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-result-decoder");
            v.bindRoot(new ResultDecoderSetter());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "decoder")})}), Keyword.intern(null, "doc"), "Sets the decoder of a successful response"}));
        }
    }
    public static class request_expr_12 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-error-decoder");
            v.bindRoot(new ErrorDecoderSetter());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "decoder")})}), Keyword.intern(null, "doc"), "Sets the decoder of a failed response"}));
        }
    }
    public static class request_expr_13 {
        public static void eval() {
            Var v = RT.var("nornerio.data-sync.effect.request", "add-network-op");
            // The options name which network op is used, a websocket's :open or :send.
            v.bindRoot(new NetworkOpSetter());
            v.setMeta((IPersistentMap)(APersistentMap)RT.mapUniqueKeys(new object[]{Keyword.intern(null, "arglists"), PersistentList.create((System.Collections.IList)new object[]{(APersistentVector)RT.vector(new object[]{Symbol.intern(null, "req"), Symbol.intern(null, "options")})}), Keyword.intern(null, "doc"), "Sets the :network/op (a websocket's :open or :send) the options name"}));
        }
    }
}
