/// <summary>
/// Turns a bid point into a description. A null point yields the root value of
/// bid-skip-description. Any other value goes through str with a fixed suffix, so 80 gives "80"
/// plus that suffix.
/// </summary>
public class BidPointDescriptionFunction : clojure.lang.AFunction
{

	internal static clojure.lang.Var StrVar;
	internal static clojure.lang.Var BidSkipDescriptionVar;

	static BidPointDescriptionFunction()
	{
		StrVar = clojure.lang.RT.var("clojure.core", "str");
		BidSkipDescriptionVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "bid-skip-description");
	}

	public BidPointDescriptionFunction()
	{
	}

	public override object invoke(object point)
	{
		// Only null counts as a skip, so false becomes "false" plus the suffix.
		return clojure.lang.Util.identical(point, null) ? BidSkipDescriptionVar.getRawRoot() :
 (object)(((clojure.lang.IFn)(StrVar.getRawRoot()))).invoke(point, ((string)"分"));
	}

	public override bool HasArity(int n)
	{
		if (n != 1) 
		{
			return false;
		}
		return true;
	}

}
