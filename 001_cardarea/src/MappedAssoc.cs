/*
 * A reduce-kv step that puts (valueMapper v) under key k in the transient acc via assoc!, and
 * returns the transient that assoc! gives back.
 */
using clojure.lang;
using Magic;
using CSharp = clojure.lang.CSharp;
using Var = clojure.lang.Var;

public class MappedAssoc : AFunction
{
  internal static Var AssocBangVar;
  /// <summary>
  /// Must hold an IFn before invoke runs; if it is null, the cast-and-call throws.
  /// </summary>
  internal object valueMapper;
  
  static MappedAssoc()
  {
    AssocBangVar = RT.var("clojure.core", "assoc!");
  }
  
  public MappedAssoc ()
  {
  }
  public override object invoke (object acc, object k, object v)
  {
    return ((IFn)(AssocBangVar.getRawRoot()))
           .invoke(acc,k,((IFn)(valueMapper))
                         .invoke(v));
  }
  public override bool HasArity (int a)
    {
        if (a != 3)
            return false;
        return true;
    }
}
