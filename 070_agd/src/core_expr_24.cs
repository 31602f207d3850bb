/*
 * Holds two callable objects. The accessor reads the element at a given index of the vector stored
 * in its Target field. DoubleDownCheck sets that field to the finish-orders vector before mapping
 * the accessor over seat indices. WinPoints backs the two-argument win-point var, and its boxed
 * invoke forwards to a typed method returning a long.
 */
using clojure.lang;
using Magic;

public class TargetNthAccessor : clojure.lang.AFunction
{
    internal static Var NthFn;
    internal object Target;
    static TargetNthAccessor() {
        NthFn = RT.var("clojure.core", "nth");
    }

    public TargetNthAccessor() {

    }

    public override object invoke(object index )
    {
        // Target must be set before the first call. nth throws when the index falls outside a
        // vector, and a null Target gives nil.
        return ((IFn ) (NthFn.getRawRoot())).invoke( Target, index );
    }

    public override bool HasArity( int arity )
    {
        if (arity != 1)
        {
            return false;
        }
        return true;
    }
};

public partial class WinPoints : clojure.lang.AFunction, Magic.Function<long,object,object>
{
    internal static Var NthFn;
    internal static Var SetFn;
    internal static Var MapFn;
    static WinPoints() {
        NthFn = RT.var("clojure.core", "nth");
        SetFn = RT.var("clojure.core", "set");
        MapFn = RT.var("clojure.core", "map");
    }

    public WinPoints() {

    }

    public override object invoke(object winCamp, object finishOrders )
    {
        // The arguments go in win-camp, finish-orders order, the reverse of double-down?, so
        // callers must not swap them. The long result is boxed to an object here.
        return (object) invokeTyped(winCamp, finishOrders);
    }

    public override bool HasArity( int arity )
    {
        if (arity != 2)
        {
            return false;
        }
        return true;
    }
};
namespace nornerio.gd
{
    public static class core_expr_24
    {
        public static void eval()
        {
            Var winPointVar = RT.var("nornerio.gd.core", "win-point");
            // Binding the root makes win-point callable from Clojure, and setMeta attaches its
            // arglists, doc text and source position.
            winPointVar.bindRoot( (object) new WinPoints());
            winPointVar.setMeta( (IPersistentMap) (object) (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "arglists"), PersistentList.create( (System.Collections.IList) (object) new object[] {(APersistentVector) (object) RT.vector( new object[] {clojure.lang.Symbol.intern( (string) null, "win-camp" ), clojure.lang.Symbol.intern( (string) null, "finish-orders" )} )} ), clojure.lang.Keyword.intern( (string) null, "doc"), "赢的番数，头游加二游是3番，头游加三游是2番，头游加末游是1番", clojure.lang.Keyword.intern( (string) null, "source-span"), (APersistentMap) (object) RT.mapUniqueKeys( new object[] {clojure.lang.Keyword.intern( (string) null, "start-line"), 174, clojure.lang.Keyword.intern( (string) null, "start-column"), 2, clojure.lang.Keyword.intern( (string) null, "end-line"), 180, clojure.lang.Keyword.intern( (string) null, "end-column"), 8} ), clojure.lang.Keyword.intern( (string) null, "column"), 2, clojure.lang.Keyword.intern( (string) null, "line"), 174, clojure.lang.Keyword.intern( (string) null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"} ));
        }
    }
}
