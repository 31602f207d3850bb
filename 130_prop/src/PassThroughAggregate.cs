/// <summary>
/// Returns its fourth argument, the key being folded, which makes it usable as the dispatch
/// function of aggregate-store.
/// </summary>
public class PassThroughAggregate : global::clojure.lang.AFunction
{
    public PassThroughAggregate() {}

    public override object invoke(object context, object item, object store, object key) { return key; }

    public override bool HasArity(int k) {
        if(k != 4)
            return false;

        return true;
    }
}
