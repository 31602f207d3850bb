/*
 * Multimethod handler that stores a managed record in the slot named by the record's :pos. The old
 * slot value and the record are passed to update-with-timestamp, which keeps the old slot only
 * when the record's timestamp is lower.
 */
using System;
using clojure.lang;

public class ManagedUpdate : AFunction
{
  internal static Keyword PosKey;
  internal static Var IsSeqVar;
  internal static Var UpdateVar;
  internal static Var UpdateWithTimestampVar;
  internal static Var SeqVar;

  static ManagedUpdate()
  {
    ManagedUpdate.PosKey = Keyword.intern((string) null, "pos");
    ManagedUpdate.IsSeqVar = RT.var("clojure.core", "seq?");
    ManagedUpdate.UpdateVar = RT.var("clojure.core", "update");
    ManagedUpdate.UpdateWithTimestampVar = RT.var("nornerio.card-game", "update-with-timestamp");
    ManagedUpdate.SeqVar = RT.var("clojure.core", "seq");
  }

  public ManagedUpdate()
  {
  }

  public override Object invoke(Object f, Object old, Object managedArg)
  {
    Object isSeq = (Object) ((IFn) ManagedUpdate.IsSeqVar.getRawRoot()).invoke(managedArg);
    // A seq of alternating keys and values is first made into a hash map, so that :pos can be
    // read.
    Object managed = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) ManagedUpdate.SeqVar.getRawRoot()).invoke((Object) (ISeq) managedArg)) : managedArg;
    Object pos = RT.get(managed, (Object) ManagedUpdate.PosKey);
    Object updateWithTimestamp = ManagedUpdate.UpdateWithTimestampVar.getRawRoot();
    // With a nil old value, update still returns a one-entry map that holds the record at pos,
    // because a nil slot has no numeric timestamp.
    return ((IFn) ManagedUpdate.UpdateVar.getRawRoot()).invoke(old, pos, updateWithTimestamp, managed);
  }

  public override bool HasArity(int n)
  {
    return n == 3;
  }
}
