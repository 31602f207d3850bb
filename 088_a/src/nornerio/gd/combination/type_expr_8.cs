/*
 * Defines nums->points, which converts card :num keywords to point values through num->point and
 * can rank an ace one below 2. num->point is used both as a function and with assoc, so its root
 * is a map from num keyword to point. When the second argument is truthy and :a is among the nums,
 * the non-ace nums are converted first; if the first of those points is at most 5, every ace
 * scores num->point of :2 minus one. In all other cases every num uses num->point unchanged. The
 * result is a lazy sequence in input order.
 */
using clojure.lang;

namespace nornerio.gd.combination
{
    /// <summary>
    /// Registers nums-&gt;points under nornerio.gd.combination.type with its arglists and doc
    /// metadata.
    /// </summary>
    public static class type_expr_8
    {
        public static void Register()
        {
            {
                Var __v = RT.var("nornerio.gd.combination.type", "nums->points");

                __v.bindRoot(new NumsToPointsFn());
                __v.setMeta((IPersistentMap)RT.mapUniqueKeys(Keyword.intern((string)null, "arglists"), PersistentList.create((System.Collections.IList)new object[]
                {
                    RT.vector(Symbol.intern((string)null, "nums"), Symbol.intern((string)null, "can-a-as-1?"))
                }), Keyword.intern((string)null, "doc"), "一组牌的 :num 转换为牌点数值,其中 A 在与2、3、4等牌连一起时可以是比2小一点的牌", Keyword.intern((string)null, "source-span"), RT.mapUniqueKeys(Keyword.intern((string)null, "start-line"), (object)64, Keyword.intern((string)null, "start-column"), (object)2, Keyword.intern((string)null, "end-line"), (object)74, Keyword.intern((string)null, "end-column"), (object)28), Keyword.intern((string)null, "column"), (object)2, Keyword.intern((string)null, "line"), (object)64, Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/combination/type.cljc"));
            }
        }
    }
}

public class NumsToPointsFn : AFunction
{
    static Keyword TwoKey;
    static Keyword AceKey;
    static Var SetVar;
    static Var FilterVar;
    static Var DecVar;
    static Var MapVar;
    static Var NumToPointVar;
    static Var FirstVar;
    static Var AssocVar;
    static Var SeqVar;
    static Var NotEqVar;

    static NumsToPointsFn()
    {
        TwoKey = Keyword.intern((string)null, "2");
        AceKey = Keyword.intern((string)null, "a");
        SetVar = RT.var("clojure.core", "set");
        FilterVar = RT.var("clojure.core", "filter");
        DecVar = RT.var("clojure.core", "dec");
        MapVar = RT.var("clojure.core", "map");
        NumToPointVar = RT.var("nornerio.gd.combination.type", "num->point");
        FirstVar = RT.var("clojure.core", "first");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
        NotEqVar = RT.var("clojure.core", "not=");
    }

    public NumsToPointsFn()
    {
    }

    public override object invoke(object nums, object canAAsOne)
    {
        // Calling set(nums) with :a returns :a when an ace is present and nil otherwise. When
        // canAAsOne is falsy, that falsy value passes through unchanged, and the plain mapping
        // below is used.
        object hasAce = (canAAsOne is bool ? (bool)canAAsOne : canAAsOne != null) ? ((IFn)((IFn)SetVar.getRawRoot()).invoke(nums)).invoke((object)AceKey) : canAAsOne;
        object points;

        if (!(hasAce is bool ? (bool)hasAce : hasAce != null))
        {
            points = ((IFn)MapVar.getRawRoot()).invoke(NumToPointVar.getRawRoot(), nums);
        }
        else
        {
            object others = ((IFn)FilterVar.getRawRoot()).invoke((object)new NotAcePredicate(), nums);
            object otherPoints = ((IFn)MapVar.getRawRoot()).invoke(NumToPointVar.getRawRoot(), others);
            ISeq otherSeq = (ISeq)((IFn)SeqVar.getRawRoot()).invoke(otherPoints);
            // Only the first converted non-ace point is checked, so the outcome depends on the
            // order of nums. When every num is an ace, otherSeq is nil and the aces keep their
            // usual point. For example, with nums [:a :2 :3], if p is the point of :2 and p is at
            // most 5, the ace becomes p minus one.
            object aceLow = otherSeq != null ? (Numbers.lte(((IFn)FirstVar.getRawRoot()).invoke(otherPoints), 5L) ? (object)Magic.Constants.True : (object)Magic.Constants.False) : (object)otherSeq;
            // assoc builds a new map that differs only at :a; the var's root map itself is left
            // unchanged.
            object toPoint = (aceLow is bool ? (bool)aceLow : aceLow != null) ? ((IFn)AssocVar.getRawRoot()).invoke(NumToPointVar.getRawRoot(), (object)AceKey, ((IFn)DecVar.getRawRoot()).invoke(((IFn)NumToPointVar.getRawRoot()).invoke((object)TwoKey))) : NumToPointVar.getRawRoot();
            points = ((IFn)MapVar.getRawRoot()).invoke(toPoint, nums);
        }

        return points;
    }

    public override bool HasArity(int arity)
    {
        if (arity != 2)
        {
            return false;
        }

        return true;
    }
}
