/*
 * Wraps any single argument as the gen field of a new Generator with no metadata or extra keys,
 * and accepts only one argument.
 */
using clojure.lang;
using clojure.test.check.generators;

public class GeneratorFromObjectFn : AFunction
{
	public GeneratorFromObjectFn()
	{
	}

	public override Generator invokeTyped(object obj)
	{
		return new Generator(obj);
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
