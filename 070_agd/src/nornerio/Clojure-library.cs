/// <summary>
/// Builds a Clojure namespace of seat and finish helpers for a ring of players and installs them as
/// vars. Initialize first runs a namespace-setup step, which switches into the namespace, sets its
/// doc metadata, refers clojure.core and parts of clojure.set, and records the namespace in
/// *loaded-libs* inside a transaction. Each later step binds one function object to a var and
/// attaches its metadata. Seats are integer positions taken modulo the player count. The players
/// collection is indexed by seat, and each entry is a map whose :finish? flag is read by the
/// helpers. The function classes resolve the vars they call once, in static constructors, and read
/// those vars' roots on every call, so one function reaches another through its var rather than
/// directly.
/// </summary>
public static class CoreInitializer {
	/// <summary>
	/// Runs the steps once each, in a fixed order. A function's callees only need to be bound by
	/// the time the function is invoked, not when it is bound, because lookups go through vars.
	/// </summary>
	public static void Initialize() {
		// Switches into the namespace and registers it before any var is bound in it.
		nornerio.gd_expr_1.eval();
		// From here each step binds one var: up-pos, down-pos and partner-pos are bound before the
		// helpers that call them through their vars.
		nornerio.gd.core_expr_0.eval();
		nornerio.gd.core_expr_1.eval();
		nornerio.gd.core_expr_2.eval();
		nornerio.gd.core_expr_3.eval();
		nornerio.gd.core_expr_4.eval();
		nornerio.gd.core_expr_5.eval();
		nornerio.gd.core_expr_6.eval();
		nornerio.gd.core_expr_7.eval();
		nornerio.gd.core_expr_8.eval();
		nornerio.gd.core_expr_9.eval();
		nornerio.gd.core_expr_10.eval();
		nornerio.gd.core_expr_11.eval();
		nornerio.gd.core_expr_12.eval();
		nornerio.gd.core_expr_13.eval();
		nornerio.gd.core_expr_14.eval();
		nornerio.gd.core_expr_15.eval();
		nornerio.gd.core_expr_16.eval();
		nornerio.gd.core_expr_17.eval();
		nornerio.gd.core_expr_18.eval();
		nornerio.gd.core_expr_19.eval();
		nornerio.gd.core_expr_20.eval();
		nornerio.gd.core_expr_21.eval();
		nornerio.gd.core_expr_22.eval();
		nornerio.gd.core_expr_23.eval();
		nornerio.gd.core_expr_24.eval();
		nornerio.gd.core_expr_25.eval();
		nornerio.gd.core_expr_26.eval();
		nornerio.gd.core_expr_27.eval();
		nornerio.gd.core_expr_28.eval();
		nornerio.gd.core_expr_29.eval();
		nornerio.gd.core_expr_30.eval();
		nornerio.gd.core_expr_31.eval();
		nornerio.gd.core_expr_32.eval();
		nornerio.gd.core_expr_33.eval();
		nornerio.gd.core_expr_34.eval();
		nornerio.gd.core_expr_35.eval();
		nornerio.gd.core_expr_36.eval();
		nornerio.gd.core_expr_37.eval();
		nornerio.gd.core_expr_38.eval();
	}
}

/// <summary>
/// Zero-argument function run during namespace setup. It refers clojure.core into the current
/// namespace and requires clojure.set with only subset? and intersection referred.
/// </summary>
public class ReferCoreFn : clojure.lang.AFunction {
	/// <summary>
	/// Resolves refer and require once per type; their roots are read at each call, so a later
	/// rebinding of either is picked up.
	/// </summary>
	static ReferCoreFn() {
		ReferVar = clojure.lang.RT.var("clojure.core", "refer");
		RequireVar = clojure.lang.RT.var("clojure.core", "require");
	}
	
	public ReferCoreFn() {
	}
	
