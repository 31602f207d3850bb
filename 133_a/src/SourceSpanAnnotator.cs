/// <summary>
/// Builds an options map from a single argument and stores that map, plus its :context-fn entry, on
/// a new BatchOpsHandler, which is returned with fixed line, column and source-span metadata. The
/// static constructor interns the keywords and resolves the vars once, when the class is first
/// used, so each call only reads the var roots. invoke forwards to invokeTyped, and HasArity
/// accepts a single argument count.
/// </summary>
public class
SourceSpanAnnotator : clojure.lang.AFunction, Magic.Function<clojure.lang.IObj, object>
{
    internal static clojure.lang.Keyword StartLineKey;
    internal static clojure.lang.Keyword SourceSpanKey;
    internal static clojure.lang.Keyword ContextFnKey;
    internal static clojure.lang.Keyword EndColumnKey;
    internal static clojure.lang.Keyword ParamsKey;
    internal static clojure.lang.Keyword ColumnKey;
    internal static clojure.lang.Keyword BatchOpsKey;
    internal static clojure.lang.Keyword LineKey;
    internal static clojure.lang.Keyword OpBatchKey;
    internal static clojure.lang.Keyword OpNameKey;
    internal static clojure.lang.Keyword EndLineKey;
    internal static clojure.lang.Keyword StartColumnKey;
    internal static clojure.lang.Var CommonHandlerVar;
    internal static clojure.lang.Var MergeVar;
    internal static clojure.lang.Var MapvVar;
    internal static clojure.lang.Var UpdateVar;
    internal static clojure.lang.Var PartialVar;
    internal static clojure.lang.Var SeqVar;
    internal static clojure.lang.Var GetInVar;
    internal static clojure.lang.Var IsSeqVar;
    internal static clojure.lang.Var WithContextVar;

    /// <summary>
    /// RT.var resolves the named vars, so each later getRawRoot call reads whatever root value the
    /// var holds at call time. Only :batch/ops, :op/batch and :op/name carry a namespace.
    /// </summary>
    static SourceSpanAnnotator()
    {
      StartLineKey = clojure.lang.Keyword.intern((string) null, "start-line");
      SourceSpanKey = clojure.lang.Keyword.intern((string) null, "source-span");
      ContextFnKey = clojure.lang.Keyword.intern((string) null, "context-fn");
      EndColumnKey = clojure.lang.Keyword.intern((string) null, "end-column");
      ParamsKey = clojure.lang.Keyword.intern((string) null, "params");
      ColumnKey = clojure.lang.Keyword.intern((string) null, "column");
      BatchOpsKey = clojure.lang.Keyword.intern("batch", "ops");
      LineKey = clojure.lang.Keyword.intern((string) null, "line");
      OpBatchKey = clojure.lang.Keyword.intern("op", "batch");
      OpNameKey = clojure.lang.Keyword.intern("op", "name");
      EndLineKey = clojure.lang.Keyword.intern((string) null, "end-line");
      StartColumnKey = clojure.lang.Keyword.intern((string) null, "start-column");
      CommonHandlerVar = clojure.lang.RT.var("nornerio.prop.operations", "common-handler");
      MergeVar = clojure.lang.RT.var("clojure.core", "merge");
      MapvVar = clojure.lang.RT.var("clojure.core", "mapv");
      UpdateVar = clojure.lang.RT.var("clojure.core", "update");
      PartialVar = clojure.lang.RT.var("clojure.core", "partial");
      SeqVar = clojure.lang.RT.var("clojure.core", "seq");
      GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
      IsSeqVar = clojure.lang.RT.var("clojure.core", "seq?");
      WithContextVar = clojure.lang.RT.var("nornerio.prop.operations", "with-context");
    }

    public SourceSpanAnnotator()
    {
    }
    
    /// <summary>
    /// This untyped entry point delegates to invokeTyped, so both call paths run the same body.
    /// </summary>
    public override object
    invoke(object p__67026) {
      return this.invokeTyped(p__67026);
    }

    public override clojure.lang.IObj
    invokeTyped(object p__67026) {
      {
        object f = p__67026;
        // seq? is true only for ISeq values, such as a list of alternating keys and values passed
        // as keyword arguments.
        object isSeq = ((clojure.lang.IFn)IsSeqVar.getRawRoot()).invoke(f);
        // A seq such as (:context-fn g :x 1) becomes {:context-fn g, :x 1} through
        // PersistentHashMap.create. Anything else, including a map or nil, is used as is. For nil,
        // RT.get yields nil, so context_fn is nil.
        object m = (isSeq is bool ? (bool)isSeq : isSeq != null)
          ? clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)(object)((clojure.lang.IFn)SeqVar.getRawRoot()).invoke((object)(clojure.lang.ISeq)f))
          : f;
        object opts = m;
        object context_fn = clojure.lang.RT.get(m, (object)ContextFnKey);
        
        // The handler gets both the whole options map and its :context-fn value. The field named
        // Request holds the context function.
        BatchOpsHandler __fn__ = new BatchOpsHandler();
        __fn__.Request = context_fn;
        __fn__.opts = opts;
        return ((clojure.lang.IObj)(object)__fn__).withMeta((clojure.lang.IPersistentMap)(object)(clojure.lang.APersistentMap)(object) clojure.lang.RT.mapUniqueKeys(new object[] { LineKey, (object) 390, ColumnKey, (object) 4, SourceSpanKey, (clojure.lang.APersistentMap)(object) clojure.lang.RT.mapUniqueKeys(new object[] { StartLineKey, (object) 390, StartColumnKey, (object) 4, EndLineKey, (object) 400, EndColumnKey, (object) 26 }) }));
      }
    }

    /// <summary>
    /// Only a count of 1 returns true. Every other count, including 0, returns false.
    /// </summary>
    public override bool HasArity(int f)
    {
      switch (f)
      {
        case 1:
          return true;
        default:
          return false;
      }
    }
}
