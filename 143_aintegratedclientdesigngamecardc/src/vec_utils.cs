/*
 * Sets up a Clojure namespace for three-component float vectors and supplies functions that build
 * and combine them. Bootstrap.Initialize runs the namespace setup first: it switches the current
 * namespace, refers clojure.core into it, and records the namespace symbol in *loaded-libs* inside
 * a transaction. The vector functions all work on float[] values. The adder, scaler and multiplier
 * overwrite the first three slots of the array they receive and return that same array rather than
 * a new one. Addition and multiplication accept either another float array or an indexed
 * collection as the second operand.
 */
using System;
using clojure.lang;

public static class Bootstrap {
    public static void Initialize()
    {
        // The namespace setup runs first, so the four evaluations after it happen with the
        // vec-utils namespace current and clojure.core referred.
        global::nornerio.integrated_client.design.game.card.card_area.layout_expr_0.eval();
        global::nornerio.integrated_client.vec_utils_expr_0.eval();
        global::nornerio.integrated_client.vec_utils_expr_1.eval();
        global::nornerio.integrated_client.vec_utils_expr_2.eval();
        global::nornerio.integrated_client.vec_utils_expr_3.eval();
    }
}

public class CoreReferCall:AFunction{

	/// <summary>
	/// Resolved once in the static constructor; invoke reads its root binding on every call.
	/// </summary>
	internal static Var ReferVar;

    static CoreReferCall()
    {
        ReferVar = RT.var("clojure.core", "refer");
    }
    public CoreReferCall() {}
    public override Object invoke()
    {
        // Pushes an empty binding frame for the refer call; the finally pops it even when refer
        // throws, keeping the thread's binding stack balanced.
        Var.pushThreadBindings(PersistentArrayMap.EMPTY);
        try {
            ((IFn)((IFn)ReferVar.getRawRoot()))
                .invoke(Symbol.intern(null, "clojure.core"));

            return null;
        }
        finally {
            Var.popThreadBindings();
        }
    }

    public override bool HasArity(int x)
    {
        switch (x)
        {
            case 0:
            return true;
        }
        return false;
    }

}

public class VecUtilsRegistration:AFunction{

	internal static Var CommuteVar;
	internal static Var ConjVar;
	internal static Var DerefVar;

    static VecUtilsRegistration()
    {
        CommuteVar = RT.var("clojure.core", "commute");
        ConjVar = RT.var("clojure.core", "conj");
        DerefVar = RT.var("clojure.core", "deref");
    }
    public VecUtilsRegistration() {}
    /// <summary>
    /// Adds the vec-utils symbol to the *loaded-libs* set through commute with conj. Commute needs
    /// a running transaction, which is why the caller passes this object to runInTransaction.
    /// Example: a set {a} becomes {a nornerio.integrated-client.vec-utils}, and conj onto a set
    /// that already holds the symbol leaves it unchanged.
    /// </summary>
    public override Object invoke()
    {
        return
            ((IFn)((IFn)CommuteVar.getRawRoot()))
                .invoke(((IFn)DerefVar.getRawRoot())
                .invoke(RT.var("clojure.core", "*loaded-libs*")),
                 ((IFn)ConjVar.getRawRoot()),
                 Symbol.intern(null, "nornerio.integrated-client.vec-utils"));
    }

    public override bool HasArity(int x)
    {
        switch (x)
        {
            case 0:
            return true;
        }
        return false;
    }

}

namespace nornerio.integrated_client.design.game.card.card_area
{
public static class layout_expr_0 {

    /// <summary>
    /// in-ns makes vec-utils the current namespace before refer runs, so clojure.core's public vars
    /// are referred into that namespace and not into whichever one was current before.
    /// </summary>
    public static void eval() {
        ((IFn)((IFn)RT.var("clojure.core", "in-ns").getRawRoot()))
            .invoke(Symbol.intern(null, "nornerio.integrated-client.vec-utils"));
        ((IFn)(new CoreReferCall())).invoke();

        // The two symbols have different names, so this comparison is never equal and the
        // registration step always runs.
        if(!(Symbol.intern(null, "nornerio.integrated-client.vec-utils").Equals(Symbol.intern(null, "clojure.core"))))
        {
            LockingTransaction.runInTransaction(new VecUtilsRegistration());
        }
    }
}

}

public class Float3Factory:AFunction,Magic.Function<float[],object>,Magic.Function<float[],object,object,object>{

	internal static Var AsetVar;

    static Float3Factory()
    {
        AsetVar = RT.var("clojure.core", "aset");
    }
    public Float3Factory() {}
    /// <summary>
    /// The one-argument form converts its argument with Numbers.float_array: a number gives a
    /// zeroed array of that length, and a collection gives its elements as floats.
    /// </summary>
    public virtual float[] invokeTyped(object coll){

        return Numbers.float_array(coll);
    }
    public override Object invoke(Object coll){
        return invokeTyped((object)coll);
    }
    /// <summary>
    /// Builds a fresh length-3 array, with RT.floatCast narrowing each argument; for example (1,
    /// 2.5, 3) gives [1.0, 2.5, 3.0].
    /// </summary>
    public virtual float[] invokeTyped(object x,object y,object z){

        float[] vector = Numbers.float_array(3L);

        vector[0] = RT.floatCast(x);
        vector[1] = RT.floatCast(y);
        vector[2] = RT.floatCast(z);

        return vector;
    }
    public override Object invoke(Object x,Object y,Object z){
        return invokeTyped((object)x, (object)y, (object)z);
    }

    /// <summary>
    /// Arities 1 and 3 match the two invokeTyped overloads; every other count reports false.
    /// </summary>
    public override bool HasArity(int x)
    {
        switch (x)
        {
            case 1:
            case 3:
            return true;
        }
        return false;
    }

}

