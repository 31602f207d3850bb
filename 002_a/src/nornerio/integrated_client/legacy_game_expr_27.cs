/*
 * Registers a parse-da-pai method under :default, so a game type with no matching method parses
 * its played-card fields to null.
 */
using RT = clojure.lang.RT;

public class DefaultDaPaiHandler : clojure.lang.AFunction
{
	public override object invoke(object gameType, object state, object fields)
	{
		// All three arguments are ignored, so callers get null instead of a map of cards.
		return null;
	}

	public override bool HasArity(int arity)
	{
		if (arity != 3)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
}

namespace nornerio.integrated_client
{
	public static class legacy_game_expr_27
	{
		public static void eval()
		{
			((clojure.lang.MultiFn)RT.var("nornerio.integrated-client.legacy-game", "parse-da-pai").getRawRoot()).addMethod(
				clojure.lang.Keyword.intern(null, "default"),
				(clojure.lang.IFn)new DefaultDaPaiHandler());
		}
	}
}
