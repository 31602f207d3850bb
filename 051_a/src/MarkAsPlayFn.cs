/*
 * Returns the given move map with :act set to :play via assoc. MovesFromFn maps it over
 * combination matches so that each match is tagged as a play.
 */
using System;

public class MarkAsPlayFn:clojure.lang.AFunction{internal static clojure.lang.Keyword ActKey=clojure.lang.Keyword.intern((string)null, "act");
internal static clojure.lang.Keyword PlayKey=clojure.lang.Keyword.intern((string)null, "play");
internal static clojure.lang.Var AssocVar=clojure.lang.RT.var("clojure.core", "assoc");
public override Object invoke(Object move){return ((clojure.lang.IFn)AssocVar.getRawRoot()).invoke(move,ActKey,PlayKey);}
public override bool HasArity(int arity){if(arity!=1){return false;}
return true;}}
