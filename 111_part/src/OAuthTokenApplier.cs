/*
 * Attaches an OAuth token according to the options' :token setting, which defaults to :oauth when
 * the key is absent. :none returns the request unchanged, and :oauth stores the token function's
 * result under :oauth-token. Any other value throws ex-info carrying the options.
 */
using clojure.lang;

public class OAuthTokenApplier : AFunction
{
    internal static Keyword OAuthKeyword;
    internal static Keyword TokenKeyword;
    internal static Keyword OAuthTokenKeyword;
    internal static Keyword NoneKeyword;
    internal static Var SeqPredicateVar;
    internal static Var ExInfoVar;
    internal static Var AssocVar;
    internal static Var SeqVar;

    static OAuthTokenApplier()
    {
        OAuthKeyword = Keyword.intern(null, "oauth");
        TokenKeyword = Keyword.intern(null, "token");
        OAuthTokenKeyword = Keyword.intern(null, "oauth-token");
        NoneKeyword = Keyword.intern(null, "none");
        SeqPredicateVar = RT.var("clojure.core", "seq?");
        ExInfoVar = RT.var("clojure.core", "ex-info");
        AssocVar = RT.var("clojure.core", "assoc");
        SeqVar = RT.var("clojure.core", "seq");
    }

    public override object invoke(object req, object options, object tokenFn)
    {
        var isSeq = ((IFn)SeqPredicateVar.getRawRoot()).invoke(options);
        var opts = (isSeq is bool ? (bool)isSeq : isSeq != null) ? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)options)) : options;
        // The :oauth default applies only when :token is absent; an explicit nil :token matches
        // neither branch below and so throws.
        var tokenType = RT.get(opts, TokenKeyword, OAuthKeyword);

        // Keywords are interned, so comparing references is enough to tell them apart.
        if (tokenType == (object)NoneKeyword)
            return req;

        if (tokenType == (object)OAuthKeyword)
            return ((IFn)AssocVar.getRawRoot()).invoke(req, OAuthTokenKeyword, ((IFn)tokenFn).invoke(tokenType));

        // ex-info builds an exception with the normalised options as its data; the cast lets C#
        // throw it.
        throw (System.Exception)((IFn)ExInfoVar.getRawRoot()).invoke("not support token type", opts);
    }

    public override bool HasArity(int arity)
    {
        return arity == 3;
    }
}
