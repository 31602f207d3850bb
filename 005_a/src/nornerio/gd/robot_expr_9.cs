/*
 * Sets match-include-one-type-cards? up as a multimethod. eval attaches doc and file metadata to
 * the var, and binds a new MultiFn only when the var has no root or its root is not a MultiFn.
 * Because an existing MultiFn is left alone, methods such as the :default one added by
 * robot_expr_11 survive a second run. It must run before any addMethod on this var, since those
 * calls cast the root to MultiFn and would otherwise throw.
 */
namespace nornerio.gd;

public static class robot_expr_9{
public static void eval(){
// RT.var finds or interns the var, so metadata can be set before any root exists.
clojure.lang.Var includeVar = clojure.lang.RT.var("nornerio.gd.robot", "match-include-one-type-cards?");
// setMeta replaces the var's whole metadata with this doc string and source path.
includeVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {(clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"匹配型牌型组合是否包含一种指定类型的不应打出的牌\n          当前设计只支持不打出王对的检查。设计写死不打出红配，这个处理在前置计算后续匹配型牌型时已经排除，这里不用再检查\n          not-include-type 是不应该打出的牌的类型，当前只有一种三带二带着王对 :full-house-with-king-pair ，注意这不是一个可出牌牌型的明确类型\n          combi-match 是要检查的枚举型牌型组合，如 :\n            {:combi-type :full-house :cards-type :match :cards-cond {:filter [{:num :3} {:num :3} {:num :3} {:num :r} {:num :r}]}}", (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/robot.cljc"}));
bool hasRoot = includeVar.hasRoot();
// Same test as defmulti: an existing MultiFn root is kept, so running this again does not discard
// methods added since.
if (!(hasRoot ? includeVar.deref() is clojure.lang.MultiFn : hasRoot)){
clojure.lang.Var rootVar = clojure.lang.RT.var("nornerio.gd.robot", "match-include-one-type-cards?");
// The MultiFn gets its name, a FirstArgumentFn dispatch function carrying location metadata,
// :default as the default dispatch value, and the global hierarchy for isa? matching.
rootVar.bindRoot((object)new clojure.lang.MultiFn("match-include-one-type-cards?", (clojure.lang.IFn)((clojure.lang.IObj)(object)new FirstArgumentFn()).withMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {(clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "line"), (object)131, (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "column"), (object)12, (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {(clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)131, (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)12, (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)131, (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)64})})), (object)clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IRef)(object)clojure.lang.RT.var("clojure.core", "global-hierarchy")));
// RT.var returns the same interned var, so this sets the same metadata as above once more.
rootVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {(clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"匹配型牌型组合是否包含一种指定类型的不应打出的牌\n          当前设计只支持不打出王对的检查。设计写死不打出红配，这个处理在前置计算后续匹配型牌型时已经排除，这里不用再检查\n          not-include-type 是不应该打出的牌的类型，当前只有一种三带二带着王对 :full-house-with-king-pair ，注意这不是一个可出牌牌型的明确类型\n          combi-match 是要检查的枚举型牌型组合，如 :\n            {:combi-type :full-house :cards-type :match :cards-cond {:filter [{:num :3} {:num :3} {:num :3} {:num :r} {:num :r}]}}", (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/robot.cljc"}));
}
}
}
