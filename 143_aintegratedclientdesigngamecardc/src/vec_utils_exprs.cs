/*
 * Binds four vars of the vec-utils namespace, each to a new instance of a class, with arglists and
 * doc metadata. VecUtilsMeta does the binding, so each expr is a single call.
 */
using System;
using clojure.lang;
namespace nornerio.integrated_client
{
static class VecUtilsMeta
{
    /// <summary>
    /// Binds the root before setting the metadata, and interns the var in
    /// nornerio.integrated-client.vec-utils if it is absent.
    /// </summary>
    internal static void Def(string name, object root, object arglists, string doc)
    {
        Var v = RT.var("nornerio.integrated-client.vec-utils", name);
        v.bindRoot(root);
        v.setMeta(RT.mapUniqueKeys(Keyword.intern(null, "arglists"), arglists, Keyword.intern(null, "doc"), doc));
    }
    /// <summary>
    /// Turns names into one arglist, a vector of unqualified symbols; Args("x", "y", "z") gives [x
    /// y z].
    /// </summary>
    internal static object Args(params string[] names)
    {
        return RT.vector(Array.ConvertAll(names, n => (object)Symbol.intern(null, n)));
    }
}
public static class vec_utils_expr_0 {
    public static void eval() {
        // Two arglists are recorded, [coll] and [x y z], both for the one Float3Factory root.
        VecUtilsMeta.Def("vec3", new Float3Factory(), PersistentList.create(new object[]{VecUtilsMeta.Args("coll"), VecUtilsMeta.Args("x", "y", "z")}), "A float array of coll, or of x y z.");
    }
}
public static class vec_utils_expr_1 {
    public static void eval() {
        VecUtilsMeta.Def("vec3-add!", new Vector3Adder(), PersistentList.create(new object[]{VecUtilsMeta.Args("this", "other")}), "Adds other to this, in place.");
    }
}
public static class vec_utils_expr_2 {
    public static void eval() {
        VecUtilsMeta.Def("vec3-mul!", new Vector3Multiplier(), PersistentList.create(new object[]{VecUtilsMeta.Args("this", "other")}), "Multiplies this by other component by component, in place.");
    }
}
public static class vec_utils_expr_3 {
    public static void eval() {
        VecUtilsMeta.Def("vec3-scale!", new Vector3Scaler(), PersistentList.create(new object[]{VecUtilsMeta.Args("this", "scale")}), "Multiplies this by scale, in place.");
    }
}
}
