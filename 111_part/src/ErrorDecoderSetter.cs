/*
 * Stores the decoder under :error-decoder with assoc, overwriting any earlier one; a nil decoder
 * is still stored rather than skipped, unlike the url and body steps.
 */
using clojure.lang;

public class ErrorDecoderSetter : AFunction
{
    internal static Keyword ErrorDecoderKeyword;
    internal static Var AssocVar;

    static ErrorDecoderSetter()
    {
        ErrorDecoderKeyword = Keyword.intern(null, "error-decoder");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public override object invoke(object req, object decoder)
    {
        return ((IFn)AssocVar.getRawRoot()).invoke(req, ErrorDecoderKeyword, decoder);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
