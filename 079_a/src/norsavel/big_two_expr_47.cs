/*
 * Implements norsavel.big-two/hand-of as a two-argument function that delegates to
 * norsavel.big-two.state/-hand-of and keeps only the :cards entry of its result, then binds it to
 * the public var with descriptive metadata.
 */
using clojure.lang;

/// <summary>
/// Reads the :cards entry of whatever norsavel.big-two.state/-hand-of returns for a state and
/// position.
/// </summary>
public class HandOfFunction
    : AFunction
{

    /// <summary>
    /// Runs once before first use, so the keyword and the var are interned here and no call has to
    /// look them up by name.
    /// </summary>
    static HandOfFunction()
    {
        const string S0 = "norsavel.big-two.state";
        const string S1 = "-hand-of";
        const string S3 = "cards";

        CardsKeyword = clojure.lang.Keyword.intern(null, S3);
        HandOfVar = clojure.lang.RT.var(S0, S1);
    }

    internal static readonly clojure.lang.Keyword CardsKeyword;
    internal static readonly clojure.lang.Var HandOfVar;

    /// <summary>
    /// The var's root is read on every call, so a later rebinding of -hand-of is picked up.
    /// Invoking a keyword looks that key up, so the result is nil when -hand-of returns nil or a
    /// value without :cards.
    /// </summary>
    public override object invoke(object state, object pos) =>
        CardsKeyword.invoke(((clojure.lang.IFn)HandOfVar.getRawRoot()).invoke(state, pos));

    /// <summary>
    /// Only two arguments are accepted, which matches the single arglist recorded below.
    /// </summary>
    public override bool HasArity(int i)
    {
        if (i != 2) return false;

        return true;
    }
}

namespace norsavel {
    using System.Collections;
    using System.Dynamic;
    using clojure.lang;
    
    
    public static class big_two_expr_47 {
        
        /// <summary>
        /// Binds norsavel.big-two/hand-of and then replaces the var's metadata with its arglists,
        /// doc and source location.
        /// </summary>
        public static void AttachHandOfMetadata() {
            #pragma warning disable 219
            var handOfVar = clojure.lang.RT.var("norsavel.big-two", "hand-of");
            // The function object is bound before the metadata is set; setMeta then replaces the
            // var's whole metadata map rather than merging into it.
            handOfVar.bindRoot(new HandOfFunction());
            handOfVar.setMeta(((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                clojure.lang.Keyword.intern(null, "arglists"), 
                clojure.lang.PersistentList.create(((System.Collections.IList)(new object[] {
                        ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[] {
                            clojure.lang.Symbol.intern(null, "state"), 
                            clojure.lang.Symbol.intern(null, "pos")})))}))), 
                clojure.lang.Keyword.intern(null, "doc"), 
                "Returns hand cards of `position` in the game.", 
                clojure.lang.Keyword.intern(null, "source-span"), 
                ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(new object[] {
                    clojure.lang.Keyword.intern(null, "start-line"), 
                    404, clojure.lang.Keyword.intern(null, "start-column"), 
                    2, clojure.lang.Keyword.intern(null, "end-line"), 
                    407, clojure.lang.Keyword.intern(null, "end-column"), 
                    39}))), 
                clojure.lang.Keyword.intern(null, "column"), 
                2, clojure.lang.Keyword.intern(null, "line"), 
                404, clojure.lang.Keyword.intern(null, "file"), 
                "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/norsavel/big-two-master/src/norsavel/big_two.cljc"}))));
        }
    }
}
