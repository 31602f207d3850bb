/// <summary>
/// Dispatch function for the transform multimethod. It takes one or more arguments and returns the
/// first, ignoring the rest, so dispatch is on the first argument.
/// </summary>
public class TransformDispatch : global::clojure.lang.RestFn
{
    public TransformDispatch() {}

    public object invokeTyped(object dispatchValue, clojure.lang.ISeq rest) { return dispatchValue; }

    public override object doInvoke(object dispatchValue, object rest) { return invokeTyped(dispatchValue, (clojure.lang.ISeq)rest); }


    public override bool HasArity(int k) {
        if(k < 1)
            return false;

        return true;
    }

    public override int getRequiredArity() {
        return 1;
    }
}
