/*
 * Implements functions of a Clojure namespace as AFunction subclasses: each resolves its keywords
 * and Vars once in a static constructor and calls the Vars' root values on every invoke.
 * Bootstrap.Initialize calls eval on a fixed sequence of expression objects. RequireNamespaces
 * refers clojure.core and loads the game, card, protocol, ruleset and core namespaces under
 * aliases, and TransactionOps adds this namespace's symbol to *loaded-libs*. The rest rewrite move
 * maps: CombiTypeUpdater and its mapping wrappers transform a move's :combi-type, and
 * SourceSpanMapper runs RocketMoveRule over every move to flag rocket moves and moves that earn
 * base score.
 */
using clojure.lang;
using Magic;
using Magic.Runtime;

#pragma warning disable 109
public static class Bootstrap{
	/// <summary>
	/// Calls eval on the integrated_client expression first and then on gd_api expressions 2
	/// through 10, one after another on the calling thread; if one throws, the later ones never
	/// run.
	/// </summary>
	public static void Initialize(){
		nornerio.integrated_client_expr_33.eval();
		nornerio.gd_api_expr_2.eval();
		nornerio.gd_api_expr_3.eval();
		nornerio.gd_api_expr_4.eval();
		nornerio.gd_api_expr_5.eval();
		nornerio.gd_api_expr_6.eval();
		nornerio.gd_api_expr_7.eval();
		nornerio.gd_api_expr_8.eval();
		nornerio.gd_api_expr_9.eval();
		nornerio.gd_api_expr_10.eval();
	}
}
public class RequireNamespaces : AFunction{
	internal static Var ReferVar;
	internal static Var RequireVar;
	static RequireNamespaces(){
		ReferVar = RT.var("clojure.core", "refer");
		RequireVar = RT.var("clojure.core", "require");
	}
	public override object invoke() 
	{
	  // Pushes an empty binding frame, and the finally block pops it, so the thread's bindings are
	  // left balanced even when refer or require throws.
	  Var.pushThreadBindings(PersistentArrayMap.EMPTY);
	  try {
	    ((IFn)ReferVar.getRawRoot()).invoke((object)Symbol.intern(null, "clojure.core"));
	    // Each vector is one require spec of namespace, :as and alias, and the value require
	    // returns is passed straight back to the caller.
	    return ((IFn)RequireVar.getRawRoot()).invoke(RT.vector(Symbol.intern(null, "norsavel.game-protocols.game"), Keyword.intern(null, "as"), Symbol.intern(null, "game")), RT.vector(Symbol.intern(null, "norsavel.poker-utils.card"), Keyword.intern(null, "as"), Symbol.intern(null, "util")), RT.vector(Symbol.intern(null, "clojure.core.protocols"), Keyword.intern(null, "as"), Symbol.intern(null, "proto")), RT.vector(Symbol.intern(null, "nornerio.gd.rulesets"), Keyword.intern(null, "as"), Symbol.intern(null, "rulesets")), RT.vector(Symbol.intern(null, "nornerio.gd"), Keyword.intern(null, "as"), Symbol.intern(null, "core")));
	  } finally {
	    Var.popThreadBindings();
	  }
	}

	/// <summary>
	/// The function accepts zero arguments and no other count.
	/// </summary>
	public override bool HasArity(int f){
		if(f != 0){ return false; }
		return true;
	}
}
public class TransactionOps : AFunction{

	public override object invoke() {
		// Dereferences the *loaded-libs* Var to reach its ref and commutes conj onto it; commute
		// only works inside a running transaction, so the caller must have one open.
		return ((IFn)CommuteVar.getRawRoot()).invoke(((IFn)DerefVar.getRawRoot()).invoke(RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), Symbol.intern(null, "nornerio.gd-api"));
	}
	internal static Var CommuteVar;
	internal static Var ConjVar;
	internal static Var DerefVar;
	static TransactionOps(){
		CommuteVar = RT.var("clojure.core", "commute");
		ConjVar = RT.var("clojure.core", "conj");
		DerefVar = RT.var("clojure.core", "deref");
	}
	public override bool HasArity(int f){
		if(f != 0){ return false; }
		return true;
	}
}
public class CombiStatsMerge : AFunction{

