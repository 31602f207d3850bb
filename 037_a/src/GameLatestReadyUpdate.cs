/*
 * Multimethod handler that applies a batch of ready flags under one shared timestamp. The delta is
 * a pair: the ready states, then the timestamp. A ReadyWithTimestamp step carries that timestamp
 * and folds each state entry into the old value. Each position is therefore merged through
 * update-with-timestamp, and positions the batch does not name keep their old slots.
 */
using System;
using clojure.lang;

public class GameLatestReadyUpdate : AFunction
{
  internal static Keyword StartLineKey;
  internal static Keyword SourceSpanKey;
  internal static Keyword EndColumnKey;
  internal static Keyword ColumnKey;
  internal static Keyword LineKey;
  internal static Keyword EndLineKey;
  internal static Keyword StartColumnKey;
  internal static Keyword TimestampKey;
  internal static Keyword ReadyKey;
  internal static Var NthVar;
  internal static Var UpdateVar;
  internal static Var ReduceVar;
  internal static Var UpdateWithTimestampVar;

  static GameLatestReadyUpdate()
  {
    GameLatestReadyUpdate.StartLineKey = Keyword.intern((string) null, "start-line");
    GameLatestReadyUpdate.SourceSpanKey = Keyword.intern((string) null, "source-span");
    GameLatestReadyUpdate.EndColumnKey = Keyword.intern((string) null, "end-column");
    GameLatestReadyUpdate.ColumnKey = Keyword.intern((string) null, "column");
    GameLatestReadyUpdate.LineKey = Keyword.intern((string) null, "line");
    GameLatestReadyUpdate.EndLineKey = Keyword.intern((string) null, "end-line");
    GameLatestReadyUpdate.StartColumnKey = Keyword.intern((string) null, "start-column");
    GameLatestReadyUpdate.TimestampKey = Keyword.intern((string) null, "timestamp");
    GameLatestReadyUpdate.ReadyKey = Keyword.intern((string) null, "ready?");
    GameLatestReadyUpdate.NthVar = RT.var("clojure.core", "nth");
    GameLatestReadyUpdate.UpdateVar = RT.var("clojure.core", "update");
    GameLatestReadyUpdate.ReduceVar = RT.var("clojure.core", "reduce");
    GameLatestReadyUpdate.UpdateWithTimestampVar = RT.var("nornerio.card-game", "update-with-timestamp");
  }

  public GameLatestReadyUpdate()
  {
  }

  public override Object invoke(Object f, Object old, Object delta)
  {
    // Both elements are read with nth and a nil default, so a short or nil delta gives nil here
    // instead of throwing. A nil state collection makes the fold return old unchanged.
    Object readyStates = ((IFn) GameLatestReadyUpdate.NthVar.getRawRoot()).invoke(delta, (Object) 0L, (Object) null);
    Object timestamp = ((IFn) GameLatestReadyUpdate.NthVar.getRawRoot()).invoke(delta, (Object) 1L, (Object) null);
    IFn reduce = (IFn) GameLatestReadyUpdate.ReduceVar.getRawRoot();
    // A new instance is made for each call, and its field holds this delta's timestamp, which the
    // step reads for every entry.
    ReadyWithTimestamp readyFn = new ReadyWithTimestamp();
    readyFn.timestamp = timestamp;
    // The attached map holds only source-position metadata and does not change what the step
    // computes.
    Object readyFnWithMeta = (Object) ((IObj) (object) readyFn).withMeta((IPersistentMap) (IPersistentMap) (APersistentMap) RT.mapUniqueKeys(new object[6]{(object) GameLatestReadyUpdate.LineKey, (object) 149, (object) GameLatestReadyUpdate.ColumnKey, (object) 12, (object) GameLatestReadyUpdate.SourceSpanKey, (object) (APersistentMap) RT.mapUniqueKeys(new object[8]{(object) GameLatestReadyUpdate.StartLineKey, (object) 149, (object) GameLatestReadyUpdate.StartColumnKey, (object) 12, (object) GameLatestReadyUpdate.EndLineKey, (object) 150, (object) GameLatestReadyUpdate.EndColumnKey, (object) 92})}));
    // Example: old {1 {:ready? false :timestamp 5}} with delta [{1 true} 9] gives {1 {:ready? true
    // :timestamp 9}}, because 9 is not lower than 5.
    return reduce.invoke(readyFnWithMeta, old, readyStates);
  }

  public override bool HasArity(int n)
  {
    return n == 3;
  }
}