public class Vector3Adder:AFunction,Magic.Function<float[],float[],object>{

	internal static Var IndexedVar;
	internal static Var NthVar;
	internal static Var AsetVar;
	internal static Var AddVar;
	internal static Var AgetVar;

    static Vector3Adder()
    {
        IndexedVar = RT.var("clojure.core", "indexed?");
        NthVar = RT.var("clojure.core", "nth");
        AsetVar = RT.var("clojure.core", "aset");
        AddVar = RT.var("clojure.core", "+");
        AgetVar = RT.var("clojure.core", "aget");
    }
    public Vector3Adder() {}
    public virtual float[] invokeTyped(float[] @this,object other){

        Object indexed =
            ((IFn)IndexedVar.getRawRoot())
                .invoke(other);

        // indexed? is false for a plain array, so this branch casts other directly to float[] and
        // reads its first three elements; a non-indexed value that is not a float[] fails the
        // cast. Example: [1,2,3] plus [0.5,0.5,0.5] gives [1.5,2.5,3.5].
        if(!(indexed is bool ? (bool)indexed : indexed != null))
        {float[] otherArray = ((float[])other);

            @this[0] = @this[0] + otherArray[0];
            @this[1] = @this[1] + otherArray[1];
            @this[2] = @this[2] + otherArray[2];

            return @this;
        }
        else
        {
            // Indexed collections such as Clojure vectors are read with nth, and each element is
            // narrowed with an unchecked float cast; a collection with fewer than three elements
            // makes nth throw.
            @this[0] = @this[0] + RT.uncheckedFloatCast(((IFn)NthVar.getRawRoot()).invoke(other, 0L));
            @this[1] = @this[1] + RT.uncheckedFloatCast(((IFn)NthVar.getRawRoot()).invoke(other, 1L));
            @this[2] = @this[2] + RT.uncheckedFloatCast(((IFn)NthVar.getRawRoot()).invoke(other, 2L));

            return @this;
        }
    }


    /// <summary>
    /// The first argument is cast to float[], so any other type fails with a cast exception before
    /// invokeTyped runs.
    /// </summary>
    public override Object invoke(Object @this,Object other){
        return invokeTyped((float[])@this, (object)other);
    }
    public override bool HasArity(int x)
    {
        switch (x)
        {
            case 2:
            return true;
        }
        return false;
    }

}

public class Vector3Scaler:AFunction,Magic.Function<float[],float[],object>{

	internal static Var MulVar;
	internal static Var AsetVar;
	internal static Var AgetVar;

    static Vector3Scaler()
    {
        MulVar = RT.var("clojure.core", "*");
        AsetVar = RT.var("clojure.core", "aset");
        AgetVar = RT.var("clojure.core", "aget");
    }
    public Vector3Scaler() {}
    /// <summary>
    /// Multiplies each component by one scalar in place; for example [1,2,3] scaled by 2 becomes
    /// [2,4,6]. The scale is narrowed to float with an unchecked cast.
    /// </summary>
    public virtual float[] invokeTyped(float[] @this,object scale){

        float factor = RT.uncheckedFloatCast(scale);

        @this[0] = @this[0] * factor;
        @this[1] = @this[1] * factor;
        @this[2] = @this[2] * factor;

        return @this;
    }


    public override Object invoke(Object @this,Object scale){
        return invokeTyped((float[])@this, (object)scale);
    }
    public override bool HasArity(int x)
    {
        switch (x)
        {
            case 2:
            return true;
        }
        return false;
    }

}

public class Vector3Multiplier:AFunction,Magic.Function<float[],float[],object>{

	internal static Var IndexedVar;
	internal static Var MulVar;
	internal static Var NthVar;
	internal static Var AsetVar;
	internal static Var AgetVar;

    static Vector3Multiplier()
    {
        IndexedVar = RT.var("clojure.core", "indexed?");
        MulVar = RT.var("clojure.core", "*");
        NthVar = RT.var("clojure.core", "nth");
        AsetVar = RT.var("clojure.core", "aset");
        AgetVar = RT.var("clojure.core", "aget");
    }
    public Vector3Multiplier() {}
    /// <summary>
    /// Takes the component-wise product in place, with the same array-or-indexed dispatch as the
    /// adder; for example [1,2,3] times [2,0,-1] becomes [2,0,-3].
    /// </summary>
    public virtual float[] invokeTyped(float[] @this,object other){

        Object indexed =
            ((IFn)IndexedVar.getRawRoot())
                .invoke(other);

        if(!(indexed is bool ? (bool)indexed : indexed != null))
        {float[] otherArray = ((float[])other);

            @this[0] = @this[0] * otherArray[0];
            @this[1] = @this[1] * otherArray[1];
            @this[2] = @this[2] * otherArray[2];

            return @this;
        }
        else
        {
            // The nth path handles Clojure vectors and other indexed values, narrowing each
            // element before the multiply.
            @this[0] = @this[0] * RT.uncheckedFloatCast(((IFn)NthVar.getRawRoot()).invoke(other, 0L));
            @this[1] = @this[1] * RT.uncheckedFloatCast(((IFn)NthVar.getRawRoot()).invoke(other, 1L));
            @this[2] = @this[2] * RT.uncheckedFloatCast(((IFn)NthVar.getRawRoot()).invoke(other, 2L));

            return @this;
        }
    }


    public override Object invoke(Object @this,Object other){
        return invokeTyped((float[])@this, (object)other);
    }
    /// <summary>
    /// Only the two-argument call (this, other) is supported.
    /// </summary>
    public override bool HasArity(int x)
    {
        switch (x)
        {
            case 2:
            return true;
        }
        return false;
    }

}
