/*
 * Fallback handler that ignores both the old value and the delta and always returns nil.
 */
using System;
using clojure.lang;

public class DefaultNullUpdate : AFunction
{
  public DefaultNullUpdate()
  {
  }

  public override Object invoke(Object f, Object old, Object delta)
  {
    return (Object) null;
  }

  public override bool HasArity(int n)
  {
    return n == 3;
  }
}
