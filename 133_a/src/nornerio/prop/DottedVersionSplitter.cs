/*
 * Splits a dotted string on literal dots and maps str->int over the parts, giving a lazy sequence;
 * "1.10.2" yields the parts "1", "10" and "2" before they are converted.
 */
namespace nornerio.prop
{
	public class DottedVersionSplitter : clojure.lang.AFunction
	{
		internal static readonly global::clojure.lang.Var SplitVar = global::clojure.lang.RT.var("clojure.string", "split");

		internal static readonly global::clojure.lang.Var MapVar = global::clojure.lang.RT.var("clojure.core", "map");

		internal static readonly global::clojure.lang.Var StrToIntVar = global::clojure.lang.RT.var("nornerio.prop.operations", "str->int");

		public DottedVersionSplitter() : base()
		{
		}

		override public object invoke(object dotted)
		{
			// The pattern "\\." escapes the dot so it matches a literal dot rather than any
			// character; a new Regex is built on each call.
			return ((clojure.lang.IFn) MapVar.getRawRoot()).invoke((StrToIntVar.getRawRoot()), ((clojure.lang.IFn) SplitVar.getRawRoot()).invoke(dotted, (new System.Text.RegularExpressions.Regex("\\."))));
		}

		override public bool HasArity(int arity)
		{
			if (arity != 1)
			{
				return false;
			}
			return true;
		}
	}
}