	public override object invoke() {
		// Pushes an empty binding frame for the duration of the call; the finally block pops it,
		// and the push and pop must stay paired or the thread's binding stack would be left
		// unbalanced.
		clojure.lang.Var.pushThreadBindings((clojure.lang.Associative)(object)clojure.lang.PersistentArrayMap.EMPTY);
		try {
			((clojure.lang.IFn)ReferVar.getRawRoot()).invoke((object)clojure.lang.Symbol.intern((string)null, "clojure.core"));
			// Same effect as (require '[clojure.set :refer [subset? intersection]]); the value
			// returned is whatever require returns.
			return ((clojure.lang.IFn)RequireVar.getRawRoot()).invoke((object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "clojure.set"), clojure.lang.Keyword.intern((string)null, "refer"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "subset?"), clojure.lang.Symbol.intern((string)null, "intersection")})}));
		} finally {
			clojure.lang.Var.popThreadBindings();
		}
	}
	
	/// <summary>
	/// Only the zero-argument call is overridden, so any other arity is reported as unsupported.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 0) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Var ReferVar;
	internal static clojure.lang.Var RequireVar;
}

/// <summary>
/// Transaction body that adds the namespace symbol, carrying its doc metadata, to the set held in
/// *loaded-libs*.
/// </summary>
public class RegisterLibsFn : clojure.lang.AFunction {
	static RegisterLibsFn() {
		// Resolves deref, commute and conj once when the type initializes.
		DerefVar = clojure.lang.RT.var("clojure.core", "deref");
		CommuteVar = clojure.lang.RT.var("clojure.core", "commute");
		ConjVar = clojure.lang.RT.var("clojure.core", "conj");
	}
	
	public RegisterLibsFn() {
	}
	
	public override object invoke() {
		// Derefs the *loaded-libs* var to get its ref, then commutes conj onto that ref's value;
		// commute is only allowed inside a running transaction, which is why the caller wraps this
		// in runInTransaction.
		return ((clojure.lang.IFn)CommuteVar.getRawRoot()).invoke((object)((clojure.lang.IFn)DerefVar.getRawRoot()).invoke((object)clojure.lang.RT.var("clojure.core", "*loaded-libs*")), ConjVar.getRawRoot(), (object)(clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.core")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "doc"), "核心函数"})));
	}
	
	/// <summary>
	/// Only the zero-argument form is supported, matching how runInTransaction invokes its body.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 0) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Var DerefVar;
	internal static clojure.lang.Var CommuteVar;
	internal static clojure.lang.Var ConjVar;
}

namespace nornerio {
	public static class gd_expr_1 {
		/// <summary>
		/// Switches the current namespace with in-ns, replaces the namespace's metadata with a doc
		/// entry, refers core and set functions into it, then registers it as loaded.
		/// </summary>
		public static void eval() {
			((clojure.lang.IFn)(object)clojure.lang.RT.@var("clojure.core", "in-ns").getRawRoot()).invoke((object)(clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.core")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "doc"), "核心函数"})));
			((clojure.lang.AReference)clojure.lang.Namespace.find((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.core")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "doc"), "核心函数"})))).resetMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "doc"), "核心函数"}));
			((clojure.lang.IFn)(object)new ReferCoreFn()).invoke();
			// Symbol equality compares namespace and name only, so the metadata on the left symbol
			// plays no part. Since the name here is fixed and differs from clojure.core, the test
			// passes and registration runs.
			if (!((clojure.lang.Symbol)(object)((clojure.lang.IObj)(object)clojure.lang.Symbol.intern((string)null, "nornerio.gd.core")).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "doc"), "核心函数"}))).Equals((object)clojure.lang.Symbol.intern((string)null, "clojure.core"))) {
				// runInTransaction invokes the function inside a transaction, giving the commute
				// in RegisterLibsFn the context it requires.
				clojure.lang.LockingTransaction.runInTransaction((clojure.lang.IFn)new RegisterLibsFn());
			}
		}
		
	}
}

/// <summary>
/// Seat just before pos in the ring, computed as (pos + playerCount - 1) rem playerCount. With 4
/// players, pos 0 gives 3 and pos 2 gives 1.
/// </summary>
public class UpPosFn : clojure.lang.AFunction {
	static UpPosFn() {
		// Holds + and dec as vars rather than function values, so a rebinding of their roots is
		// seen on the next call.
		AddVar = clojure.lang.RT.var("clojure.core", "+");
		DecVar = clojure.lang.RT.var("clojure.core", "dec");
	}
	
	public UpPosFn() {
	}
	
	public override object invoke(object playerCount, object pos) {
		// playerCount is added before decrementing so the dividend stays non-negative for pos 0.
		// remainder keeps the sign of the dividend, so without the addition pos 0 would give -1
		// instead of the last seat.
		return clojure.lang.Numbers.remainder((object)((clojure.lang.IFn)DecVar.getRawRoot()).invoke((object)((clojure.lang.IFn)AddVar.getRawRoot()).invoke(pos, playerCount)), playerCount);
	}
	
	/// <summary>
	/// Accepts only the two-argument form, player count then position.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Var AddVar;
	internal static clojure.lang.Var DecVar;
}

namespace nornerio.gd {
	public static class core_expr_0 {
		public static void eval() {
			// RT.var interns the var in nornerio.gd.core, creating it if absent, so this step does
			// not depend on the var already existing.
			clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.gd.core", "up-pos");
			// The root becomes a fresh function object; callers reach it through the var, so
			// rebinding the root here replaces the function for all of them.
			fnVar.bindRoot((object)new UpPosFn());
			// setMeta replaces the var's metadata with arglists, doc and source-location entries;
			// these serve documentation lookups and do not affect calls.
			fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] {(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "player-count"), clojure.lang.Symbol.intern((string)null, "pos")})}), clojure.lang.Keyword.intern((string)null, "doc"), "上家位置", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "start-line"), 5, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 8, clojure.lang.Keyword.intern((string)null, "end-column"), 49}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 5, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}));
		}
		
	}
}

