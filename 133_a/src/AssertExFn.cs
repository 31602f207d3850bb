/*
 * Asserts a condition: when it fails, this throws the exception that clojure.core/ex-info builds
 * from the message and data, and otherwise returns nil.
 */
using System;
using System.IO.Compression;
using System.Numerics;
using clojure.lang;
using Magic;

public class AssertExFn : clojure.lang.AFunction {
    // 'clojure.core/ex-info
    internal static Var ExInfoVar;
    static AssertExFn() {
        ExInfoVar = RT.var("clojure.core", "ex-info");
    }
    public AssertExFn() {}

    public override Object invoke(Object condition, Object data) {
    return ((AssertExFn)this).invoke(condition, data, "Can not meet condition");
    }
    public override Object invoke(Object condition, Object data, Object msg) {
    Object test = condition;
    // Clojure truthiness applies here, so only nil and boolean false fail, and values such as 0 or
    // an empty collection pass. The ex-info result is cast to Exception before it is thrown.
    if(!((test is bool) ? (bool)test : test != null)) {
        throw (System.Exception)((IFn)(Object)ExInfoVar.getRawRoot()).invoke(msg, data);
    }
    return null;
    }

    public override bool HasArity(int arity) {
    if(arity != 2 && arity != 3) { return false; }
    return true;
    }
}
