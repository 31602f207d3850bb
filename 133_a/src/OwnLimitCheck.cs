/*
 * Checks an owner's holdings in a seed's category against that category's own-limit. Each of the
 * two query functions is called with the owner and the category id, and the counts of their
 * results are added together. The sum is compared with :category/own-limit, and the outcome goes
 * to nornerio.prop.operations/assert-ex along with a data map that carries the reason
 * :own-upper-limit and the limit. A seed without a category is not checked at all.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public class OwnLimitCheck : clojure.lang.AFunction {
    // :prop/category
    internal static Keyword KwPropCategory;
    // :reason
    internal static Keyword KwReason;
    // :own-upper-limit
    internal static Keyword KwOwnUpperLimit;
    // :category/own-limit
    internal static Keyword KwCategoryOwnLimit;
    // :category/id
    internal static Keyword KwCategoryId;
    // 'clojure.core/not
    internal static Var NotVar;
    // 'clojure.core/seq
    internal static Var SeqVar;
    // 'clojure.core/count
    internal static Var CountVar;
    // 'clojure.core/+
    internal static Var PlusVar;
    // 'clojure.core/seq?
    internal static Var IsSeqVar;
    // 'nornerio.prop.operations/assert-ex
    internal static Var AssertExVar;
    static OwnLimitCheck() {
        KwPropCategory = Keyword.intern("prop", "category");
        KwReason = Keyword.intern((string)null, "reason");
        KwOwnUpperLimit = Keyword.intern((string)null, "own-upper-limit");
        KwCategoryOwnLimit = Keyword.intern("category", "own-limit");
        KwCategoryId = Keyword.intern("category", "id");
        NotVar = RT.var("clojure.core", "not");
        SeqVar = RT.var("clojure.core", "seq");
        CountVar = RT.var("clojure.core", "count");
        PlusVar = RT.var("clojure.core", "+");
        IsSeqVar = RT.var("clojure.core", "seq?");
        AssertExVar = RT.var("nornerio.prop.operations", "assert-ex");
    }
    public OwnLimitCheck() {}

    public override Object invoke(Object firstQuery, Object secondQuery, Object owner, Object seed) {
    Object category = ((IFn)(Object)KwPropCategory).invoke(seed);
    Object result;
      // A nil or false :prop/category returns nil at once, without calling either query or
      // assert-ex.
      if(!((category is bool) ? (bool)category : category != null)) {
          result = null;
      }
      else {
          object isSeq = ((IFn)(Object)IsSeqVar.getRawRoot()).invoke(category);
          // This is keyword-argument destructuring: a seq category is read as alternating keys and
          // values into a hash map, and any other value is looked up as it is.
          object categoryMap = ((isSeq is bool) ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)(Object)((IFn)(Object)SeqVar.getRawRoot()).invoke((ISeq)category)) : category;
          object categoryId = RT.get(categoryMap, KwCategoryId);
          object ownLimit = RT.get(categoryMap, KwCategoryOwnLimit);
          // RT.count counts whatever each query returns, and a nil result counts as zero.
          int firstCount = RT.count(((IFn)firstQuery).invoke(owner, categoryId));
          int secondCount = RT.count(((IFn)secondQuery).invoke(owner, categoryId));
          IFn assertEx = (IFn)(Object)AssertExVar.getRawRoot();
          // With no own-limit the value stays nil, meaning no limit applies. Otherwise, for
          // example with own-limit 3 and counts 2 and 1, the sum 3 is compared as a long. Since 3
          // <= 3 is true, the limit is reached and assert-ex receives false as its condition.
          object limitReached = ((ownLimit is bool) ? (bool)ownLimit : ownLimit != null) ? (Numbers.lte(ownLimit, (long)(firstCount + secondCount)) ? (object)Magic.Constants.True : (object)Magic.Constants.False) : ownLimit;
          result = assertEx.invoke(!((limitReached is bool) ? (bool)limitReached : limitReached != null) ? (object)Magic.Constants.True : (object)Magic.Constants.False, (APersistentMap)(Object)RT.mapUniqueKeys(new object[]{KwReason, KwOwnUpperLimit, KwCategoryOwnLimit, ownLimit}));
      }
      return result;
    }

    public override bool HasArity(int arity) {
    if(arity != 4) { return false; }
    return true;
    }
}
