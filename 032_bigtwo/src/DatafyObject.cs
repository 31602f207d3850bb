/*
 * Converts a value to its data form by calling the datafy protocol function, and when that yields
 * a different object that can carry metadata, records where it came from. The metadata gets
 * :clojure.datafy/obj mapped to the original value and :clojure.datafy/class mapped to a symbol
 * naming the original's runtime type. Vars and keywords are resolved once in the static
 * constructor, and their root values are read again on each call.
 */
using System;
using clojure.lang;

public class DatafyObject : clojure.lang.AFunction
{
    internal static clojure.lang.Keyword ObjKeyword;

    internal static clojure.lang.Keyword ClassKeyword;

    internal static clojure.lang.Var SymbolVar;

    internal static clojure.lang.Var VaryMetaVar;

    internal static clojure.lang.Var DatafyVar;

    internal static clojure.lang.Var AssocVar;

    internal static clojure.lang.Var ClassVar;

    internal static clojure.lang.Var InstanceVar;

    /// <summary>
    /// The field is thread-static, so each thread builds its own call site for reading FullName on
    /// its first call that adds metadata.
    /// </summary>
    [ThreadStatic]
    internal static Magic.CallSiteZeroArityMember FullNameCallSite;

    static DatafyObject()
    {
        ObjKeyword = clojure.lang.Keyword.intern("clojure.datafy", "obj");
        ClassKeyword = clojure.lang.Keyword.intern("clojure.datafy", "class");
        SymbolVar = clojure.lang.RT.var("clojure.core", "symbol");
        VaryMetaVar = clojure.lang.RT.var("clojure.core", "vary-meta");
        DatafyVar = clojure.lang.RT.var("clojure.core.protocols", "datafy");
        AssocVar = clojure.lang.RT.var("clojure.core", "assoc");
        ClassVar = clojure.lang.RT.var("clojure.core", "class");
        InstanceVar = clojure.lang.RT.var("clojure.core", "instance?");
    }

    public DatafyObject()
    {
    }

    public override object invoke(object x)
    {
        object datafied = ((IFn)DatafyVar.getRawRoot()).invoke(x);
        // When datafy returns the very same object, it is passed back untouched, so values with no
        // datafy extension come back unchanged.
        if (!(Util.identical(datafied, x)))
        {
            // Only IObj values can hold metadata, so any other result is returned as datafy
            // produced it.
            if (!(datafied is IObj))
            {
                return datafied;
            }
            else
            {
                IFn varyMetaFn = (IFn)VaryMetaVar.getRawRoot();
                object datafiedTarget = datafied;
                object assocFn = AssocVar.getRawRoot();
                Keyword objKey = ObjKeyword;
                object original = x;
                Keyword classKey = ClassKeyword;
                IFn symbolFn = (IFn)SymbolVar.getRawRoot();
                if (FullNameCallSite == null)
                {
                    FullNameCallSite = new Magic.CallSiteZeroArityMember("FullName");
                }
                // vary-meta applies assoc to the existing metadata with both key-value pairs. For
                // example, a string x gives class System.String, whose FullName "System.String"
                // becomes the symbol System.String.
                return varyMetaFn.invoke(datafiedTarget, assocFn, objKey, original, (object)classKey, (Symbol)symbolFn.invoke((object)FullNameCallSite.Invoke(((IFn)ClassVar.getRawRoot()).invoke(x))));
            }
        }
        else
        {
            return datafied;
        }
    }

    /// <summary>
    /// Only the one-argument call is supported.
    /// </summary>
    public override bool HasArity(int t)
    {
        if (t != 1)
        {
            return false;
        }
        return true;
    }
}
