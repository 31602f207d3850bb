/*
 * Makes a Generator whose gen field is its one argument, with no metadata or extension map;
 * HasArity reports any other arity as unsupported.
 */
using clojure.lang;

public class GeneratorFromValueFn : AFunction
{
	public GeneratorFromValueFn()
	{
	}

	public override clojure.test.check.generators.Generator invokeTyped(object obj)
	{
		return new clojure.test.check.generators.Generator(obj);
	}

	public override object invoke(object obj)
	{
		return (object) this.invokeTyped(obj);
	}

	public override bool HasArity(int n)
	{
		if (n != 1)
			return false;
		return true;
	}
}
