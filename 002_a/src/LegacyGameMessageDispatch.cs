/*
 * Routes a legacy game message to the message->effect multimethod, passing the system along with
 * the :message taken from an options map.
 */
using RT = global::clojure.lang.RT;


public class LegacyGameMessageDispatch : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword MessageKey;
	internal static global::clojure.lang.Var SeqPredicateVar;
	internal static global::clojure.lang.Var MessageToEffectVar;
	internal static global::clojure.lang.Var SeqVar;
	
	static LegacyGameMessageDispatch() {
		MessageKey = global::clojure.lang.Keyword.intern((string)null, "message");
		SeqPredicateVar = RT.var("clojure.core", "seq?");
		MessageToEffectVar = RT.var("nornerio.integrated-client.legacy-game", "message->effect");
		SeqVar = RT.var("clojure.core", "seq");
	}
	
	
	public LegacyGameMessageDispatch() {
	}

	/// <summary>
	/// Options given as a seq of key-value pairs become a hash map first. The var's root is read on
	/// every call, so methods added later with addMethod, such as the one registered for
	/// NullPaiEffect, are seen. A missing :message is passed on as nil.
	/// </summary>
	public override object invoke(object system, object p__24631) {
		object options = p__24631;
		object isSeq = ((global::clojure.lang.IFn)SeqPredicateVar.getRawRoot()).invoke(options);
		object optionsMap = ((isSeq is bool) ? (bool)isSeq : (isSeq != null)) ? global::clojure.lang.PersistentHashMap.create((global::clojure.lang.ISeq)((global::clojure.lang.IFn)SeqVar.getRawRoot()).invoke(options)) : options;
		object message = RT.get(optionsMap, (object)MessageKey);
		return ((global::clojure.lang.IFn)MessageToEffectVar.getRawRoot()).invoke(system, message);
	}

	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		} else {
			return true;
		}
	}
}