/// <summary>
/// Seat just after pos, computed as (pos + playerCount + 1) rem playerCount. With 4 players, pos 3
/// gives 8 rem 4 = 0, wrapping back to the first seat.
/// </summary>
public class DownPosFn : clojure.lang.AFunction {
	static DownPosFn() {
		IncVar = clojure.lang.RT.var("clojure.core", "inc");
		AddVar = clojure.lang.RT.var("clojure.core", "+");
	}
	
	public DownPosFn() {
	}
	
	public override object invoke(object playerCount, object pos) {
		// A pos at or above playerCount still folds back into range. For example, with 4 players,
		// pos 5 gives 10 rem 4 = 2.
		return clojure.lang.Numbers.remainder((object)((clojure.lang.IFn)IncVar.getRawRoot()).invoke((object)((clojure.lang.IFn)AddVar.getRawRoot()).invoke(pos, playerCount)), playerCount);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Var IncVar;
	internal static clojure.lang.Var AddVar;
}

namespace nornerio.gd {
	public static class core_expr_1 {
		public static void eval() {
			clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.gd.core", "down-pos");
			// Binds down-pos, which the unfinished-seat search uses when walking toward higher
			// seat numbers.
			fnVar.bindRoot((object)new DownPosFn());
			fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] {(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "player-count"), clojure.lang.Symbol.intern((string)null, "pos")})}), clojure.lang.Keyword.intern((string)null, "doc"), "下家位置", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "start-line"), 10, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 13, clojure.lang.Keyword.intern((string)null, "end-column"), 49}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 10, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}));
		}
		
	}
}

