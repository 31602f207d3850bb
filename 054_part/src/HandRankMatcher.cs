/*
 * Decides which num ranks a combination by first testing the type keyword and then comparing the
 * given onmap against one built from a fixed five-num vector. Only when both tests pass does it
 * answer itself; otherwise rank-default from poker-utils decides. Keywords and vars are interned
 * once in the static constructor.
 */
using clojure.lang;
using System;
public class HandRankMatcher : AFunction {
    internal static Keyword FourKeyword;
    internal static Keyword StraightFlushKeyword;
    internal static Keyword StraightKeyword;
    internal static Keyword TwoKeyword;
    internal static Keyword FiveKeyword;
    internal static Keyword ThreeKeyword;
    internal static Keyword AceKeyword;
    internal static Var RankDefaultVar;
    internal static Var OnmapOfVar;
    internal static Var EqualsVar;
    /// <summary>
    /// The num that ranks a combination of this type from the onmap of its nums: a 2 3 4 5 with
    /// the ace ranks as a straight to the 5; otherwise rank-default.
    /// </summary>
    public override object invoke(object typeName, object om) {
        // The type test runs first and short-circuits, so onmap-of is built only for :straight or
        // :straight-flush. The match uses clojure.core/=, so om must equal the built onmap by
        // value, as an om made from nums :a :2 :3 :4 :5 would.
        if ((Util.equiv(StraightKeyword, typeName) || Util.equiv(StraightFlushKeyword, typeName))
            && RT.booleanCast(((IFn)EqualsVar.getRawRoot()).invoke(om, ((IFn)OnmapOfVar.getRawRoot()).invoke(RT.vector(AceKeyword, TwoKeyword, ThreeKeyword, FourKeyword, FiveKeyword))))) {
            return FiveKeyword;
        }
        return ((IFn)RankDefaultVar.getRawRoot()).invoke(typeName, om);
    }
    public override bool HasArity(int arity) {
        switch (arity) {
        case 2:
            return true;
        default:
            return false;
        }
    }
    static HandRankMatcher() {
        FourKeyword = Keyword.intern((String)null, "4");
        StraightFlushKeyword = Keyword.intern((String)null, "straight-flush");
        StraightKeyword = Keyword.intern((String)null, "straight");
        TwoKeyword = Keyword.intern((String)null, "2");
        FiveKeyword = Keyword.intern((String)null, "5");
        ThreeKeyword = Keyword.intern((String)null, "3");
        AceKeyword = Keyword.intern((String)null, "a");
        RankDefaultVar = RT.var("norsavel.poker-utils.combination.rank", "rank-default");
        OnmapOfVar = RT.var("norsavel.poker-utils.combination.onmap", "onmap-of");
        EqualsVar = RT.var("clojure.core", "=");
    }
}
