/*
 * Multimethod handler that writes one ready record into the slot named by the record's :pos. The
 * record is merged with the old slot through update-with-timestamp, which keeps the old slot only
 * when the record's timestamp is lower.
 */
using System;
using clojure.lang;

public class ReadyUpdate : AFunction
{
  internal static Keyword PosKey;
  internal static Var IsSeqVar;
  internal static Var UpdateVar;
  internal static Var UpdateWithTimestampVar;
  internal static Var SeqVar;

  static ReadyUpdate()
  {
    ReadyUpdate.PosKey = Keyword.intern((string) null, "pos");
    ReadyUpdate.IsSeqVar = RT.var("clojure.core", "seq?");
    ReadyUpdate.UpdateVar = RT.var("clojure.core", "update");
    ReadyUpdate.UpdateWithTimestampVar = RT.var("nornerio.card-game", "update-with-timestamp");
    ReadyUpdate.SeqVar = RT.var("clojure.core", "seq");
  }

  public ReadyUpdate()
  {
  }

  public override Object invoke(Object f, Object old, Object readyArg)
  {
    Object isSeq = (Object) ((IFn) ReadyUpdate.IsSeqVar.getRawRoot()).invoke(readyArg);
    // A seq of alternating keys and values, such as (:pos 3 :ready? true), is first made into a
    // hash map.
    Object ready = (isSeq is bool ? (bool) isSeq : isSeq != null) ? PersistentHashMap.create((ISeq) ((IFn) ReadyUpdate.SeqVar.getRawRoot()).invoke((Object) (ISeq) readyArg)) : readyArg;
    Object pos = RT.get(ready, (Object) ReadyUpdate.PosKey);
    Object updateWithTimestamp = ReadyUpdate.UpdateWithTimestampVar.getRawRoot();
    // A record without a numeric :timestamp always replaces the slot, and the fields of the two
    // are never combined.
    return ((IFn) ReadyUpdate.UpdateVar.getRawRoot()).invoke(old, pos, updateWithTimestamp, ready);
  }

  public override bool HasArity(int n)
  {
    return n == 3;
  }
}
