/// <summary>
/// Four-argument function that ignores context, store and key and returns the item exactly as
/// given.
/// </summary>
public class DefaultAggregate : global::clojure.lang.AFunction
{
    public DefaultAggregate() {}

    public override object invoke(object context, object item, object store, object key) { return item; }

    public override bool HasArity(int k) {
        if(k != 4)
            return false;

        return true;
    }
}
