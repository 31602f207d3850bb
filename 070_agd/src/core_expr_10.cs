/*
 * Defines nornerio.gd.core/win-camp, which picks the camp holding the player whose :finish-order
 * is 0. eval binds a WinCampFunction to the var and attaches arglists [players camps] and a doc
 * string. WinCampFunction pairs each player with its index through PositionedFinishOrder, keeps
 * the pairs whose second element is 0 through SecondElementIsZero, and takes the first index. That
 * index is stored in a ValueApplier, which calls each camp with it, and the first camp that
 * returns a truthy value is the result.
 */
namespace nornerio.gd
{
    public static class core_expr_10
    {
        public static void eval()
        {
            // RT.var interns the namespace and var if they do not exist yet, so eval can run
            // before any caller resolves the var.
            var __cljs__var___cljs__vars__nornerio__gd__core_win_camp = clojure.lang.RT.var("nornerio.gd.core","win-camp");
            __cljs__var___cljs__vars__nornerio__gd__core_win_camp.bindRoot(new WinCampFunction());
            __cljs__var___cljs__vars__nornerio__gd__core_win_camp.setMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"arglists"),clojure.lang.PersistentList.create((global::System.Collections.IList)new global::System.Object[] {((clojure.lang.APersistentVector)clojure.lang.RT.vector(new global::System.Object[] {clojure.lang.Symbol.intern((global::System.String)null,"players"),clojure.lang.Symbol.intern((global::System.String)null,"camps")}))}),clojure.lang.Keyword.intern((global::System.String)null,"doc"),"先出完牌的一方",clojure.lang.Keyword.intern((global::System.String)null,"source-span"),((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((global::System.String)null,"start-line"),(object)71,clojure.lang.Keyword.intern((global::System.String)null,"start-column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"end-line"),(object)77,clojure.lang.Keyword.intern((global::System.String)null,"end-column"),(object)51})),clojure.lang.Keyword.intern((global::System.String)null,"column"),(object)2,clojure.lang.Keyword.intern((global::System.String)null,"line"),(object)71,clojure.lang.Keyword.intern((global::System.String)null,"file"),"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}))
            );
        }
    }
}

public class WinCampFunction : clojure.lang.AFunction
   {
    private static clojure.lang.Keyword startLineKey = clojure.lang.Keyword.intern((global::System.String)null,"start-line");
    private static clojure.lang.Keyword sourceSpanKey = clojure.lang.Keyword.intern((global::System.String)null,"source-span");
    private static clojure.lang.Keyword endColumnKey = clojure.lang.Keyword.intern((global::System.String)null,"end-column");
    private static clojure.lang.Keyword finishOrderKey = clojure.lang.Keyword.intern((global::System.String)null,"finish-order");
    private static clojure.lang.Keyword columnKey = clojure.lang.Keyword.intern((global::System.String)null,"column");
    private static clojure.lang.Keyword lineKey = clojure.lang.Keyword.intern((global::System.String)null,"line");
    private static clojure.lang.Keyword endLineKey = clojure.lang.Keyword.intern((global::System.String)null,"end-line");
    private static clojure.lang.Keyword startColumnKey = clojure.lang.Keyword.intern((global::System.String)null,"start-column");
    private static clojure.lang.Var firstVar = clojure.lang.RT.var("clojure.core","first");
    private static clojure.lang.Var secondVar = clojure.lang.RT.var("clojure.core","second");
    private static clojure.lang.Var ffirstVar = clojure.lang.RT.var("clojure.core","ffirst");
    private static clojure.lang.Var filterVar = clojure.lang.RT.var("clojure.core","filter");
    private static clojure.lang.Var equalsVar = clojure.lang.RT.var("clojure.core","=");
    private static clojure.lang.Var mapIndexedVar = clojure.lang.RT.var("clojure.core","map-indexed");
   
   public WinCampFunction()
      {
      }
public override object invoke(object players, object camps)
	{
	// Traced for players [{:finish-order 2} {:finish-order 0}]: map-indexed gives ([0 2] [1 0]),
	// the filter keeps ([1 0]), and ffirst yields 1. If no player has finish order 0, the filter
	// is empty and ffirst yields nil. The metadata attached to PositionedFinishOrder records only
	// a source location and does not change the pairing.
	object firstFinishedPos = ((clojure.lang.IFn)WinCampFunction.ffirstVar.getRawRoot()).invoke(((clojure.lang.IFn)WinCampFunction.filterVar.getRawRoot()).invoke((new SecondElementIsZero()),((clojure.lang.IFn)WinCampFunction.mapIndexedVar.getRawRoot()).invoke((((clojure.lang.IObj)(new PositionedFinishOrder())).withMeta((clojure.lang.IPersistentMap)((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {WinCampFunction.lineKey,(object)74,WinCampFunction.columnKey,(object)45,WinCampFunction.sourceSpanKey,((clojure.lang.APersistentMap)clojure.lang.RT.mapUniqueKeys(new object[] {WinCampFunction.startLineKey,(object)74,WinCampFunction.startColumnKey,(object)45,WinCampFunction.endLineKey,(object)74,WinCampFunction.endColumnKey,(object)90}))})))),players)));
	ValueApplier applier = new ValueApplier();
	// The applier reads value on every call, so the position must be stored before filter runs it.
	applier.value = firstFinishedPos;
    // Each camp is invoked as a function of the position, so a camp such as a set of positions
    // matches when it contains it. With camps #{#{0 2} #{1 3}} and position 1 the result is #{1
    // 3}. If no camp returns a truthy value, first of the empty filter returns nil.
    return ((clojure.lang.IFn)WinCampFunction.firstVar.getRawRoot()).invoke(((clojure.lang.IFn)WinCampFunction.filterVar.getRawRoot()).invoke(applier,camps));}

   public override bool HasArity(int n)
      {
    // Only the two-argument form is reported as supported.
    if (n == 2) {return true;}
    return false;
}
   }

