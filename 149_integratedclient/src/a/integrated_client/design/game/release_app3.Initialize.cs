/// <summary>
/// Takes two arguments and reads card fields such as suit and num along with the combination type,
/// and it draws its names from simple-audio-name and num-&gt;audio-name. Both tables are resolved
/// by var, so they must be bound before the first call, not before this class loads.
/// </summary>
public partial class CardComboFunction : clojure.lang.AFunction
{

	internal static clojure.lang.Keyword SuitKey;
	internal static clojure.lang.Keyword NumKey;
	internal static clojure.lang.Keyword RKey;
	internal static clojure.lang.Keyword SingleKey;
	internal static clojure.lang.Keyword ElseKey;
	internal static clojure.lang.Keyword PairKey;
	internal static clojure.lang.Keyword CardsCountKey;
	internal static clojure.lang.Keyword JKey;
	internal static clojure.lang.Keyword CombiTypeKey;
	internal static clojure.lang.Keyword BKey;
	internal static clojure.lang.Keyword ConnectedPairsKey;
	internal static clojure.lang.Var FirstVar;
	internal static clojure.lang.Var ContainsVar;
	internal static clojure.lang.Var StrVar;
	internal static clojure.lang.Var SimpleAudioNameVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var EqualsVar;
	internal static clojure.lang.Var SeqPredVar;
	internal static clojure.lang.Var NumAudioNameVar;

	static CardComboFunction()
	{
		SuitKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "suit")));
		NumKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "num")));
		RKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "r")));
		SingleKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "single")));
		ElseKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "else")));
		PairKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "pair")));
		CardsCountKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "cards-count")));
		JKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "j")));
		CombiTypeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "combi-type")));
		BKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "b")));
		ConnectedPairsKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "connected-pairs")));
		FirstVar = (clojure.lang.Var)clojure.lang.RT.var("clojure.core", "first");
		ContainsVar = (clojure.lang.Var)clojure.lang.RT.var("clojure.core", "contains?");
		StrVar = (clojure.lang.Var)clojure.lang.RT.var("clojure.core", "str");
		SimpleAudioNameVar = (clojure.lang.Var)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "simple-audio-name");
		SeqVar = (clojure.lang.Var)clojure.lang.RT.var("clojure.core", "seq");
		EqualsVar = (clojure.lang.Var)clojure.lang.RT.var("clojure.core", "=");
		SeqPredVar = (clojure.lang.Var)clojure.lang.RT.var("clojure.core", "seq?");
		NumAudioNameVar = (clojure.lang.Var)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "num->audio-name");
	}

	public CardComboFunction()
	{
	}

	/// <summary>
	/// Only the two-argument form is accepted.
	/// </summary>
	public override bool HasArity(int n)
	{
		if (n != 2) 
		{
			return false;
		}
		return true;
	}

}
namespace a.integrated_client.design.game
{
	public static class game_audio_expr_3
	{
			
		public static void Define()
		{
			 ((clojure.lang.Var)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "gender->audio-tag")).bindRoot(((clojure.lang.Var)(clojure.lang.RT.var("clojure.core", "name"))).getRawRoot());
			 ((clojure.lang.Var)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "gender->audio-tag")).setMeta( ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "source-span"))), ((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-line"))), ((int?)(34L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "start-column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-line"))), ((int?)(34L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "end-column"))), ((int?)(29L))))), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "column"))), ((int?)(2L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "line"))), ((int?)(34L)), ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "file"))), ((string)"/Users/gitlab/builds/F8FxUM-B/0/client/integrated/deps/gitlab/nornerio/integrated-client-master/src/nornerio/integrated_client/design/game/game_audio.clj")))) );
		}

	}

}
