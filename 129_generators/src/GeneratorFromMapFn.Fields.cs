/*
 * Declares two static read-only Var fields, ho and hp, for GeneratorFromMapFn.
 */
using clojure.lang;

public partial class GeneratorFromMapFn
{
	internal static readonly Var ho;

	internal static readonly Var hp;
}
