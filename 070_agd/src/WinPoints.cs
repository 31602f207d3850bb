using clojure.lang;
using Magic;

public partial class WinPoints
{
    /// <summary>
    /// The win camp's finishing orders, as a set, pick the points: first and second give 3, first
    /// and third give 2, first and last give 1. Any other set has no matching clause and throws.
    /// </summary>
    public long invokeTyped(object winCamp, object finishOrders)
    {
        TargetNthAccessor orderOf = new TargetNthAccessor();
        orderOf.Target = finishOrders;
        object orders = ((IFn ) (SetFn.getRawRoot())).invoke( ((IFn ) (MapFn.getRawRoot())).invoke( orderOf, winCamp ) );
        if (Util.equiv(orders, (object) RT.set(0L, 1L)))
        {
            return 3L;
        }
        if (Util.equiv(orders, (object) RT.set(0L, 2L)))
        {
            return 2L;
        }
        if (Util.equiv(orders, (object) RT.set(0L, 3L)))
        {
            return 1L;
        }
        throw new System.ArgumentException("No matching clause: " + orders);
    }
};
