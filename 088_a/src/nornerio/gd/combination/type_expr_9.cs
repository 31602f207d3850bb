/*
 * Defines the private var gen-type, which builds the map describing one recognised combination,
 * with the keys :combi-type, :cards, :as-cards and :replace. The :pass, :single, :pair and :triple
 * methods of verify-cards-types call it with their universal and normal groupings and the
 * replacement cards from gen-replace-cards. invoke forwards to invokeTyped, which returns the map
 * typed as APersistentMap.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    public static class type_expr_9
    {
        public static void Register()
        {
            {
                Var __v = RT.var("nornerio.gd.combination.type", "gen-type");

                __v.bindRoot(new GenTypeFn());
                __v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "private"), (object)Magic.Constants.True, Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]
                {
                    RT.vector(Symbol.intern((string)null, "combi-type"), Symbol.intern((string)null, "cards"), Symbol.intern((string)null, "universal"), Symbol.intern((string)null, "normal"), Symbol.intern((string)null, "replace-cards"))
                }), Keyword.intern((string)null, "doc"), "生成一种牌型识别数据", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), (object)76, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)84, Keyword.intern((string)null, "end-column"), (object)69), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)76, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
            }
        }
    }
}

public class GenTypeFn : AFunction
{
    static Keyword ReplaceKey;
    static Keyword AsCardsKey;
    static Keyword DeckIdKey;
    static Keyword CombiTypeKey;
    static Keyword CardsKey;
    static Var SortByVar;
    static Var ZipmapVar;
    static Var VecVar;
    static Var ConcatVar;
    static Var SeqVar;

    static GenTypeFn()
    {
        ReplaceKey = Keyword.intern((string)null, "replace");
        AsCardsKey = Keyword.intern((string)null, "as-cards");
        DeckIdKey = Keyword.intern((string)null, "deck-id");
        CombiTypeKey = Keyword.intern((string)null, "combi-type");
        CardsKey = Keyword.intern((string)null, "cards");
        SortByVar = RT.var("clojure.core", "sort-by");
        ZipmapVar = RT.var("clojure.core", "zipmap");
        VecVar = RT.var("clojure.core", "vec");
        ConcatVar = RT.var("clojure.core", "concat");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public GenTypeFn()
    {
    }

    public override APersistentMap invokeTyped(object combiType, object cards, object universal, object normal, object replaceCards)
    {
        // When replaceCards is non-empty, :as-cards is the normal cards followed by the
        // replacements, as a vector; otherwise it is the original cards. :replace zips the
        // universal cards, sorted by :deck-id, with replaceCards in order, and zipmap stops at the
        // shorter list, giving {} when either is empty. For example, universal [u2 u1] with
        // deck-ids 2 and 1 and replacements [r1 r2] gives {u1 r1, u2 r2}.
        return (APersistentMap)RT.mapUniqueKeys(CombiTypeKey, combiType, CardsKey, cards, AsCardsKey, (object)((ISeq)((IFn)SeqVar.getRawRoot()).invoke(replaceCards)) != null ? (object)((IFn)VecVar.getRawRoot()).invoke((object)((IFn)ConcatVar.getRawRoot()).invoke(normal, replaceCards)) : cards, ReplaceKey, ((IFn)ZipmapVar.getRawRoot()).invoke((object)((IFn)SortByVar.getRawRoot()).invoke(DeckIdKey, universal), replaceCards));
    }

    public override object invoke(object combiType, object cards, object universal, object normal, object replaceCards)
    {
        return invokeTyped(combiType, cards, universal, normal, replaceCards);
    }

    public override bool HasArity(int arity)
    {
        if (arity != 5)
        {
            return false;
        }

        return true;
    }
}