/// <summary>
/// Seat two places along the ring, computed as (pos + playerCount + 2) rem playerCount. With 4
/// players this is the opposite seat: pos 1 gives 7 rem 4 = 3. With 6 players, pos 1 gives 9 rem 6
/// = 3, which is two seats away rather than opposite.
/// </summary>
public class PartnerPosFn : clojure.lang.AFunction {
	static PartnerPosFn() {
		AddVar = clojure.lang.RT.var("clojure.core", "+");
	}
	
	public PartnerPosFn() {
	}
	
	public override object invoke(object playerCount, object pos) {
		// The three-argument + sums pos, playerCount and the long 2 before the remainder is taken.
		return clojure.lang.Numbers.remainder((object)((clojure.lang.IFn)AddVar.getRawRoot()).invoke(pos, playerCount, (object)2L), playerCount);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Var AddVar;
}

namespace nornerio.gd {
	public static class core_expr_2 {
		public static void eval() {
			clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.gd.core", "partner-pos");
			// Binds partner-pos, which partner-finish? reads through this var on every call.
			fnVar.bindRoot((object)new PartnerPosFn());
			fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] {(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "player-count"), clojure.lang.Symbol.intern((string)null, "pos")})}), clojure.lang.Keyword.intern((string)null, "doc"), "对家位置", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "start-line"), 15, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 18, clojure.lang.Keyword.intern((string)null, "end-column"), 45}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 15, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}));
		}
		
	}
}

/// <summary>
/// Walks the ring from pos in the given direction and returns the first seat whose player's
/// :finish? is false or nil.
/// </summary>
public class NextUnfinishedPosFn : clojure.lang.AFunction {
	static NextUnfinishedPosFn() {
		UpKeyword = clojure.lang.Keyword.intern((string)null, "up");
		FinishedKeyword = clojure.lang.Keyword.intern((string)null, "finish?");
		NthVar = clojure.lang.RT.var("clojure.core", "nth");
		DownPosVar = clojure.lang.RT.var("nornerio.gd.core", "down-pos");
		UpPosVar = clojure.lang.RT.var("nornerio.gd.core", "up-pos");
		CountVar = clojure.lang.RT.var("clojure.core", "count");
	}
	
	public NextUnfinishedPosFn() {
	}
	
	/// <summary>
	/// players must be indexable by seat, and its count sets the ring size, so seats run from 0 to
	/// count - 1.
	/// </summary>
	public override object invoke(object players, object pos, object direction) {
		var count = clojure.lang.RT.count(players);
		var dir = direction;
		// Keywords are interned, so a reference test against :up is enough. Any other value, :down
		// or nil included, walks with down-pos.
		var npos = dir == (object)UpKeyword ? UpPosVar.getRawRoot() : DownPosVar.getRawRoot();
		var getPos = npos;
		var pNextPos = pos;
		object result;
		// The loop exits only on finding an unfinished seat, so at least one seat must be
		// unfinished or the walk never ends.
		while (true) {
			// Each step moves one seat from the previous step's seat, not from the original pos,
			// using the function read from the var once before the loop.
			var nextPos = ((clojure.lang.IFn)(getPos)).invoke((object)count, pNextPos);
			// nth with a nil default yields nil for an index outside players, and :finish? of nil
			// is nil, so such a seat counts as unfinished.
			var isPass = ((clojure.lang.IFn)(object)FinishedKeyword).invoke((object)((clojure.lang.IFn)NthVar.getRawRoot()).invoke(players, nextPos, (object)null));
			// Only false or nil ends the search; any other :finish? value makes the loop step
			// again. Example: with 4 players, pos 1 and :down, if seat 2 is finished and seat 3 is
			// not, the result is 3. The walk wraps, so it can return pos itself when pos is the
			// only unfinished seat.
			if (!(isPass is bool ? (bool)isPass : isPass != null)) {
				result = nextPos;
				break;
			} else pNextPos = nextPos;
		}
		return result;
	}
	
