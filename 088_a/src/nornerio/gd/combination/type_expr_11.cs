/*
 * Sets up verify-cards-types as a multimethod that dispatches on the combination type and falls
 * back to :default in the global hierarchy. Its doc says the result is a vector of maps holding
 * :combi-type, :cards, :as-cards and :replace, or nil when the cards do not fit the type. Register
 * creates and binds a new MultiFn only when the var has no root or its root is not already a
 * MultiFn, so running it again keeps methods added earlier. The :pass, :single, :pair and :triple
 * registrations cast this root to MultiFn, so this step must run before them.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_11
    {
        public static void Register()
        {
            {
                Var verifyVar = RT.var("nornerio.gd.combination.type", "verify-cards-types");
                // Metadata is written before the root check, so the doc is present even when an
                // existing MultiFn is kept.
                verifyVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "doc"), "检查一组牌是否符合指定的牌型\n          由于万能牌的存在，一组牌可能符合同一种牌型、但顺序和大小不一样的多种组合，比如连续四个递增的牌再加一个万能牌\n          本检查函数返回的是一个vector，其中的元素为 map 结构，包含字段:\n            牌型 :combi-type\n            合法牌型的牌张 :cards\n            将万能牌替换成起作用的牌之后的牌组 :as-cards\n            万能牌与替换成的牌的映射 :replace ,这是个map结构，k 为万能牌，v 为替换出的起作用的牌\n          这组牌不符合指定的牌型时，返回 nil", Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
                Var existing = verifyVar;
                bool hasRoot = existing.hasRoot();
                Var multiVar;

                if (!hasRoot ? true : !(((IDeref)existing).deref() is MultiFn))
                {
                    multiVar = RT.var("nornerio.gd.combination.type", "verify-cards-types");

                    // The dispatch function is a VerifyDefaultFn carrying its own line and column
                    // metadata. For example, (verify-cards-types :pair cards universals)
                    // dispatches on :pair.
                    multiVar.bindRoot((object)new MultiFn("verify-cards-types", (IFn)((IObj)new VerifyDefaultFn()).withMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "line"), (object)102, Keyword.intern((string)null, "column"), (object)12, Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), (object)102, Keyword.intern((string)null, "start-column"), (object)12, Keyword.intern((string)null, "end-line"), (object)102, Keyword.intern((string)null, "end-column"), (object)63))), (object)Keyword.intern((string)null, "default"), (IRef)RT.var("clojure.core", "global-hierarchy")));
                    multiVar.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "doc"), "检查一组牌是否符合指定的牌型\n          由于万能牌的存在，一组牌可能符合同一种牌型、但顺序和大小不一样的多种组合，比如连续四个递增的牌再加一个万能牌\n          本检查函数返回的是一个vector，其中的元素为 map 结构，包含字段:\n            牌型 :combi-type\n            合法牌型的牌张 :cards\n            将万能牌替换成起作用的牌之后的牌组 :as-cards\n            万能牌与替换成的牌的映射 :replace ,这是个map结构，k 为万能牌，v 为替换出的起作用的牌\n          这组牌不符合指定的牌型时，返回 nil", Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
                }
                else
                {
                    multiVar = null;
                }

            }
        }
    }
}

public class VerifyDefaultFn : AFunction
{
    public VerifyDefaultFn()
    {
    }

    /// <summary>
    /// Ignores cards and universals and returns combiType as the dispatch value.
    /// </summary>
    public override object invoke(object combiType, object cards, object universals)
    {
        return combiType;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 3)
        {
            return false;
        }

        return true;
    }
}
