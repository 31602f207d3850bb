/*
 * Keeps a player's cards visible only at the seat equal to the pos field, and passes every other
 * player through hide-player-cards.
 */
using clojure.lang;

public class HideOthersCardsFunction : AFunction
{
	internal static Var EqualsVar;
	internal static Var HidePlayerCardsVar;
	internal object pos;
	static HideOthersCardsFunction()
	{
		EqualsVar = RT.var("clojure.core", "=");
		HidePlayerCardsVar = RT.var("norsavel.big-two.state", "hide-player-cards");
	}
	public HideOthersCardsFunction()
	{
	}
	public override object invoke(object i, object player)
	{
		object isOwnSeat;
		isOwnSeat = ((IFn)EqualsVar.getRawRoot()).invoke(i, pos);
		// With pos 2, i of 2 returns player unchanged, while i of 0 returns the hidden form; a nil
		// or false result from = counts as another seat.
		return (!(isOwnSeat is bool) ? isOwnSeat != null : (bool)isOwnSeat) ? player : ((IFn)HidePlayerCardsVar.getRawRoot()).invoke(player);
	}
	public override bool HasArity(int i)
	{
		return i == 2;
	}
}
