/*
 * A three-argument predicate that ignores its first argument and returns contains? of the second
 * on the third, so a set member or a map key decides it.
 */
namespace nornerio.prop
{
	public class SetContainsCheck : clojure.lang.AFunction
	{
		internal static readonly global::clojure.lang.Var ContainsVar = global::clojure.lang.RT.var("clojure.core", "contains?");

		public SetContainsCheck() : base()
		{
		}

		override public object invoke(object type, object @set, object value)
		{
			return ((clojure.lang.IFn) ContainsVar.getRawRoot()).invoke(@set, value);
		}

		override public bool HasArity(int arity)
		{
			if (arity != 3)
			{
				return false;
			}
			return true;
		}
	}
}
