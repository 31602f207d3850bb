/*
 * Registers the var next-acts-after-hint-cards-count in nornerio.gd. eval first attaches metadata:
 * one arglist that destructures a state map into rules, players and on-turn and a move map into
 * pos, plus a doc string and source position. It then binds the var's root to a new
 * NextActsForMove. RT.var finds or creates the var, so eval needs no earlier definition of it.
 */
using System;
using clojure.lang;

namespace nornerio {
  
  
  /// <summary>
  /// Each call to eval replaces the var's metadata instead of merging into it and binds a fresh
  /// instance, so running it twice leaves the var in the same shape. The arglist only describes the
  /// function and is not checked against the bound function's arities.
  /// </summary>
  public static class gd_expr_75 {
    
    /// <summary>
    /// The arglists metadata is set before the root is bound, so it describes the function at the
    /// moment it becomes callable.
    /// </summary>
    public static void eval() {
      ((RT.var("nornerio.gd", "next-acts-after-hint-cards-count"))).setMeta((global::clojure.lang.IPersistentMap)(global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "arglists"), clojure.lang.PersistentList.create((global::System.Collections.IList)new Object[] {(global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {(global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "keys"), (global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {global::clojure.lang.Symbol.intern(((string)(null)), "rules"), global::clojure.lang.Symbol.intern(((string)(null)), "players"), global::clojure.lang.Symbol.intern(((string)(null)), "on-turn")})}), (global::clojure.lang.APersistentMap)(object)clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "keys"), (global::clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new Object[] {global::clojure.lang.Symbol.intern(((string)(null)), "pos")})})})}), clojure.lang.Keyword.intern(((string)(null)), "doc"), "报牌后的下一步动作，接着打牌", clojure.lang.Keyword.intern(((string)(null)), "source-span"), ((global::clojure.lang.APersistentMap)(global::clojure.lang.RT.map(new Object[] {clojure.lang.Keyword.intern(((string)(null)), "start-line"), 952, clojure.lang.Keyword.intern(((string)(null)), "start-column"), 2, clojure.lang.Keyword.intern(((string)(null)), "end-line"), 955, clojure.lang.Keyword.intern(((string)(null)), "end-column"), 46}))), clojure.lang.Keyword.intern(((string)(null)), "column"), 2, clojure.lang.Keyword.intern(((string)(null)), "line"), 952, clojure.lang.Keyword.intern(((string)(null)), "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/s" +
                  "rc/nornerio/gd.cljc"}));
      // Every call through the var goes to this NextActsForMove instance; rebinding the root
      // changes callers without touching them.
      global::clojure.lang.RT.var("nornerio.gd", "next-acts-after-hint-cards-count").bindRoot(new NextActsForMove());
    }
  }
}
