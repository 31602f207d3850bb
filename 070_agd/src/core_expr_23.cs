/*
 * Reports whether any card in a collection is a hidden card, meaning its :num is the keyword :x.
 * HasUnknownCard passes a fresh IsHiddenCardPredicate to some, which stops at the first match. The
 * result is converted to a bool for the typed entry point, and invoke boxes that into a Clojure
 * boolean. eval publishes it as include-unknown-card?.
 */
using clojure.lang;
using Magic;

/// <summary>
/// This predicate takes one card, looks up :num by calling the keyword as a function, and compares
/// the result to :x.
/// </summary>
public class IsHiddenCardPredicate : clojure.lang.AFunction
{
    internal static Keyword NumKeyword;
    internal static Keyword XKeyword;
    internal static Var EqualsFn;
    static IsHiddenCardPredicate() {
        NumKeyword = Keyword.intern( (string) null, "num" );
        XKeyword = Keyword.intern( (string) null, "x" );
        EqualsFn = RT.var("clojure.core", "=");
    }

    public IsHiddenCardPredicate() {

    }

    public override object invoke(object card )
    {
        // A card lacking :num, or a null card, gives nil, which never equals :x, so such cards are
        // not counted as hidden.
        return ((IFn ) (EqualsFn.getRawRoot())).invoke( XKeyword, ((IFn ) NumKeyword).invoke( card ) );
    }

    public override bool HasArity( int arity )
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
};

public class HasUnknownCard : clojure.lang.AFunction, Magic.Function<bool,object>
{
    internal static Keyword NumKeyword;
    internal static Keyword XKeyword;
    internal static Var SomeFn;
    internal static Var EqualsFn;
    static HasUnknownCard() {
        NumKeyword = Keyword.intern( (string) null, "num" );
        XKeyword = Keyword.intern( (string) null, "x" );
        SomeFn = RT.var("clojure.core", "some");
        EqualsFn = RT.var("clojure.core", "=");
    }

    public HasUnknownCard() {

    }

    public bool invokeTyped(object cards)
    {
        // some returns true at the first hidden card, or nil when none matches, including for an
        // empty or null collection; booleanCast maps nil to false. For example, nums :5 and :x
        // give true, while nums :5 and :7 give false.
        return RT.booleanCast( ((IFn ) (SomeFn.getRawRoot())).invoke( new IsHiddenCardPredicate(), cards ) );
    }

    public override object invoke(object cards )
    {
        return invokeTyped(cards) ? ( (object) Constants.True ) : ( (object) Constants.False );
    }

    public override bool HasArity( int arity )
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
};
namespace nornerio.gd
{
    public static class core_expr_23
    {
        public static void eval()
        {
            Var unknownCardVar = RT.var("nornerio.gd.core", "include-unknown-card?");
            unknownCardVar.bindRoot( (object) new HasUnknownCard());
            unknownCardVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "arglists"), PersistentList.create( (System.Collections.IList) (object) new object[] {(APersistentVector) (object) RT.vector( new object[] {clojure.lang.Symbol.intern( (string) null, "cards" )} )} ), clojure.lang.Keyword.intern( (string) null, "doc"), "一组牌是否包含隐藏牌", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 168, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 172, clojure.lang.Keyword.intern( (string) null, "end-column"), 36} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 168, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
