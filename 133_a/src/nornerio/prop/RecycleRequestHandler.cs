/*
 * A two-argument Clojure function whose static fields intern, once when the class loads, the
 * keywords and vars it works with; invoke hands the context and request straight to invokeTyped.
 * The keywords name the response, entity id, prop status, owner, recycle context and rewards, and
 * the failure reasons. The vars resolve clojure.core sequence and map functions, plus
 * reward-effect and assert-ex from two nornerio namespaces. HasArity answers true for 2 alone.
 */
namespace nornerio.prop
{
	public partial class RecycleRequestHandler : clojure.lang.AFunction
	{
		/// <summary>
		/// Keyword.intern returns the same instance for the same namespace and name, so these
		/// fields match by identity any equal keyword built elsewhere; a null namespace gives an
		/// unqualified keyword, :response here.
		/// </summary>
		internal static readonly global::clojure.lang.Keyword Response = global::clojure.lang.Keyword.intern((string) null, "response");

		internal static readonly global::clojure.lang.Keyword EntityId = global::clojure.lang.Keyword.intern("db", "eid");

		internal static readonly global::clojure.lang.Keyword StatusNotOk = global::clojure.lang.Keyword.intern((string) null, "status-not-ok");

		internal static readonly global::clojure.lang.Keyword PropStatus = global::clojure.lang.Keyword.intern("prop", "status");

		internal static readonly global::clojure.lang.Keyword NotOwner = global::clojure.lang.Keyword.intern((string) null, "not-owner");

		internal static readonly global::clojure.lang.Keyword PropId = global::clojure.lang.Keyword.intern("prop", "id");

		internal static readonly global::clojure.lang.Keyword Db = global::clojure.lang.Keyword.intern((string) null, "db");

		internal static readonly global::clojure.lang.Keyword RecycleContext = global::clojure.lang.Keyword.intern("recycle", "context");

		internal static readonly global::clojure.lang.Keyword PropOwner = global::clojure.lang.Keyword.intern("prop", "owner");

		/// <summary>
		/// Status values are qualified by prop.status (:prop.status/ok, :prop.status/waiting),
		/// while reason values such as :status-not-ok, :not-owner and :not-found are unqualified.
		/// </summary>
		internal static readonly global::clojure.lang.Keyword StatusOk = global::clojure.lang.Keyword.intern("prop.status", "ok");

		internal static readonly global::clojure.lang.Keyword Reason = global::clojure.lang.Keyword.intern((string) null, "reason");

		internal static readonly global::clojure.lang.Keyword NotFound = global::clojure.lang.Keyword.intern((string) null, "not-found");

		internal static readonly global::clojure.lang.Keyword Effects = global::clojure.lang.Keyword.intern((string) null, "effects");

		internal static readonly global::clojure.lang.Keyword UserName = global::clojure.lang.Keyword.intern("user", "name");

		internal static readonly global::clojure.lang.Keyword Prop = global::clojure.lang.Keyword.intern((string) null, "prop");

		/// <summary>
		/// This is only the keyword :db.fn/cas held as a data value; no function is resolved for it
		/// here.
		/// </summary>
		internal static readonly global::clojure.lang.Keyword CasFn = global::clojure.lang.Keyword.intern("db.fn", "cas");

		internal static readonly global::clojure.lang.Keyword StatusWaiting = global::clojure.lang.Keyword.intern("prop.status", "waiting");

		internal static readonly global::clojure.lang.Keyword RecycleEnabled = global::clojure.lang.Keyword.intern("recycle", "enable?");

		internal static readonly global::clojure.lang.Keyword RecycleRewards = global::clojure.lang.Keyword.intern("recycle", "rewards");

		internal static readonly global::clojure.lang.Keyword PropRecycle = global::clojure.lang.Keyword.intern("prop", "recycle");

		internal static readonly global::clojure.lang.Keyword CannotRecycle = global::clojure.lang.Keyword.intern((string) null, "can-not-recycle");

		/// <summary>
		/// RT.var finds or creates each var by namespace and name, so loading this class binds
		/// these fields by name and does not need reward-effect or assert-ex to be defined yet.
		/// </summary>
		internal static readonly global::clojure.lang.Var RewardEffectVar = global::clojure.lang.RT.var("nornerio.prop.effect", "reward-effect");

		internal static readonly global::clojure.lang.Var ApplyVar = global::clojure.lang.RT.var("clojure.core", "apply");

		internal static readonly global::clojure.lang.Var ConcatVar = global::clojure.lang.RT.var("clojure.core", "concat");

		internal static readonly global::clojure.lang.Var SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");

		internal static readonly global::clojure.lang.Var MapVar = global::clojure.lang.RT.var("clojure.core", "map");

		internal static readonly global::clojure.lang.Var EqualVar = global::clojure.lang.RT.var("clojure.core", "=");

		internal static readonly global::clojure.lang.Var IsSeqVar = global::clojure.lang.RT.var("clojure.core", "seq?");

		internal static readonly global::clojure.lang.Var MergeWithVar = global::clojure.lang.RT.var("clojure.core", "merge-with");

		internal static readonly global::clojure.lang.Var AssertExVar = global::clojure.lang.RT.var("nornerio.prop.operations", "assert-ex");

		public RecycleRequestHandler() : base()
		{
		}

		/// <summary>
		/// IFn callers land here, and all of the handling is done by invokeTyped.
		/// </summary>
		override public object invoke(object context, object request)
		{
			return this.invokeTyped(context, request);
		}

		override public bool HasArity(int arity)
		{
			if (arity != 2)
			{
				return false;
			}
			return true;
		}
	}
}
