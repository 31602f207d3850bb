/*
 * Reducing step that sets one position's ready flag and stamps it with the timestamp held in its
 * field. Each entry is a pair of position and flag. The step builds {:ready? flag :timestamp ts}
 * and merges it into the slot at that position through update-with-timestamp.
 */
using System;
using clojure.lang;

public class ReadyWithTimestamp : AFunction
{
  internal static Keyword TimestampKey;
  internal static Keyword ReadyKey;
  internal static Var NthVar;
  internal static Var UpdateVar;
  internal static Var UpdateWithTimestampVar;
  /// <summary>
  /// GameLatestReadyUpdate sets this field before the step is used. A nil value leaves every built
  /// record without a timestamp, so each record always replaces its slot.
  /// </summary>
  internal object timestamp;

  static ReadyWithTimestamp()
  {
    ReadyWithTimestamp.TimestampKey = Keyword.intern((string) null, "timestamp");
    ReadyWithTimestamp.ReadyKey = Keyword.intern((string) null, "ready?");
    ReadyWithTimestamp.NthVar = RT.var("clojure.core", "nth");
    ReadyWithTimestamp.UpdateVar = RT.var("clojure.core", "update");
    ReadyWithTimestamp.UpdateWithTimestampVar = RT.var("nornerio.card-game", "update-with-timestamp");
  }

  public ReadyWithTimestamp()
  {
  }

  public override Object invoke(Object m, Object entry)
  {
    Object pos = ((IFn) ReadyWithTimestamp.NthVar.getRawRoot()).invoke(entry, (Object) 0L, (Object) null);
    Object ready = ((IFn) ReadyWithTimestamp.NthVar.getRawRoot()).invoke(entry, (Object) 1L, (Object) null);
    return ((IFn) ReadyWithTimestamp.UpdateVar.getRawRoot()).invoke(m, pos, (Object) ReadyWithTimestamp.UpdateWithTimestampVar.getRawRoot(), (Object) (APersistentMap) RT.mapUniqueKeys(new object[4]{(object) ReadyWithTimestamp.ReadyKey, ready, (object) ReadyWithTimestamp.TimestampKey, this.timestamp}));
  }

  public override bool HasArity(int n)
  {
    return n == 2;
  }
}
