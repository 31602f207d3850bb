/// <summary>
/// Single-argument function that reads :topic and :record from a message and, when the topic is in
/// the stored set, calls the stored handler with (topic, record) and returns its result. Otherwise
/// it returns nil without calling the handler.
/// </summary>
public class TopicMatcher : clojure.lang.AFunction {
	internal static clojure.lang.Keyword TopicKeyword;
	internal static clojure.lang.Keyword RecordKeyword;
	internal static clojure.lang.Var ContainsVar;
	internal static clojure.lang.Var IsSeqVar;
	internal static clojure.lang.Var SeqVar;
	internal object topics;
	internal object handler;

    static TopicMatcher() {
		TopicKeyword = clojure.lang.Keyword.intern(default(string),"topic");
		RecordKeyword = clojure.lang.Keyword.intern(default(string),"record");
		ContainsVar = clojure.lang.RT.var("clojure.core","contains?");
		IsSeqVar = clojure.lang.RT.var("clojure.core","seq?");
		SeqVar = clojure.lang.RT.var("clojure.core","seq");
	}

	public TopicMatcher() {
	}

	public override object invoke(object message) {
		object messageData = message;
		object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(messageData);
		// A seq of key/value pairs becomes a hash map; a map or nil passes through, and nil yields
		// nil topic and record.
		object messageMap = (((isSeq is bool) ? (bool)isSeq : isSeq != default(object)) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke(messageData)) : messageData);
		object topic = clojure.lang.RT.get(messageMap, TopicKeyword);
		object @record = clojure.lang.RT.get(messageMap, RecordKeyword);
		// A nil or missing topic passes only if nil itself is in the set.
		object subscribed = ((clojure.lang.IFn)ContainsVar.getRawRoot()).invoke(this.topics, topic);
		return ((subscribed is bool) ? ((bool)subscribed ? ((clojure.lang.IFn)this.handler).invoke(topic, @record) : default(object)) : (subscribed != default(object) ? (object)((clojure.lang.IFn)this.handler).invoke(topic, @record) : default(object)));
	}

	public override bool HasArity(int arity) {
		return arity == 1;
	}

}
