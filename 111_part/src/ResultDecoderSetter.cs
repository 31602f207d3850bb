/*
 * Puts the decoder under :result-decoder with assoc, overwriting any earlier decoder; a nil
 * decoder is stored rather than skipped.
 */
using clojure.lang;

public class ResultDecoderSetter : AFunction
{
    internal static Keyword ResultDecoderKeyword;
    internal static Var AssocVar;

    static ResultDecoderSetter()
    {
        ResultDecoderKeyword = Keyword.intern(null, "result-decoder");
        AssocVar = RT.var("clojure.core", "assoc");
    }

    public override object invoke(object req, object decoder)
    {
        return ((IFn)AssocVar.getRawRoot()).invoke(req, ResultDecoderKeyword, decoder);
    }

    public override bool HasArity(int arity)
    {
        return arity == 2;
    }
}
