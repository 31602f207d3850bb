/// <summary>
/// Assigns group ranks and takes four arguments. Its options include the largest x at which a group
/// may be reused, the step used to create a new group rank, and an f-can-reuse? predicate.
/// </summary>
public class GroupRankAssigner : global::clojure.lang.AFunction {
	internal static global::clojure.lang.Keyword StartLineKeyword;
	internal static global::clojure.lang.Keyword SourceSpanKeyword;
	internal static global::clojure.lang.Keyword EndColumnKeyword;
	internal static global::clojure.lang.Keyword MaxXToReuseGroupKeyword;
	internal static global::clojure.lang.Keyword StepToCreateGroupRankKeyword;
	internal static global::clojure.lang.Keyword ColumnKeyword;
	internal static global::clojure.lang.Keyword GroupRankKeyword;
	internal static global::clojure.lang.Keyword LineKeyword;
	internal static global::clojure.lang.Keyword CanReuseKeyword;
	internal static global::clojure.lang.Keyword EndLineKeyword;
	internal static global::clojure.lang.Keyword StartColumnKeyword;
	internal static global::clojure.lang.Keyword PositionKeyword;
	internal static global::clojure.lang.Var NthVar;
	internal static global::clojure.lang.Var FirstVar;
	internal static global::clojure.lang.Var ConstantlyVar;
	internal static global::clojure.lang.Var MinusVar;
	internal static global::clojure.lang.Var ReduceVar;
	internal static global::clojure.lang.Var DivideVar;
	internal static global::clojure.lang.Var SeqVar;
	internal static global::clojure.lang.Var MapVar;
	internal static global::clojure.lang.Var FilterVar;
	internal static global::clojure.lang.Var PlusVar;
	internal static global::clojure.lang.Var EqualsVar;
	internal static global::clojure.lang.Var SeqPredVar;
	internal static global::clojure.lang.Var NotEqualsVar;
	internal static global::clojure.lang.Var MultiplyVar;
	internal static global::clojure.lang.Var LessVar;
	static GroupRankAssigner() {
		StartLineKeyword = global::clojure.lang.Keyword.intern(null, "start-line");
		SourceSpanKeyword = global::clojure.lang.Keyword.intern(null, "source-span");
		EndColumnKeyword = global::clojure.lang.Keyword.intern(null, "end-column");
		MaxXToReuseGroupKeyword = global::clojure.lang.Keyword.intern(null, "max-x-to-reuse-group");
		StepToCreateGroupRankKeyword = global::clojure.lang.Keyword.intern(null, "step-to-create-group-rank");
		ColumnKeyword = global::clojure.lang.Keyword.intern(null, "column");
		GroupRankKeyword = global::clojure.lang.Keyword.intern(null, "group-rank");
		LineKeyword = global::clojure.lang.Keyword.intern(null, "line");
		CanReuseKeyword = global::clojure.lang.Keyword.intern(null, "f-can-reuse?");
		EndLineKeyword = global::clojure.lang.Keyword.intern(null, "end-line");
		StartColumnKeyword = global::clojure.lang.Keyword.intern(null, "start-column");
		PositionKeyword = global::clojure.lang.Keyword.intern(null, "position");
		NthVar = global::clojure.lang.RT.var("clojure.core", "nth");
		FirstVar = global::clojure.lang.RT.var("clojure.core", "first");
		ConstantlyVar = global::clojure.lang.RT.var("clojure.core", "constantly");
		MinusVar = global::clojure.lang.RT.var("clojure.core", "-");
		ReduceVar = global::clojure.lang.RT.var("clojure.core", "reduce");
		DivideVar = global::clojure.lang.RT.var("clojure.core", "/");
		SeqVar = global::clojure.lang.RT.var("clojure.core", "seq");
		MapVar = global::clojure.lang.RT.var("clojure.core", "map");
		FilterVar = global::clojure.lang.RT.var("clojure.core", "filter");
		PlusVar = global::clojure.lang.RT.var("clojure.core", "+");
		EqualsVar = global::clojure.lang.RT.var("clojure.core", "=");
		SeqPredVar = global::clojure.lang.RT.var("clojure.core", "seq?");
		NotEqualsVar = global::clojure.lang.RT.var("clojure.core", "not=");
		MultiplyVar = global::clojure.lang.RT.var("clojure.core", "*");
		LessVar = global::clojure.lang.RT.var("clojure.core", "<");
	}
	
	public GroupRankAssigner() {
	}
	
	public override bool HasArity(int arity) {
		if (arity != 4) {
			return false;
		}
		
		return true;
	}
}
