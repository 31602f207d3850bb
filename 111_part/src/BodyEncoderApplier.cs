/*
 * Runs an encoder function over a request map's :body and keeps the encoder's result as the new
 * body; a nil or false body leaves the request unchanged.
 */
using clojure.lang;

public class BodyEncoderApplier : AFunction
{
    internal static Keyword BodyKeyword;
    internal static Var UpdateVar;

    static BodyEncoderApplier()
    {
        BodyKeyword = Keyword.intern(null, "body");
        UpdateVar = RT.var("clojure.core", "update");
    }

    public override object invoke(object req, object encoder)
    {
        var body = BodyKeyword.invoke(req);

        // Empty strings and empty maps count as true, so an empty body is still encoded.
        return (body is bool ? (bool)body : body != null) ? ((IFn)UpdateVar.getRawRoot()).invoke(req, BodyKeyword, encoder) : req;
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
