/*
 * Multimethod handler that returns the delta unchanged, so the delta replaces the old value
 * entirely.
 */
using System;
using clojure.lang;

public class PassThroughInvalidReady : AFunction
{
  public PassThroughInvalidReady()
  {
  }

  public override Object invoke(Object f, Object old, Object delta)
  {
    return delta;
  }

  public override bool HasArity(int n)
  {
    return n == 3;
  }
}
