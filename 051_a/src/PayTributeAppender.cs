/*
 * Builds the two-element vector [pos [:pay-tribute]] for one position. NextTributeActsFn pours
 * these pairs into an empty map, so each pair becomes a map entry keyed by position.
 */
using System;

public class PayTributeAppender:clojure.lang.AFunction{internal static clojure.lang.Keyword PayTributeKey=clojure.lang.Keyword.intern((string)null, "pay-tribute");
internal static clojure.lang.Var VectorVar=clojure.lang.RT.var("clojure.core", "vector");
public override Object invoke(Object pos){return ((clojure.lang.IFn)VectorVar.getRawRoot()).invoke(pos,(Object)clojure.lang.RT.vector(new Object[]{PayTributeKey}));}
public override bool HasArity(int arity){if(arity!=1){return false;}
return true;}}
