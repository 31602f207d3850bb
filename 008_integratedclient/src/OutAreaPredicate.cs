/*
 * Two one-argument functions over the :raw-area-id vector [area-type view-index]: one tests
 * whether an entity belongs to an out area, and the other stamps a fixed area id onto an entity.
 */
using System;
using System.Linq.Expressions;
using clojure.lang;
using Array = clojure.lang.RT;
using Range = clojure.lang.Numbers;
using Delegate = System.Delegate;
using Magic;

public class OutAreaPredicate : AFunction {
static readonly Keyword RawAreaIdKeyword = Keyword.intern(null, "raw-area-id");
static readonly Keyword OutKeyword = Keyword.intern("card-area-type", "out");
static readonly Var FirstVar = RT.var("clojure.core", "first");
static readonly Var EqualsVar = RT.var("clojure.core", "=");
public OutAreaPredicate() {}
public override Object invoke(Object entity) {
// Compares the first element of :raw-area-id with :card-area-type/out; an entity lacking the key
// gives false.
return ((IFn) EqualsVar.getRawRoot()).invoke(OutKeyword, ((IFn) FirstVar.getRawRoot()).invoke(RawAreaIdKeyword.invoke(entity)));
}
public override bool HasArity(int arity) { if ( arity != 1 ) return false;
return true;
}
}
public class RawAreaIdAssoc : AFunction {
static readonly Keyword RawAreaIdKeyword = Keyword.intern(null, "raw-area-id");
static readonly Var AssocVar = RT.var("clojure.core", "assoc");
internal  APersistentVector RawAreaIds;
public RawAreaIdAssoc() {}
public override Object invoke(Object entity) {
// RawAreaIds must be set by the caller; assoc on nil yields a new map holding just this key.
return ((IFn) AssocVar.getRawRoot()).invoke(entity, RawAreaIdKeyword, RawAreaIds);
}
public override bool HasArity(int arity) { if ( arity != 1 ) return false;
return true;
}
}
