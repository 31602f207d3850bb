/*
 * A price rule that returns nil whatever the seed and context; neither argument is read.
 */
namespace nornerio.prop
{
	public class NonePriceRule : clojure.lang.AFunction
	{
		public NonePriceRule() : base()
		{
		}

		override public object invoke(object seed, object context)
		{
			return null;
		}

		override public bool HasArity(int arity)
		{
			if (arity != 2)
			{
				return false;
			}
			return true;
		}
	}
}
