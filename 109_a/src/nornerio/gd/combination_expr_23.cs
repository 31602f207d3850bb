/*
 * Registers a converter in the nornerio.gd.combination namespace by making a new instance the root
 * value of a Clojure var and then attaching metadata that describes its arguments and source
 * location. Nothing happens until eval is called.
 */
namespace nornerio.gd {
  public static class combination_expr_23 {
    /// <summary>
    /// RT.var finds or creates the namespace and var, so each call reaches the same var. A repeat
    /// call binds a fresh converter instance and rewrites the metadata.
    /// </summary>
    public static void eval() {
      // Installs the converter as match-type->enum-type.
      clojure.lang.Var matchTypeVar = clojure.lang.RT.@var("nornerio.gd.combination", "match-type->enum-type");
      // The root is bound before setMeta runs, so the var briefly holds the new converter with its
      // old metadata. Every caller without a thread binding shares this one instance. setMeta then
      // replaces the var's metadata map as a whole.
      matchTypeVar.bindRoot((object) new MatchTypeConverter());
      // The arglists show that the match is destructured for combi-type and cards-cond and is also
      // kept whole as match. The converter reads the same keys and passes the whole match on to
      // the validator.
      matchTypeVar.setMeta((clojure.lang.IPersistentMap) (object) (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern(((string)null), "arglists"), clojure.lang.PersistentList.create((System.Collections.IList) (object) new object[] { (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern(((string)null), "cards"), (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern(((string)null), "keys"), (clojure.lang.APersistentVector) (object) clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern(((string)null), "combi-type"), clojure.lang.Symbol.intern(((string)null), "cards-cond")}), clojure.lang.Keyword.intern(((string)null), "as"), clojure.lang.Symbol.intern(((string)null), "match")}), clojure.lang.Symbol.intern(((string)null), "universal-cards")}) }), clojure.lang.Keyword.intern(((string)null), "doc"), "匹配类型牌组填充为枚举类型牌组", clojure.lang.Keyword.intern(((string)null), "source-span"), (clojure.lang.APersistentMap) (object) clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern(((string)null), "start-line"), (object) 227, clojure.lang.Keyword.intern(((string)null), "start-column"), (object) 2, clojure.lang.Keyword.intern(((string)null), "end-line"), (object) 254, clojure.lang.Keyword.intern(((string)null), "end-column"), (object) 60}), clojure.lang.Keyword.intern(((string)null), "column"), (object) 2, clojure.lang.Keyword.intern(((string)null), "line"), (object) 227, clojure.lang.Keyword.intern(((string)null), "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination.cljc"}));
    }
  }
}