	/// <summary>
	/// keyword-combi-type->map: the map form of a combination type; connected pairs and connected
	/// triples also tell their six cards.
	/// </summary>
	public override object invoke(object combiType) {
		// A set called as a function returns the element when it is present and nil otherwise, so
		// only the two connected types yield a truthy value here.
		object connected = ((IFn)RT.set(ConnectedPairsKey, ConnectedTriplesKey)).invoke(combiType);
		// For :connected-pairs the result is {:combi-type :connected-pairs, :cards-count 6}; for
		// :pair it is merge of {:combi-type :pair} with nil, which is just {:combi-type :pair}.
		return ((IFn)MergeVar.getRawRoot()).invoke(RT.mapUniqueKeys(CombiTypeKey, combiType), RT.booleanCast(connected) ? RT.mapUniqueKeys(CardsCountKey, 6L) : null);
	}
	internal static Keyword CardsCountKey;
	internal static Keyword ConnectedTriplesKey;
	internal static Keyword CombiTypeKey;
	internal static Keyword ConnectedPairsKey;
	internal static Var MergeVar;
	static CombiStatsMerge(){
		CardsCountKey = Keyword.intern(null,"cards-count");
		ConnectedTriplesKey = Keyword.intern(null,"connected-triples");
		CombiTypeKey = Keyword.intern(null,"combi-type");
		ConnectedPairsKey = Keyword.intern(null,"connected-pairs");
		MergeVar = RT.var("clojure.core", "merge");
	}
	public override bool HasArity(int f){
		if(f != 1){ return false; }
		return true;
	}
}
public class CombiTypeGetter : AFunction{
	internal static Keyword CombiTypeKey;
	static CombiTypeGetter(){
		CombiTypeKey = Keyword.intern(null,"combi-type");
	}
	public override object invoke(object f) {
		// A keyword called as a function looks itself up in the map and gives nil when the map
		// lacks the key.
		return ((IFn)CombiTypeKey).invoke(f);
	}

	public override bool HasArity(int f){
		if(f != 1){ return false; }
		return true;
	}
}
public class CombiTypeUpdater : AFunction{
	internal static Keyword CombiTypeKey;
	internal static Var SeqPredVar;
	internal static Var UpdateVar;
	internal static Var SeqVar;
	static CombiTypeUpdater(){
		CombiTypeKey = Keyword.intern(null,"combi-type");
		SeqPredVar = RT.var("clojure.core", "seq?");
		UpdateVar = RT.var("clojure.core", "update");
		SeqVar = RT.var("clojure.core", "seq");
	}
	public override object invoke(object move, object f) {
		object m = move;
		object isSeq = ((IFn)SeqPredVar.getRawRoot()).invoke(m);
		// A move given as a seq of alternating keys and values becomes a hash map, so
		// '(:combi-type :pair :rank 3) turns into {:combi-type :pair, :rank 3}; maps and other
		// values pass through unchanged.
		object map = (isSeq is bool ? (bool)isSeq : isSeq != null)? PersistentHashMap.create((ISeq)((IFn)SeqVar.getRawRoot()).invoke((ISeq)m)): m;
		object target = map;
		object combiType = RT.get(map, (object)CombiTypeKey);
		object present = combiType;
		// f runs only when :combi-type holds something other than nil or false; with a missing,
		// nil or false value the map comes back as it is, and a seq input still comes back as its
		// map form.
		return (combiType is bool ? (bool)present : present != null)? ((IFn)UpdateVar.getRawRoot()).invoke(target,CombiTypeKey,f): target;
	}
 
	public override bool HasArity(int f){
		if(f != 2){ return false; }
		return true;
	}
}
public class CombiTypeUpdateFn : AFunction{
	internal static Var UpdateCombiTypeVar;
	/// <summary>
	/// Holds the function handed to update-combi-type; it has to be set before invoke is called.
	/// </summary>
	internal object UpdateArg;
	static CombiTypeUpdateFn(){
		UpdateCombiTypeVar = RT.var("nornerio.gd-api", "update-combi-type");
	}
	public override object invoke(object m) {
		return ((IFn)UpdateCombiTypeVar.getRawRoot()).invoke(m,UpdateArg);
	}

	public override bool HasArity(int m){
		if(m != 1){ return false; }
		return true;
	}
}
public class MapCombiTypeUpdate : AFunction{
	internal static Var MapVar;
	internal static Var UpdateCombiTypeVar;
	static MapCombiTypeUpdate(){
		MapVar = RT.var("clojure.core", "map");
		UpdateCombiTypeVar = RT.var("nornerio.gd-api", "update-combi-type");
	}
	public override object invoke(object m, object f) {
		IFn map = (IFn)MapVar.getRawRoot();
		// A fresh instance per call carries this call's f, so concurrent calls with different
		// functions do not share state.
		CombiTypeUpdateFn updateFn = new CombiTypeUpdateFn();
		updateFn.UpdateArg = f;
		// map is lazy, so update-combi-type runs on an element only when that element of the
		// result is realized.
		return map.invoke(updateFn,m);
	}

