/*
 * Installs MatchValidator as the root value of nornerio.gd.combination/valid-cards-of-match?, then
 * gives the var metadata with an :arglists of [cards match universal-cards], a :doc string and
 * source-location entries.
 */
namespace nornerio.gd {
  public static class combination_expr_22 {
    /// <summary>
    /// Must run before MatchTypeConverter is called, since that reads this var's root on every
    /// call. Each run binds a fresh MatchValidator.
    /// </summary>
    public static void eval() {
      clojure.lang.Var validCardsVar = clojure.lang.RT.@var("nornerio.gd.combination", "valid-cards-of-match?");
      validCardsVar.bindRoot((object) new MatchValidator());
      // The :arglists list holds one vector, matching the single arity 3 that MatchValidator
      // reports.
      validCardsVar.setMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern(((string)null), "arglists"), clojure.lang.PersistentList.create((System.Collections.IList) (object) new object[] { (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern(((string)null), "cards"), clojure.lang.Symbol.intern(((string)null), "match"), clojure.lang.Symbol.intern(((string)null), "universal-cards")}) }), clojure.lang.Keyword.intern(((string)null), "doc"), "判断指定的牌组是否满足牌匹配", clojure.lang.Keyword.intern(((string)null), "source-span"), (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern(((string)null), "start-line"), (object) 208, clojure.lang.Keyword.intern(((string)null), "start-column"), (object) 2, clojure.lang.Keyword.intern(((string)null), "end-line"), (object) 225, clojure.lang.Keyword.intern(((string)null), "end-column"), (object) 38}), clojure.lang.Keyword.intern(((string)null), "column"), (object) 2, clojure.lang.Keyword.intern(((string)null), "line"), (object) 208, clojure.lang.Keyword.intern(((string)null), "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"}));
    }
  }
}
