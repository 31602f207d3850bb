/*
 * Looks up a camp's level in a progress map: invoke calls get-in on progress along the path
 * [:camps-level camp] and falls back to DefaultValue when that path is missing.
 */
using System;

public class CampLevelFunction : clojure.lang.AFunction {
  
  
  internal static clojure.lang.Keyword CampsLevelKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "camps-level")));
  
  
  internal static clojure.lang.Var GetInVar = clojure.lang.RT.var("clojure.core", "get-in");
  
  
  internal object progress;
  
  
  internal object DefaultValue;
  
  
  public CampLevelFunction() {
  }

  
  public override object invoke(object camp) {
    // get-in also yields DefaultValue when progress is null.
    object result = ((clojure.lang.IFn)(GetInVar.getRawRoot())).invoke(this.progress, ((clojure.lang.APersistentVector)(clojure.lang.RT.vector(new object[]{CampsLevelKey, camp}))), this.DefaultValue);
    return (Object)(result);
  }
  
  public override bool HasArity(int arity) {
    switch(arity) {
    case 1: {
      return true;
      }
    default: {
      return false;
      }
    }
  }
}
