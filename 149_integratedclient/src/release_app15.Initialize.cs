/// <summary>
/// Takes four arguments. It picks a player's voice from the design-layer user gender, region id and
/// sub-game type, and uses :gd and the showing-user position when looking these up.
/// </summary>
public partial class PlayerVoiceFunction : clojure.lang.AFunction
{

	internal static clojure.lang.Keyword FSubGameTypeKey;
	internal static clojure.lang.Keyword PosKey;
	internal static clojure.lang.Keyword GdKey;
	internal static clojure.lang.Keyword FUserGenderKey;
	internal static clojure.lang.Keyword FUserRegionIdKey;
	internal static clojure.lang.Keyword ShowingGameUserPosKey;
	internal static clojure.lang.Keyword UserKey;
	internal static clojure.lang.Keyword FGenderAudioTagKey;
	internal static clojure.lang.Var PlayerVoiceVar;
	internal static clojure.lang.Var SeqVar;
	internal static clojure.lang.Var SeqPredVar;

	static PlayerVoiceFunction()
	{
		FSubGameTypeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "f-sub-game-type")));
		PosKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "pos")));
		GdKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "gd")));
		FUserGenderKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "f-user-gender")));
		FUserRegionIdKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "f-user-region-id")));
		ShowingGameUserPosKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "showing-game-user-pos")));
		UserKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "user")));
		FGenderAudioTagKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "f-gender->audio-tag")));
		PlayerVoiceVar = (clojure.lang.Var)clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "player-voice");
		SeqVar = (clojure.lang.Var)clojure.lang.RT.var("clojure.core", "seq");
		SeqPredVar = (clojure.lang.Var)clojure.lang.RT.var("clojure.core", "seq?");
	}

	public PlayerVoiceFunction()
	{
	}

	public override bool HasArity(int n)
	{
		if (n != 4) 
		{
			return false;
		}
		return true;
	}

}
