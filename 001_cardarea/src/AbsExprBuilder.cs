/*
 * Two ways of taking an absolute value. AbsExprBuilder takes a form a and returns the list (if
 * (clojure.lang.Numbers/isNeg a) (clojure.lang.Numbers/minus a) a), built at runtime from the core
 * list, concat and seq functions. Absolute computes the same result directly on a number. Both
 * accept exactly one argument.
 */
using clojure.lang;
using Magic;
using Symbol = clojure.lang.Symbol;
using CSharp = clojure.lang.CSharp;
using Var = clojure.lang.Var;

public class AbsExprBuilder : AFunction, Magic.Function<ISeq,object>
{
  internal static Var ConcatVar;
  internal static Var SeqVar;
  internal static Var ListVar;
  
  static AbsExprBuilder()
  {
    ConcatVar = RT.var("clojure.core", "concat");
    SeqVar = RT.var("clojure.core", "seq");
    ListVar = RT.var("clojure.core", "list");
  }
  
  public AbsExprBuilder ()
  {
  }
  public override ISeq invokeTyped (object a)
  {
        // Each piece is wrapped in a one-item list so that concat splices it in as a single
        // element; ifForm is the list (if).
        IFn list = (IFn)(ListVar.getRawRoot());
        object ifForm = list.invoke(Symbol.intern(null, "if"));
        ISeq test = (ISeq) ((IFn)(SeqVar.getRawRoot()))
                       .invoke(((IFn)(ConcatVar.getRawRoot()))
                               .invoke(list.invoke(Symbol.intern("clojure.lang.Numbers","isNeg")),
                                       list.invoke(a)));
        ISeq negated = (ISeq) ((IFn)(SeqVar.getRawRoot()))
                       .invoke(((IFn)(ConcatVar.getRawRoot()))
                               .invoke(list.invoke(Symbol.intern("clojure.lang.Numbers","minus")),
                                       list.invoke(a)));
        // For a = x the result is (if (clojure.lang.Numbers/isNeg x) (clojure.lang.Numbers/minus
        // x) x), with a placed in three spots of the form.
        return (ISeq) ((IFn)(SeqVar.getRawRoot()))
                       .invoke(((IFn)(ConcatVar.getRawRoot()))
                               .invoke(ifForm,
                                       list.invoke(test),
                                       list.invoke(negated),
                                       list.invoke(a)));
  }
  public override object invoke (object a)
  {
        return invokeTyped(a);
  }
  public override bool HasArity (int a)
    {
        if (a != 1)
            return false;
        return true;
    }
}
public class Absolute : AFunction
{
  
  public Absolute ()
  {
  }
  public override object invoke (object a)
  {
        // For example, -3 gives 3, while 5 and 0 are returned unchanged.
        return Numbers.isNeg(a) ? (object) Numbers.minus(a) : (a);
  }
  public override bool HasArity (int a)
    {
        if (a != 1)
            return false;
        return true;
    }
}
