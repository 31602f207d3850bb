/*
 * Provides a Register method with an empty body that binds nothing at all.
 */
namespace nornerio.eqw;

public static class core_expr_42
{
	public static void Register()
	{
	}
}