	public override bool HasArity(int arity) {
		if (arity != 3) {
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Compared by reference against the direction argument in invoke.
	/// </summary>
	internal static clojure.lang.Keyword UpKeyword;
	
	internal static clojure.lang.Keyword FinishedKeyword;
	internal static clojure.lang.Var NthVar;
	internal static clojure.lang.Var DownPosVar;
	internal static clojure.lang.Var UpPosVar;
	internal static clojure.lang.Var CountVar;
}

namespace nornerio.gd {
	public static class core_expr_3 {
		public static void eval() {
			clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.gd.core", "next-unfinished-pos");
			// Binds the search function that both directional wrappers below call through its var.
			fnVar.bindRoot((object)new NextUnfinishedPosFn());
			// The :private flag keeps the var from resolving by symbol in other namespaces; the up
			// and down wrappers below pass it a fixed direction.
			fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "private"), true, clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] {(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "players"), clojure.lang.Symbol.intern((string)null, "pos"), clojure.lang.Symbol.intern((string)null, "direction")})}), clojure.lang.Keyword.intern((string)null, "doc"), "找下一个没出完牌的位置，方向direction指定是往上家方向(:up)找还是往下家方向(:down)找", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "start-line"), 20, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 31, clojure.lang.Keyword.intern((string)null, "end-column"), 24}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 20, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}));
		}
		
	}
}

/// <summary>
/// Fixes the direction to :up, so the search steps with up-pos toward lower seat numbers, wrapping
/// from 0 to the last seat.
/// </summary>
public class UpUnfinishedPosFn : clojure.lang.AFunction {
	static UpUnfinishedPosFn() {
		UpKeyword = clojure.lang.Keyword.intern((string)null, "up");
		NextUnfinishedPosVar = clojure.lang.RT.var("nornerio.gd.core", "next-unfinished-pos");
	}
	
	public UpUnfinishedPosFn() {
	}
	
	public override object invoke(object players, object pos) {
		// Looks up next-unfinished-pos through its var on each call, so it uses whatever root that
		// var holds at that moment.
		return ((clojure.lang.IFn)NextUnfinishedPosVar.getRawRoot()).invoke(players, pos, (object)UpKeyword);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Keyword UpKeyword;
	internal static clojure.lang.Var NextUnfinishedPosVar;
}

namespace nornerio.gd {
	public static class core_expr_4 {
		public static void eval() {
			clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.gd.core", "up-unfinished-pos");
			// Binds the upward wrapper as a public var taking players and pos.
			fnVar.bindRoot((object)new UpUnfinishedPosFn());
			fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] {(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "players"), clojure.lang.Symbol.intern((string)null, "pos")})}), clojure.lang.Keyword.intern((string)null, "doc"), "往上家方向,上一个没出完牌的位置", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "start-line"), 33, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 36, clojure.lang.Keyword.intern((string)null, "end-column"), 41}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 33, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}));
		}
		
	}
}

/// <summary>
/// Fixes the direction to :down, stepping with down-pos toward higher seat numbers and wrapping
/// from the last seat to 0.
/// </summary>
public class DownUnfinishedPosFn : clojure.lang.AFunction {
	static DownUnfinishedPosFn() {
		DownKeyword = clojure.lang.Keyword.intern((string)null, "down");
		NextUnfinishedPosVar = clojure.lang.RT.var("nornerio.gd.core", "next-unfinished-pos");
	}
	
	public DownUnfinishedPosFn() {
	}
	
	public override object invoke(object players, object pos) {
		// The same search as the :up wrapper, differing only in the keyword passed.
		return ((clojure.lang.IFn)NextUnfinishedPosVar.getRawRoot()).invoke(players, pos, (object)DownKeyword);
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Keyword DownKeyword;
	internal static clojure.lang.Var NextUnfinishedPosVar;
}

namespace nornerio.gd {
	public static class core_expr_5 {
		public static void eval() {
			clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.gd.core", "down-unfinished-pos");
			// Binds the downward wrapper as a public var taking players and pos.
			fnVar.bindRoot((object)new DownUnfinishedPosFn());
			fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] {(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "players"), clojure.lang.Symbol.intern((string)null, "pos")})}), clojure.lang.Keyword.intern((string)null, "doc"), "往下家方向,下一个没出完牌的位置", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "start-line"), 38, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 41, clojure.lang.Keyword.intern((string)null, "end-column"), 43}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 38, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}));
		}
		
	}
}

