/*
 * Sorts card groups in ascending order of their cards-strength-simple score under the given state,
 * so the weakest group comes first.
 */
using clojure.lang;
using Magic;

public class OrderByStrength : AFunction
{
  internal static Var SortByVar;
  internal static Var StrengthVar;
  
  static OrderByStrength() {
    SortByVar = RT.var("clojure.core", "sort-by");
    StrengthVar = RT.var("nornerio.eqw.core", "cards-strength-simple");
  }
  
  public override object invoke(object state, object cards_vec){
    var sort_by = (IFn)SortByVar.getRawRoot();
    var strength_key = new StrengthKeyFunction() { state = state };
    // sort-by calls the key function inside its comparator, so a group's strength is recomputed on
    // every comparison rather than once per group.
    return sort_by.invoke(strength_key, cards_vec);
  }

  public override bool HasArity(int arity) {
    return arity == 2;
  }
}
