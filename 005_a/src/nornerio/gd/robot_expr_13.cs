/*
 * Attaches documentation to the match-split-one-type-cards? var and, unless its root is already a
 * MultiFn, binds a new MultiFn dispatcher there. robot_expr_15 through robot_expr_19 then add the
 * pair, triple, bomb, king-bomb and default methods by casting the var's raw root to MultiFn, so
 * this eval has to run before them. Running it again keeps the dispatcher and its methods but
 * rewrites the metadata.
 */
namespace nornerio.gd;

/// <summary>
/// Installs the doc and dispatcher for match-split-one-type-cards?.
/// </summary>
public static class robot_expr_13{
public static void eval(){
// RT.var interns the var by namespace and name, so the second lookup inside the branch returns
// this same var.
clojure.lang.Var splitVar = clojure.lang.RT.var("nornerio.gd.robot", "match-split-one-type-cards?");
// The metadata is replaced rather than merged, with a map holding only :doc and :file. The doc
// text describes the three arguments: the type that should not be split, the match combination to
// check, and the hand statistics.
splitVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {(clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"匹配型牌型组合是否会拆一种指定类型的牌\n          匹配型牌型组合仅支持判断是否会拆 :pair :triple :bomb :king-bomb 这四种类型的牌(不包括加了红配之后成为这些类型的)\n          not-split-combi-type 是不应该拆牌的类型，比如不该拆炸弹 :bomb\n          combi-match 是要检查的匹配型牌型组合，如 :\n            {:combi-type :triple :cards-type :match :cards-cond {:filter [{:num :3} {:num :3} {:num :3}]}}\n          hand-cards-stats 是手牌的统计信息，包括各种点数牌的数量、同花顺牌型组合(枚举型)，如：\n            {:card-num-cnt {:3 2 :r 1 ...}\n             :straight-flush-combis [{:combi-type :straight-flush :cards [...]} {...}]}", (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/robot.cljc"}));
// The test is true only when the var is unbound or holds a non-MultiFn value. An unbound var gives
// hasRoot false, so !false rebinds; a bound MultiFn gives true, so !true skips.
bool hasRoot = splitVar.hasRoot();
// An existing MultiFn root is kept, so the pair, triple, bomb, king-bomb and default methods
// already registered stay in place; rebinding would drop them.
if (!(hasRoot ? splitVar.deref() is clojure.lang.MultiFn : hasRoot)){
// The line and column metadata on the dispatch function only records source position and plays no
// part in choosing a method. The new MultiFn starts with no methods, so calls have nothing to
// dispatch to until robot_expr_15 through 19 run.
clojure.lang.Var rootVar = clojure.lang.RT.var("nornerio.gd.robot", "match-split-one-type-cards?");
// Dispatch uses the not-split type keyword; types without a method go to :default.
rootVar.bindRoot((object)new clojure.lang.MultiFn("match-split-one-type-cards?", (clojure.lang.IFn)((clojure.lang.IObj)(object)new KeepFirstArgument()).withMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {(clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "line"), (object)160, (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "column"), (object)12, (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "source-span"), (object)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {(clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "start-line"), (object)160, (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "start-column"), (object)12, (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "end-line"), (object)161, (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "end-column"), (object)34})})), (object)clojure.lang.Keyword.intern((string)null, "default"), (clojure.lang.IRef)(object)clojure.lang.RT.var("clojure.core", "global-hierarchy")));
// Metadata is set again after rebinding so the doc remains on the var.
rootVar.setMeta((clojure.lang.IPersistentMap)(clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {(clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "doc"), (object)"匹配型牌型组合是否会拆一种指定类型的牌\n          匹配型牌型组合仅支持判断是否会拆 :pair :triple :bomb :king-bomb 这四种类型的牌(不包括加了红配之后成为这些类型的)\n          not-split-combi-type 是不应该拆牌的类型，比如不该拆炸弹 :bomb\n          combi-match 是要检查的匹配型牌型组合，如 :\n            {:combi-type :triple :cards-type :match :cards-cond {:filter [{:num :3} {:num :3} {:num :3}]}}\n          hand-cards-stats 是手牌的统计信息，包括各种点数牌的数量、同花顺牌型组合(枚举型)，如：\n            {:card-num-cnt {:3 2 :r 1 ...}\n             :straight-flush-combis [{:combi-type :straight-flush :cards [...]} {...}]}", (clojure.lang.Keyword)(object)clojure.lang.Keyword.intern((string)null, "file"), (object)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/robot.cljc"}));
}
}
}
