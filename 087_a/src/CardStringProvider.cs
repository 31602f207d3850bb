/// <summary>
/// Returns one of two fixed space-separated card strings, chosen only by the truthiness of its
/// single argument; the var -&gt;remove-str-cards is bound to an instance.
/// </summary>
public class CardStringProvider : global::clojure.lang.AFunction, global::Magic.Function<string, object>
{
    internal static global::clojure.lang.Var NotVar;
    static CardStringProvider()
    {
        NotVar = global::clojure.lang.RT.var("clojure.core", "not");
    }
    public CardStringProvider()
    {
    }
    public override string invokeTyped(object remove6)
    {
        // Only nil and false select the 16-token string. Any other value, even 0 or an empty
        // collection, selects the 24-token string, which is the first string followed by eight
        // more tokens.
        if (!global::clojure.lang.RT.booleanCast(remove6))
        {
            return "0s3 0h3 0c3 0d3 1s3 1h3 1c3 1d3 0s4 0h4 0c4 0d4 1s4 1h4 1c4 1d4";
        }
        return "0s3 0h3 0c3 0d3 1s3 1h3 1c3 1d3 0s4 0h4 0c4 0d4 1s4 1h4 1c4 1d4 0s6 0h6 0c6 0d6 1s6 1h6 1c6 1d6";
    }
    public override object invoke(object remove6)
    {
        return this.invokeTyped(remove6);
    }
    public override bool HasArity(int arity)
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
}
