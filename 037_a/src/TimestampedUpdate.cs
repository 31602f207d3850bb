/*
 * Chooses between an old and a new record by their :timestamp values. The old record is kept only
 * when both timestamps are numbers and the new one is strictly lower. In every other case the
 * whole new record is returned, and the fields of the two are never merged.
 */
using System;
using clojure.lang;

public class TimestampedUpdate : AFunction
{
  internal static Keyword TimestampKey;
  internal static Var LessThanVar;
  internal static Var IsNumberVar;

  static TimestampedUpdate()
  {
    TimestampedUpdate.TimestampKey = Keyword.intern((string) null, "timestamp");
    TimestampedUpdate.LessThanVar = RT.var("clojure.core", "<");
    TimestampedUpdate.IsNumberVar = RT.var("clojure.core", "number?");
  }

  public TimestampedUpdate()
  {
  }

  public override Object invoke(Object old, Object @new)
  {
    Object oldTimestamp = ((IFn) TimestampedUpdate.TimestampKey).invoke(old);
    Object newTimestamp = ((IFn) TimestampedUpdate.TimestampKey).invoke(@new);
    Object oldIsNumber = (Object) ((IFn) TimestampedUpdate.IsNumberVar.getRawRoot()).invoke(oldTimestamp);
    Object keepOld;
    // A nil or non-map old value gives a nil timestamp here, so the new record wins.
    if (!(oldIsNumber is bool ? (bool) oldIsNumber : oldIsNumber != null))
    {
      keepOld = oldIsNumber;
    }
    else
    {
      Object newIsNumber = (Object) ((IFn) TimestampedUpdate.IsNumberVar.getRawRoot()).invoke(newTimestamp);
      // Example: an old timestamp of 10 with a new one of 7 keeps the old record, while 10 with 10
      // returns the new one.
      keepOld = !(newIsNumber is bool ? (bool) newIsNumber : newIsNumber != null) ? newIsNumber : ((IFn) TimestampedUpdate.LessThanVar.getRawRoot()).invoke(newTimestamp, oldTimestamp);
    }
    return !(keepOld is bool ? (bool) keepOld : keepOld != null) ? @new : (Object) old;
  }

  public override bool HasArity(int n)
  {
    return n == 2;
  }
}