public class SecondElementIsZero : clojure.lang.AFunction
   {
    private static clojure.lang.Var secondVar = clojure.lang.RT.var("clojure.core","second");
    private static clojure.lang.Var equalsVar = clojure.lang.RT.var("clojure.core","=");
   
   public SecondElementIsZero()
      {
      }
   /// <summary>
   /// The entry is a [position finish-order] pair; only a finish order equal to 0 passes, and a
   /// missing order (nil) does not.
   /// </summary>
   public override object invoke(object entry)
      {return ((clojure.lang.IFn)SecondElementIsZero.equalsVar.getRawRoot()).invoke(0L,((clojure.lang.IFn)SecondElementIsZero.secondVar.getRawRoot()).invoke(entry));}

   public override bool HasArity(int n)
      {
    if (n == 1) {return true;}
    return false;
}
   }

public class PositionedFinishOrder : clojure.lang.AFunction
   {
    private static clojure.lang.Keyword finishOrderKey = clojure.lang.Keyword.intern((global::System.String)null,"finish-order");
   
   public PositionedFinishOrder()
      {
      }
public clojure.lang.APersistentVector invokeTyped(object pos, object player)
	{
	// Calling the :finish-order keyword on the player looks the key up; for a player without that
	// key the pair holds nil, which SecondElementIsZero rejects.
	return ((clojure.lang.APersistentVector)clojure.lang.RT.vector(pos,((clojure.lang.IFn)PositionedFinishOrder.finishOrderKey).invoke(player)));}
	public override object invoke(object pos, object player)
	{
	return invokeTyped(pos,player);}

   public override bool HasArity(int n)
      {
    if (n == 2) {return true;}
    return false;
}
   }

public class ValueApplier : clojure.lang.AFunction
   {
      /// <summary>
      /// Set by WinCampFunction before the applier is handed to filter; it is the argument passed
      /// to every function given to invoke.
      /// </summary>
      internal object value;
   
   public ValueApplier()
      {
      }
   public override object invoke(object f)
      {return ((clojure.lang.IFn)f).invoke(this.value);}

   public override bool HasArity(int n)
      {
    if (n == 1) {return true;}
    return false;
}
   }
