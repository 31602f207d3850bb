/*
 * Concatenates a collection of card groups and collects the cards into a set, so a card found in
 * several groups appears once; for example [[a b] [b c]] becomes #{a b c}.
 */
using clojure.lang;
using Magic;

public class FlattenToSet : AFunction
{
  internal static Var SetVar;
  internal static Var IdentityVar;
  internal static Var MapcatVar;
  
  static FlattenToSet() {
    SetVar = RT.var("clojure.core", "set");
    IdentityVar = RT.var("clojure.core", "identity");
    MapcatVar = RT.var("clojure.core", "mapcat");
  }
  
  public override object invoke(object cards){
    return ((IFn)SetVar.getRawRoot()).invoke(((IFn)MapcatVar.getRawRoot()).invoke(IdentityVar.getRawRoot(), cards));
  }

  public override bool HasArity(int arity) {
    return arity == 1;
  }
}
