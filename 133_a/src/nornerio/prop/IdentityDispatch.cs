/*
 * Returns the type argument unchanged and ignores condition and value, so a caller of it chooses
 * by type alone.
 */
namespace nornerio.prop
{
	public class IdentityDispatch : clojure.lang.AFunction
	{
		public IdentityDispatch() : base()
		{
		}

		override public object invoke(object type, object condition, object value)
		{
			return type;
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
