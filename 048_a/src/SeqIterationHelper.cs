/*
 * Loads each namespace named in a collection through require, in the collection's order, and
 * returns null.
 */
using clojure.lang;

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

	public override object invoke(object nss)
	{
		// (doseq [ns nss] (require ns)): a chunked seq is walked a chunk at a time.
		object s = ((IFn) SeqVar.getRawRoot()).invoke(nss);
		// seq of an empty collection or of null is null, so the loop body never runs and nothing
		// is required.
		while (RT.booleanCast(s))
		{
			// For a chunked seq, every element of the current chunk is required by index, and then
			// the seq moves past that whole chunk in one step.
			if (RT.booleanCast(((IFn) ChunkedSeqPredicateVar.getRawRoot()).invoke(s)))
			{
				object chunk = ((IFn) ChunkFirstVar.getRawRoot()).invoke(s);
				// n is the element count of the chunk, and i runs from 0 to n-1. A chunk of 3
				// items gives require calls for indices 0, 1 and 2.
				int n = RT.intCast(((IFn) IntVar.getRawRoot()).invoke((object) RT.count(chunk)));
				for (int i = 0; RT.booleanCast(((IFn) LessThanVar.getRawRoot()).invoke((object) i, (object) n)); i = RT.intCast(((IFn) UncheckedIncVar.getRawRoot()).invoke((object) i)))
					((IFn) RequireVar.getRawRoot()).invoke(RT.nth(chunk, i));
				// chunk-rest gives what remains after this chunk, and seq turns an empty remainder
				// into null, which ends the loop.
				s = ((IFn) SeqVar.getRawRoot()).invoke(((IFn) ChunkRestVar.getRawRoot()).invoke(s));
			}
			else
			{
				((IFn) RequireVar.getRawRoot()).invoke(((IFn) FirstVar.getRawRoot()).invoke(s));
				// next returns null after the last element, which ends the loop.
				s = ((IFn) NextVar.getRawRoot()).invoke(s);
			}
		}
		return null;
	}

	public override bool HasArity(int arity)
	{
		return arity == 1;
	}
}
