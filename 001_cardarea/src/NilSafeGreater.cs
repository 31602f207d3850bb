/*
 * Applies > only when both arguments are truthy; otherwise it returns the first falsy argument
 * unchanged. So (nil, 3) gives nil, (5, false) gives false, and (5, 3) gives true.
 */
using System;
using clojure.lang;
using Magic;
using CSharp = clojure.lang.CSharp;
using Var = clojure.lang.Var;

public class NilSafeGreater : AFunction
{
  internal static Var GreaterVar;
  
  static NilSafeGreater()
  {
    GreaterVar = RT.var("clojure.core", ">");
  }
  
  public NilSafeGreater ()
  {
  }
  public override object invoke (object a, object b)
  {
        Object first = a;
        // Clojure truthiness: a non-bool counts as true unless it is null.
        if (!((first is bool) ? (bool) first : (first != null)))
        {
            return first;
        }
        Object second = b;
        // At this point a is known to be truthy, so only b is checked before the comparison.
        return ((second is bool) ? (bool) second : (second != null))
            ? ((IFn)(GreaterVar.getRawRoot())).invoke(a, b)
            : second;
  }
  public override bool HasArity (int a)
    {
        if (a != 2)
            return false;
        return true;
    }
}
