/*
 * Wraps clojure.core.protocols/datafy so that a changed result that can carry metadata records
 * where it came from. The static constructor interns the keywords and resolves the vars once.
 * invoke reads each var's root on every call, so later redefinitions of datafy, vary-meta and the
 * others are picked up. The class's FullName is read through a per-thread call site.
 */
using System;


public class ClassDatafier : clojure.lang.AFunction
{
	internal static clojure.lang.Keyword ObjKeyword;

	internal static clojure.lang.Keyword ClassKeyword;

	internal static clojure.lang.Var SymbolVar;

	internal static clojure.lang.Var VaryMetaVar;

	internal static clojure.lang.Var DatafyVar;

	internal static clojure.lang.Var AssocVar;

	internal static clojure.lang.Var ClassVar;

	internal static clojure.lang.Var InstanceVar;

	[System.ThreadStatic]
	internal static Magic.CallSiteZeroArityMember FullNameCallSite;

	static ClassDatafier()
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

	public ClassDatafier()
	  : base()
	{
	}

	public override object invoke(object x)
	{
		object datafied;
		datafied = ((clojure.lang.IFn)DatafyVar.getRawRoot()).invoke(x);
		object result;
		// An identical result means datafy left the value alone, so it is returned without new
		// metadata.
		if (!clojure.lang.Util.identical(datafied, x))
		{
			// Only IObj values can carry metadata, so anything else is returned exactly as datafy
			// produced it.
			if (!(datafied is clojure.lang.IObj))
			{
				result = datafied;
			}
			else
			{
				clojure.lang.IFn varyMeta;
				object target;
				object assoc;
				clojure.lang.Keyword objKey;
				object original;
				clojure.lang.Keyword classKey;
				clojure.lang.IFn symbol;
				varyMeta = (clojure.lang.IFn)VaryMetaVar.getRawRoot();
				target = datafied;
				assoc = AssocVar.getRawRoot();
				objKey = ObjKeyword;
				original = x;
				classKey = ClassKeyword;
				symbol = (clojure.lang.IFn)SymbolVar.getRawRoot();
				if (FullNameCallSite == null)
				{
					FullNameCallSite = new Magic.CallSiteZeroArityMember("FullName");
				}

				// vary-meta applies assoc to the existing metadata. It adds :clojure.datafy/obj
				// mapped to the original x and :clojure.datafy/class mapped to a symbol built from
				// the FullName of x's class.
				result = varyMeta.invoke(target, assoc, objKey, original, classKey, (clojure.lang.Symbol)symbol.invoke(FullNameCallSite.Invoke(((clojure.lang.IFn)ClassVar.getRawRoot()).invoke(x))));
			}
		}
		else
		{
			result = datafied;
		}
		return result;
	}

	public override bool HasArity(int arity)
	{
		bool result;
		bool matches;
		if (arity == 1)
		{
			matches = true;
		}
		else
		{
			matches = false;
		}
		result = matches;
		return result;
	}
}
