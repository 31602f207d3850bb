/*
 * Reducing step for operations that stores one operation under its :sn, so the newest operation
 * for each :sn wins. When the operations map is nil or false, a new empty sorted map is used,
 * which keeps entries ordered by :sn. expr_11 binds new-operations to this step.
 */
using System;
using clojure.lang;

public class NewOperationsFn : AFunction
{
  internal static Keyword SnKey;
  internal static Var SortedMapVar;
  internal static Var IsSeqVar;
  internal static Var AssocVar;
  internal static Var SeqVar;

  static NewOperationsFn()
  {
    NewOperationsFn.SnKey = Keyword.intern((string) null, "sn");
    NewOperationsFn.SortedMapVar = RT.var("clojure.core", "sorted-map");
    NewOperationsFn.IsSeqVar = RT.var("clojure.core", "seq?");
    NewOperationsFn.AssocVar = RT.var("clojure.core", "assoc");
    NewOperationsFn.SeqVar = RT.var("clojure.core", "seq");
  }

  public NewOperationsFn()
  {
  }

  public override Object invoke(Object operations, Object operationArg)
  {
    Object isSeq = (Object) ((IFn) NewOperationsFn.IsSeqVar.getRawRoot()).invoke(operationArg);
    // Example: the seq (:sn 2 :kind :play) becomes {:sn 2, :kind :play}, which is stored under key
    // 2.
    Object operation = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) NewOperationsFn.SeqVar.getRawRoot()).invoke((Object) (ISeq) operationArg)) : operationArg;
    Object sn = RT.get(operation, (Object) NewOperationsFn.SnKey);
    IFn assoc = (IFn) NewOperationsFn.AssocVar.getRawRoot();
    Object reference;
    if (operations is bool ? (bool) operations : operations != null)
      reference = (Object) operations;
    else
      reference = (Object) ((IFn) NewOperationsFn.SortedMapVar.getRawRoot()).invoke();
    // assoc returns a new map and leaves the given map unchanged.
    return assoc.invoke(reference, sn, operation);
  }

  public override bool HasArity(int n)
  {
    return n == 2;
  }
}
