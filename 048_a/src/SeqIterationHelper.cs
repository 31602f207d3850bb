using clojure.lang;

/// <summary>
/// Takes one argument. The cached vars cover walking a sequence in chunks, with chunk-first,
/// chunk-rest and chunked-seq?, alongside first and next. The counter uses unchecked-inc and a &lt;
/// bound, and require is called for each item.
/// </summary>
public class SeqIterationHelper : AFunction
{
	internal static Var ChunkRestVar;
	internal static Var ChunkFirstVar;
	internal static Var FirstVar;
	internal static Var ChunkedSeqPredicateVar;
	internal static Var IntVar;
	internal static Var NextVar;
	internal static Var UncheckedIncVar;
	internal static Var SeqVar;
	internal static Var RequireVar;
	internal static Var CountVar;
	internal static Var LessThanVar;

	static SeqIterationHelper()
	{
		ChunkRestVar = RT.var("clojure.core", "chunk-rest");
		ChunkFirstVar = RT.var("clojure.core", "chunk-first");
		FirstVar = RT.var("clojure.core", "first");
		ChunkedSeqPredicateVar = RT.var("clojure.core", "chunked-seq?");
		IntVar = RT.var("clojure.core", "int");
		NextVar = RT.var("clojure.core", "next");
		UncheckedIncVar = RT.var("clojure.core", "unchecked-inc");
		SeqVar = RT.var("clojure.core", "seq");
		RequireVar = RT.var("clojure.core", "require");
		CountVar = RT.var("clojure.core", "count");
		LessThanVar = RT.var("clojure.core", "<");
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}
