/// <summary>
/// Zero-argument function that calls the stored unregister function with the stored token and
/// returns the result.
/// </summary>
public class Subscription : clojure.lang.AFunction {
	internal object unregister;
	internal object subscriptionToken;

	public Subscription() {
	}

	public override object invoke() {
		return ((clojure.lang.IFn)this.unregister).invoke(this.subscriptionToken);
	}

	public override bool HasArity(int arity) {
		return arity == 0;
	}

}