/// <summary>
/// Decides whether a move would empty the moving player's hand: a :play whose card count matches
/// the player's current hand size.
/// </summary>
public class CanPlayFinishFn : clojure.lang.AFunction {
	static CanPlayFinishFn() {
		// Keywords and vars are interned once per type, so invoke reuses the same instances on
		// every call.
		PosKeyword = clojure.lang.Keyword.intern((string)null, "pos");
		ActKeyword = clojure.lang.Keyword.intern((string)null, "act");
		FilterKeyword = clojure.lang.Keyword.intern((string)null, "filter");
		CardsKeyword = clojure.lang.Keyword.intern((string)null, "cards");
		PlayKeyword = clojure.lang.Keyword.intern((string)null, "play");
		CardsCondKeyword = clojure.lang.Keyword.intern((string)null, "cards-cond");
		NthVar = clojure.lang.RT.var("clojure.core", "nth");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		CountVar = clojure.lang.RT.var("clojure.core", "count");
		EqualVar = clojure.lang.RT.var("clojure.core", "=");
		GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
		SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
	}
	
	public CanPlayFinishFn() {
	}
	
	/// <summary>
	/// moveArg may arrive as a map or as a seq of alternating keys and values. The seq form is
	/// turned into a hash map so the key lookups below work on both.
	/// </summary>
	public override object invoke(object players, object moveArg) {
		var pmove = moveArg;
		var nr = ((clojure.lang.IFn)SeqPredVar.getRawRoot()).invoke(pmove);
		var move = (nr is bool ? (bool)nr : nr != null) ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)pmove)) : pmove;
		var moveMap = move;
		var act = clojure.lang.RT.@get(move, (object)ActKeyword);
		var pos = clojure.lang.RT.@get(move, (object)PosKeyword);
		var cards = clojure.lang.RT.@get(move, (object)CardsKeyword);
		// Hand size is the count of the :cards of the player at the move's :pos; a missing player
		// or missing :cards gives nil, which counts as 0.
		var cardsLen = clojure.lang.RT.count((object)((clojure.lang.IFn)(object)CardsKeyword).invoke((object)((clojure.lang.IFn)NthVar.getRawRoot()).invoke(players, pos, (object)null)));
		// = returns a boolean, so for any act other than :play that false value is returned
		// unchanged.
		var np = ((clojure.lang.IFn)EqualVar.getRawRoot()).invoke((object)PlayKeyword, act);
		var nu = np;
		object ny;
		if (!(np is bool ? (bool)nu : nu != null)) ny = np; else {
			// First test: the hand size equals the count under [:cards-cond :filter] in the move.
			// A missing path gives nil and so a count of 0.
			var nq = cardsLen == clojure.lang.RT.count((object)((clojure.lang.IFn)GetInVar.getRawRoot()).invoke(moveMap, (object)(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {CardsCondKeyword, FilterKeyword})));
			// Otherwise the hand size is compared with the count of the move's own :cards.
			// Example: with a hand of 5, a :play with 5 :cards and no :cards-cond gives true; a
			// :play with 3 :cards gives false.
			ny = (nq ? nq : (cardsLen == clojure.lang.RT.count(cards))) ? (object)global::Magic.Constants.True : (object)global::Magic.Constants.False;
		}
		return ny;
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Keyword PosKeyword;
	internal static clojure.lang.Keyword ActKeyword;
	internal static clojure.lang.Keyword FilterKeyword;
	internal static clojure.lang.Keyword CardsKeyword;
	internal static clojure.lang.Keyword PlayKeyword;
	internal static clojure.lang.Keyword CardsCondKeyword;
	internal static clojure.lang.Var NthVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var CountVar;
	internal static clojure.lang.Var EqualVar;
	internal static clojure.lang.Var GetInVar;
	internal static clojure.lang.Var SeqPredVar;
}

