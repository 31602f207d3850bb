/*
 * Tests whether a position's amount in the captured raise-choices map is above zero; a missing
 * position defaults to 0, so it counts as not positive.
 */
using Magic;
using clojure.lang;

public class HasPositiveAmount : AFunction, Function<bool, object> {

    internal object RaiseChoices;

    public HasPositiveAmount() {}

    public bool invokeTyped(object position) {
        return Numbers.isPos(RT.get(this.RaiseChoices, position, (object) 0L));
    }

    public override object invoke(object position) {
        return invokeTyped(position) ? (object) true : (object) false;
    }

    public override bool HasArity(int c) {
        switch (c) {
            case 1: return true;
        }
        return false;
    }

}
