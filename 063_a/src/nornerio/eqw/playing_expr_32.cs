/*
 * Reads which suit and which card type the leader of the current round played, and returns them as
 * a two-element vector [suit type]. FirstSuitAndType looks up :current-round in the game state,
 * passes it to leader-move and takes that move's :cards. The suit comes from appear-suit applied
 * to the first of those cards, and the type from cards-type applied to all of them; each of the
 * two is given the whole state. playing_expr_32 binds an instance to the private var first-data.
 */
using Magic;
using clojure.lang;
public class FirstSuitAndType : AFunction {
	internal static Keyword CurrentRoundKey;
	internal static Keyword CardsKey;
	internal static Var FirstFunc;
	internal static Var LeaderMoveFunc;
	internal static Var CardsTypeFunc;
	internal static Var SeqFunc;
	internal static Var AppearSuitFunc;
	internal static Var SeqPredicateFunc;
	static FirstSuitAndType()
	{
		CurrentRoundKey = Keyword.intern(null, "current-round");
		CardsKey = Keyword.intern(null, "cards");
		FirstFunc = RT.var("clojure.core", "first");
		LeaderMoveFunc = RT.var("nornerio.eqw.playing", "leader-move");
		CardsTypeFunc = RT.var("nornerio.eqw.core", "cards-type");
		SeqFunc = RT.var("clojure.core", "seq");
		AppearSuitFunc = RT.var("nornerio.eqw.core", "appear-suit");
		SeqPredicateFunc = RT.var("clojure.core", "seq?");
	}
	public FirstSuitAndType() : base()
	{
	}
	public APersistentVector invokeTyped(object p__9453)
	{
		// A seq argument, as from keyword arguments, becomes a hash map first: the seq
		// (:current-round r) turns into {:current-round r}. A map passes through unchanged.
		object state = RT.booleanCast(((IFn)SeqPredicateFunc.getRawRoot()).invoke(p__9453))
			? PersistentHashMap.create((ISeq)((IFn)SeqFunc.getRawRoot()).invoke(p__9453))
			: p__9453;
		object currentRound = RT.get(state, CurrentRoundKey);
		// Keyword lookup returns nil when leader-move yields nil or a value without :cards.
		object leaderCards = ((IFn)CardsKey).invoke(((IFn)LeaderMoveFunc.getRawRoot()).invoke(currentRound));
		object suit = ((IFn)AppearSuitFunc.getRawRoot()).invoke(state, ((IFn)FirstFunc.getRawRoot()).invoke(leaderCards));
		object type = ((IFn)CardsTypeFunc.getRawRoot()).invoke(state, leaderCards);
		return (APersistentVector)RT.vector(suit, type);
	}
	public override object invoke(object p__9453)
	{
		return this.invokeTyped(p__9453);
	}
	/// <summary>
	/// Only a one-argument call is supported.
	/// </summary>
	public override bool HasArity(int i)
	{
		if (i != 1)
			return false;
		return true;
	}
}
namespace nornerio.eqw
{
	public static class playing_expr_32
	{
		public static void eval(){
			var v = RT.var("nornerio.eqw.playing", "first-data");
			v.bindRoot(new FirstSuitAndType());
			// The metadata marks the var private and records its destructuring arglist, doc string
			// and source position for tooling.
			v.setMeta(RT.mapUniqueKeys(
				Keyword.intern(null, "private"), Constants.True,
				Keyword.intern(null, "arglists"), PersistentList.create(new object[]{
					RT.vector(
						RT.mapUniqueKeys(Keyword.intern(null, "keys"), RT.vector(Symbol.intern(null, "current-round")), Keyword.intern(null, "as"), Symbol.intern(null, "state")))}),
				Keyword.intern(null, "doc"), "辅助函数，提取首家的牌组信息",
				Keyword.intern(null, "source-span"), RT.mapUniqueKeys(Keyword.intern(null, "start-line"), 373, Keyword.intern(null, "start-column"), 2, Keyword.intern(null, "end-line"), 379, Keyword.intern(null, "end-column"), 30),
				Keyword.intern(null, "column"), 2,
				Keyword.intern(null, "line"), 373,
				Keyword.intern(null, "file"), "/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/eqw-master/src/nornerio/eqw/playing.cljc"));
		}
	}
}
