/*
 * Handles one event: merges app with a fresh map from stateFn, runs process with that context,
 * topic and record, and sends any non-nil result to the effect var.
 */
using System;

public class EffectInvoker : clojure.lang.AFunction {
	internal static clojure.lang.Var EffectVar;
	internal static clojure.lang.Var MergeVar;
	internal object app;
	internal object stateFn;
	internal object process;
	internal object errorHandler;

    static EffectInvoker() {
		EffectVar = clojure.lang.RT.var("nornerio.event.effect","effect");
		MergeVar = clojure.lang.RT.var("clojure.core","merge");
	}

	public EffectInvoker() {
	}

	public override object invoke(object topic, object @record) {
		// On a clash stateFn's keys win: app {:config c} plus {:now t} gives {:config c, :now t}.
		object context = ((clojure.lang.IFn)MergeVar.getRawRoot()).invoke(this.app, ((clojure.lang.IFn)this.stateFn).invoke());
		try {
			object result = ((clojure.lang.IFn)this.process).invoke(context, topic, @record);
			// Only nil skips effect; false still reaches it.
			return clojure.lang.Util.identical(result, default(object)) ? default(object) : ((clojure.lang.IFn)EffectVar.getRawRoot()).invoke(context, result);
		} catch (System.Exception ex) {
			object handler = this.errorHandler;
			// An error handler of nil or false swallows the exception and yields nil. Any other
			// handler is called with the exception and the record.
			return (handler is bool) ? ((bool)handler ? (object)((clojure.lang.IFn)this.errorHandler).invoke(ex, @record) : default(object)) : (handler != default(object) ? (object)((clojure.lang.IFn)this.errorHandler).invoke(ex, @record) : default(object));
		}
	}

	public override bool HasArity(int arity) {
		return arity == 2;
	}

}
