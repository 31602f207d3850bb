/*
 * Parses a string to an int with int.Parse; a non-string argument fails the cast, and text that
 * int.Parse rejects throws, since nothing is caught.
 */
namespace nornerio.prop
{
	public class IntParser : clojure.lang.AFunction, Magic.Function<int, object>
	{
		public IntParser() : base()
		{
		}

		public int invokeTyped(object str)
		{
			return int.Parse((string) str);
		}

		override public object invoke(object str)
		{
			// The untyped path boxes the int returned by invokeTyped.
			return (object) invokeTyped(str);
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