	public override bool HasArity(int f){
		if(f != 2){ return false; }
		return true;
	}
}
public class RocketMoveRule : AFunction{
	internal static Keyword AddBaseScoreKey;
	internal static Keyword CombiTypeKey;
	internal static Keyword RocketKey;
	internal static Var CanAddBaseScoreVar;
	internal static Var GreaterThanVar;
	internal static Var AssocVar;
	internal static Var AssocInVar;
	internal static Var UpdateCombiTypeVar;
	internal static Var RocketMoveVar;
	internal static Var MapCombiTypeKeywordVar;
	/// <summary>
	/// Ruleset passed to both predicates; SourceSpanMapper sets it before mapping.
	/// </summary>
	internal object rules;
	static RocketMoveRule(){
		AddBaseScoreKey = Keyword.intern(null,"add-base-score?");
		CombiTypeKey = Keyword.intern(null,"combi-type");
		RocketKey = Keyword.intern(null,"rocket?");
		CanAddBaseScoreVar = RT.var("nornerio.gd", "can-add-base-score");
		GreaterThanVar = RT.var("clojure.core", ">");
		AssocVar = RT.var("clojure.core", "assoc");
		AssocInVar = RT.var("clojure.core", "assoc-in");
		UpdateCombiTypeVar = RT.var("nornerio.gd-api", "update-combi-type");
		RocketMoveVar = RT.var("nornerio.gd", "rocket-move?");
		MapCombiTypeKeywordVar = RT.var("nornerio.gd-api", "map-combi-type->keyword");
	}
	public override object invoke(object move) {
		// The keyword-form copy is used only to query the rules; the returned map is built from
		// the original move, so its :combi-type is not converted.
		object keywordMove = ((IFn)UpdateCombiTypeVar.getRawRoot()).invoke(move,MapCombiTypeKeywordVar.getRawRoot());
		object m = move;
		object isRocket = ((IFn)RocketMoveVar.getRawRoot()).invoke(rules,keywordMove);
		// assoc-in sets :rocket? inside the :combi-type value, which therefore needs to be a map
		// or nil; with nil, assoc-in creates {:rocket? true}.
		object marked = (isRocket is bool ? (bool)isRocket : isRocket != null)? ((IFn)AssocInVar.getRawRoot()).invoke(m,RT.vector(CombiTypeKey,RocketKey),Magic.Constants.True): m;
		// can-add-base-score has to return a number because > compares it against 0; a result of 2
		// adds :add-base-score? true, while 0 leaves the move without that key.
		object canAdd = ((IFn)GreaterThanVar.getRawRoot()).invoke(((IFn)CanAddBaseScoreVar.getRawRoot()).invoke(rules,keywordMove),0L);
		return (canAdd is bool ? (bool)canAdd : canAdd != null)? ((IFn)AssocVar.getRawRoot()).invoke(marked,AddBaseScoreKey,Magic.Constants.True): marked;
	}

	public override bool HasArity(int f){
		if(f != 1){ return false; }
		return true;
	}
}
public class SourceSpanMapper : AFunction{

	/// <summary>
	/// batch-insert-rocket-or-base-score-info: marks each move for the rules (see RocketMoveRule).
	/// </summary>
	public override object invoke(object moves, object rules) {
		// One rule instance per call holds this call's rules, and mapv applies it eagerly, so all
		// moves are processed before a vector is returned.
		RocketMoveRule rule = new RocketMoveRule();
		rule.rules = rules;
		return ((IFn)MapvVar.getRawRoot()).invoke(rule, moves);
	}
	internal static Keyword StartLineKey;
	internal static Keyword SourceSpanKey;
	internal static Keyword EndColumnKey;
	internal static Keyword ColumnKey;
	internal static Keyword AddBaseScoreKey;
	internal static Keyword LineKey;
	internal static Keyword CombiTypeKey;
	internal static Keyword EndLineKey;
	internal static Keyword StartColumnKey;
	internal static Keyword RocketKey;
	internal static Var MapvVar;
	internal static Var CanAddBaseScoreVar;
	internal static Var GreaterThanVar;
	internal static Var AssocVar;
	internal static Var AssocInVar;
	internal static Var UpdateCombiTypeVar;
	internal static Var RocketMoveVar;
	internal static Var MapCombiTypeKeywordVar;
	static SourceSpanMapper(){
		StartLineKey = Keyword.intern(null,"start-line");
		SourceSpanKey = Keyword.intern(null,"source-span");
		EndColumnKey = Keyword.intern(null,"end-column");
		ColumnKey = Keyword.intern(null,"column");
		AddBaseScoreKey = Keyword.intern(null,"add-base-score?");
		LineKey = Keyword.intern(null,"line");
		CombiTypeKey = Keyword.intern(null,"combi-type");
		EndLineKey = Keyword.intern(null,"end-line");
		StartColumnKey = Keyword.intern(null,"start-column");
		RocketKey = Keyword.intern(null,"rocket?");
		MapvVar = RT.var("clojure.core", "mapv");
		CanAddBaseScoreVar = RT.var("nornerio.gd", "can-add-base-score");
		GreaterThanVar = RT.var("clojure.core", ">");
		AssocVar = RT.var("clojure.core", "assoc");
		AssocInVar = RT.var("clojure.core", "assoc-in");
		UpdateCombiTypeVar = RT.var("nornerio.gd-api", "update-combi-type");
		RocketMoveVar = RT.var("nornerio.gd", "rocket-move?");
		MapCombiTypeKeywordVar = RT.var("nornerio.gd-api", "map-combi-type->keyword");
	}
	public override bool HasArity(int f){
		if(f != 2){ return false; }
		return true;
	}
}
