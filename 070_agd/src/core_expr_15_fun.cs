/*
 * Decides whether every card in one collection is also among another collection's cards, comparing
 * only the :id values. The card ids are first gathered into a set. If that set is smaller than the
 * card count, the answer is false without looking at the hand. Otherwise the answer is a subset
 * test of those ids against the set of hand ids. invoke boxes the typed result, and eval publishes
 * an instance as on-hand?.
 */
using clojure.lang;
using Magic;

public class OnHandCheck : clojure.lang.AFunction, Magic.Function<bool,object,object>
{
    internal static Keyword IdKeyword;
    internal static Var SetFn;
    internal static Var SubsetFn;
    internal static Var MapFn;
    internal static Var CountFn;
    internal static Var EqualsFn;
    static OnHandCheck() {
        IdKeyword = Keyword.intern( (string) null, "id" );
        SetFn = RT.var("clojure.core", "set");
        SubsetFn = RT.var("clojure.set", "subset?");
        MapFn = RT.var("clojure.core", "map");
        CountFn = RT.var("clojure.core", "count");
        EqualsFn = RT.var("clojure.core", "=");
    }

    public OnHandCheck() {

    }

    public bool invokeTyped(object cards, object handCards)
    {
        // Repeated ids collapse in the set, and cards without :id contribute nil. For example, ids
        // 4, 4, 9 give #{4 9}.
        object cardIds = ((IFn ) (SetFn.getRawRoot())).invoke( ((IFn ) (MapFn.getRawRoot())).invoke( IdKeyword, cards ) );
        // This comparison catches collapsed duplicates. For ids 4, 4, 9 the counts are 3 and 2, so
        // the result is false even when the hand holds cards 4 and 9. An empty collection gives 0
        // and 0, and the subset test over an empty set then passes.
        bool sameCount = RT.count( cards ) == RT.count( cardIds );
        bool ret;
        if (!(sameCount))
                {
                    ret = sameCount;
                }
        else
                {
                    object res = ((IFn ) (SubsetFn.getRawRoot())).invoke( cardIds, ((IFn ) (SetFn.getRawRoot())).invoke( ((IFn ) (MapFn.getRawRoot())).invoke( IdKeyword, handCards ) ) );
                    // subset? is converted using Clojure truthiness, where only null and false
                    // count as false.
                    ret = res is bool ? (bool)res : (res != null);
                }
        return ret;
    }

    public override object invoke(object cards, object handCards )
    {
        return invokeTyped(cards, handCards) ? ( (object) Constants.True ) : ( (object) Constants.False );
    }


    public override bool HasArity( int arity )
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
};
namespace nornerio.gd
{
    public static class core_expr_15
    {
        public static void eval()
        {
            Var onHandVar = RT.var("nornerio.gd.core", "on-hand?");
            // Binding the var root lets Clojure callers of on-hand? reach invoke. setMeta then
            // replaces the var's metadata with arglists, doc text and source position.
            onHandVar.bindRoot( (object) new OnHandCheck());
            onHandVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "arglists"), PersistentList.create( (System.Collections.IList) (object) new object[] {(APersistentVector) (object) RT.vector( new object[] {clojure.lang.Symbol.intern( (string) null, "cards" ), clojure.lang.Symbol.intern( (string) null, "hand-cards" )} )} ), clojure.lang.Keyword.intern( (string) null, "doc"), "判断一把牌是不是属于手上的牌\n  只判断牌ID，不判断花色点数，因为在客户端上别人出牌时，别人手上的牌是隐藏牌，花色点数已经替换成 :x", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 110, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 116, clojure.lang.Keyword.intern( (string) null, "end-column"), 63} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 110, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
