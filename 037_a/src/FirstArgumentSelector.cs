/*
 * Returns the first of exactly three arguments, serving as the dispatch function of the
 * old+delta->new multimethod.
 */
using clojure.lang;
public class FirstArgumentSelector:AFunction{
public FirstArgumentSelector(){
}
public override object invoke(object f, object old, object delta){
return f;
}
public override bool HasArity(int f){
if (f != 3) { return false; } return true;
}
}
