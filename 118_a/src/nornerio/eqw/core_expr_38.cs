/*
 * Provides a Register entry point that performs no registration when called.
 */
namespace nornerio.eqw;

public static class core_expr_38
{
	public static void Register()
	{
	}
}
