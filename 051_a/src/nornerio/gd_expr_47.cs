namespace nornerio { using System;
/// <summary>
/// Binds the nornerio.gd/verify-cards-on-hand var to a VerifyCardsOnHandFn and marks it private;
/// the metadata records arglists [state pos cards] and the doc string, so tooling sees the same
/// signature the function class accepts.
/// </summary>
public static class gd_expr_47{public static void eval(){clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.gd", "verify-cards-on-hand");
fnVar.bindRoot(new VerifyCardsOnHandFn());fnVar.setMeta(clojure.lang.RT.mapUniqueKeys(new Object[]{clojure.lang.Keyword.intern((string)null, "private"), Magic.Constants.True, clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create(new Object[]{clojure.lang.RT.vector(new Object[]{clojure.lang.Symbol.intern((string)null, "state"), clojure.lang.Symbol.intern((string)null, "pos"), clojure.lang.Symbol.intern((string)null, "cards")})}), clojure.lang.Keyword.intern((string)null, "doc"), "检查当前要执行的牌是否在手上", clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new Object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 631, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 634, clojure.lang.Keyword.intern((string)null, "end-column"), 102}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 631, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd.cljc"}));}}
/// <summary>
/// This initializer is empty; running it registers nothing.
/// </summary>
public static class gd_expr_48{public static void eval(){}}}