namespace nornerio.gd {
	public static class core_expr_6 {
		public static void eval() {
			clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.gd.core", "can-play-finish?");
			// Binds can-play-finish? so callers can pass either a move map or a key-value seq.
			fnVar.bindRoot((object)new CanPlayFinishFn());
			// The arglists record the destructured second argument as :keys act, pos and cards
			// with :as move, matching the three lookups done in invoke.
			fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] {(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "players"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "keys"), (clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "act"), clojure.lang.Symbol.intern((string)null, "pos"), clojure.lang.Symbol.intern((string)null, "cards")}), clojure.lang.Keyword.intern((string)null, "as"), clojure.lang.Symbol.intern((string)null, "move")})})}), clojure.lang.Keyword.intern((string)null, "doc"), "某个用户是否打出一个move，他就出完牌了。\n  通过判断打出的牌张数是否与手牌张数相等来判断", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "start-line"), 43, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 52, clojure.lang.Keyword.intern((string)null, "end-column"), 35}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 43, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}));
		}
		
	}
}

/// <summary>
/// Tells whether the player in the partner seat of pos, as computed by partner-pos, has :finish?
/// set.
/// </summary>
public class PartnerFinishFn : clojure.lang.AFunction, global::Magic.Function<bool, object, object> {
	static PartnerFinishFn() {
		FinishedKeyword = clojure.lang.Keyword.intern((string)null, "finish?");
		PartnerPosVar = clojure.lang.RT.var("nornerio.gd.core", "partner-pos");
		NthVar = clojure.lang.RT.var("clojure.core", "nth");
		CountVar = clojure.lang.RT.var("clojure.core", "count");
	}
	
	public PartnerFinishFn() {
	}
	
	/// <summary>
	/// The ring size is the number of players. The partner seat is read with nth and a nil default,
	/// and booleanCast turns nil or false into false and any other value into true.
	/// </summary>
	public bool invokeTyped(object players, object pos) {
		var npPos = ((clojure.lang.IFn)PartnerPosVar.getRawRoot()).invoke((object)clojure.lang.RT.count(players), pos);
		return clojure.lang.RT.booleanCast((object)((clojure.lang.IFn)(object)FinishedKeyword).invoke((object)((clojure.lang.IFn)NthVar.getRawRoot()).invoke(players, npPos, (object)null)));
	}
	
	public override object invoke(object players, object pos) {
		// Boxes the typed result into the shared True and False constants, so both entry points
		// give the same answer.
		return invokeTyped(players, pos) ? (object)global::Magic.Constants.True : (object)global::Magic.Constants.False;
	}
	
	/// <summary>
	/// Two arguments only: the players collection and the seat whose partner is checked.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Keyword FinishedKeyword;
	internal static clojure.lang.Var PartnerPosVar;
	internal static clojure.lang.Var NthVar;
	internal static clojure.lang.Var CountVar;
}

