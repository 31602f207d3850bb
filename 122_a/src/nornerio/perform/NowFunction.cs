/// <summary>
/// Reads the current time for one timer kind from a context map, and binds that reader to the var
/// nornerio.perform.timer/now. For :real-time it calls the zero-argument function stored under
/// :f-real-time in the context, and for :game-time the one under :f-game-time. Any other kind gives
/// nil, which ExpiredTimers treats as nothing due.
/// </summary>
public class NowFunction : clojure.lang.AFunction {
    internal static clojure.lang.Keyword RealTimeKey;
    internal static clojure.lang.Keyword FGameTimeKey;
    internal static clojure.lang.Keyword FRealTimeKey;
    internal static clojure.lang.Keyword GameTimeKey;
    static NowFunction() {
        RealTimeKey = clojure.lang.Keyword.intern((string)null, "real-time");
        FGameTimeKey = clojure.lang.Keyword.intern((string)null, "f-game-time");
        FRealTimeKey = clojure.lang.Keyword.intern((string)null, "f-real-time");
        GameTimeKey = clojure.lang.Keyword.intern((string)null, "game-time");
    }
    public NowFunction() {
    }
    public override object invoke(object ctx, object timeType) {
        // Reference comparison works because interned keywords with the same name are the same
        // instance.
        if (timeType == (object)RealTimeKey) {
            // The context must hold a function under this key; for example, {:f-real-time (fn []
            // 1000)} gives 1000.
            return ((clojure.lang.IFn)FRealTimeKey.invoke(ctx)).invoke();
        }
        if (timeType == (object)GameTimeKey) {
            return ((clojure.lang.IFn)FGameTimeKey.invoke(ctx)).invoke();
        }
        return null;
    }
    public override bool HasArity(int arity) {
        return arity == 2;
    }
}
namespace nornerio.perform {
    public static class timer_expr_0 {
        public static void eval() {
            clojure.lang.Var nowVar = clojure.lang.RT.@var("nornerio.perform.timer", "now");
            // ExpiredTimers reads this var's root on each call, so this binding must exist before
            // any timer is triggered; setMeta then replaces the var's metadata with its arglists
            // and source position.
            nowVar.bindRoot(new NowFunction());
            nowVar.setMeta(clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)new object[]{clojure.lang.RT.vector(new object[]{clojure.lang.Symbol.intern((string)null, "ctx"), clojure.lang.Symbol.intern((string)null, "time-type")})}), clojure.lang.Keyword.intern((string)null, "source-span"), clojure.lang.RT.mapUniqueKeys(new object[]{clojure.lang.Keyword.intern((string)null, "start-line"), 5, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 10, clojure.lang.Keyword.intern((string)null, "end-column"), 10}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 5, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/perform-master/src/nornerio/perform/timer.clj"}));
        }
    }
}