namespace nornerio.gd {
	public static class core_expr_7 {
		public static void eval() {
			clojure.lang.Var fnVar = clojure.lang.RT.var("nornerio.gd.core", "partner-finish?");
			// Binds partner-finish?, which returns a boolean even when :finish? holds some other
			// truthy value.
			fnVar.bindRoot((object)new PartnerFinishFn());
			fnVar.setMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "arglists"), clojure.lang.PersistentList.create((System.Collections.IList)(object)new object[] {(clojure.lang.APersistentVector)(object)clojure.lang.RT.vector(new object[] {clojure.lang.Symbol.intern((string)null, "players"), clojure.lang.Symbol.intern((string)null, "pos")})}), clojure.lang.Keyword.intern((string)null, "doc"), "对家是否全出完牌了", clojure.lang.Keyword.intern((string)null, "source-span"), (clojure.lang.APersistentMap)(object)clojure.lang.RT.mapUniqueKeys(new object[] {clojure.lang.Keyword.intern((string)null, "start-line"), 54, clojure.lang.Keyword.intern((string)null, "start-column"), 2, clojure.lang.Keyword.intern((string)null, "end-line"), 58, clojure.lang.Keyword.intern((string)null, "end-column"), 62}), clojure.lang.Keyword.intern((string)null, "column"), 2, clojure.lang.Keyword.intern((string)null, "line"), 54, clojure.lang.Keyword.intern((string)null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/gd-master/src/nornerio/gd/core.cljc"}));
		}
		
	}
}

/// <summary>
/// Predicate handed to every?. Given a seat index, it returns the :finish? value of that seat's
/// player in the players field, or nil for an index outside it.
/// </summary>
public class PlayerFinishedFn : clojure.lang.AFunction {
	static PlayerFinishedFn() {
		FinishedKeyword = clojure.lang.Keyword.intern((string)null, "finish?");
		NthVar = clojure.lang.RT.var("clojure.core", "nth");
	}
	
	public PlayerFinishedFn() {
	}
	
	/// <summary>
	/// Returns the raw :finish? value without coercing it, since every? only needs its truthiness.
	/// </summary>
	public override object invoke(object playerFinish) {
		return ((clojure.lang.IFn)(object)FinishedKeyword).invoke((object)((clojure.lang.IFn)NthVar.getRawRoot()).invoke(players, playerFinish, (object)null));
	}
	
	/// <summary>
	/// One argument, the seat index, as every? supplies one element per call.
	/// </summary>
	public override bool HasArity(int arity) {
		if (arity != 1) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Keyword FinishedKeyword;
	internal static clojure.lang.Var NthVar;
	/// <summary>
	/// Must be set right after construction and before any call; invoke reads it on every call.
	/// </summary>
	internal object players;
}

/// <summary>
/// Tells whether every seat in camp, a collection of seat indexes, belongs to a finished player.
/// </summary>
public class CampFinishedFn : clojure.lang.AFunction, global::Magic.Function<bool, object, object> {
	static CampFinishedFn() {
		FinishedKeyword = clojure.lang.Keyword.intern((string)null, "finish?");
		NthVar = clojure.lang.RT.var("clojure.core", "nth");
		EveryVar = clojure.lang.RT.var("clojure.core", "every?");
	}
	
	public CampFinishedFn() {
	}
	
	/// <summary>
	/// A new predicate object is made per call with players stored in its field, so separate calls
	/// never share that state.
	/// </summary>
	public bool invokeTyped(object players, object camp) {
		var wpred = new PlayerFinishedFn();
		wpred.players = players;
		var finishedPred = wpred;
		// every? stops at the first seat whose :finish? is false or nil, and returns true for an
		// empty camp. Example: camp [0 2] with both seats finished gives true; if seat 2 is
		// unfinished, the result is false.
		var nr = ((clojure.lang.IFn)EveryVar.getRawRoot()).invoke((object)finishedPred, camp);
		// Accepts any value from every? and applies Clojure truthiness, so only false and nil
		// become false.
		return nr is bool ? (bool)nr : nr != null;
	}
	
	public override object invoke(object players, object camp) {
		// Boxes the typed result into the shared True and False constants for untyped callers.
		return invokeTyped(players, camp) ? (object)global::Magic.Constants.True : (object)global::Magic.Constants.False;
	}
	
	public override bool HasArity(int arity) {
		if (arity != 2) {
			return false;
		}
		return true;
	}
	
	internal static clojure.lang.Keyword FinishedKeyword;
	internal static clojure.lang.Var NthVar;
	internal static clojure.lang.Var EveryVar;
}
