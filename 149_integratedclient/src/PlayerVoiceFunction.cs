/// <summary>
/// Finds the voice clip for a seat. It reads five lookup functions out of a context, uses them to
/// find the seated user and that user's region and gender tag, and hands these with the description
/// to the player-voice var.
/// </summary>
public class PlayerVoiceFunction : clojure.lang.AFunction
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
		// The :gd test in invoke compares by reference, which works only because interned keywords
		// are unique instances.
		GdKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "gd")));
		FUserGenderKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "f-user-gender")));
		FUserRegionIdKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "f-user-region-id")));
		ShowingGameUserPosKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "showing-game-user-pos")));
		UserKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "user")));
		FGenderAudioTagKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("design", "f-gender->audio-tag")));
		PlayerVoiceVar = clojure.lang.RT.var("nornerio.integrated-client.design.game.game-audio", "player-voice");
		SeqVar = clojure.lang.RT.var("clojure.core", "seq");
		SeqPredVar = clojure.lang.RT.var("clojure.core", "seq?");
	}

	public PlayerVoiceFunction()
	{
	}

	/// <summary>
	/// The voice of the user sitting at pos: gender from f-user-gender through f-gender-&gt;audio-tag,
	/// region from f-user-region-id, except in :gd, whose voices are only those of its default
	/// region (the region is left nil and the clip lookup falls back to it).
	/// </summary>
	public override object invoke(object ctx, object state, object pos, object description)
	{
		// ctx may come as a seq of alternating keys and values, such as keyword arguments, and is
		// then turned into a hash map. Any other value is used as a map directly.
		object ctxIsSeq = ((clojure.lang.IFn)(SeqPredVar.getRawRoot())).invoke(ctx);
		object ctxMap = (ctxIsSeq is bool ? (bool)ctxIsSeq : ctxIsSeq != null) ?
 clojure.lang.PersistentHashMap.create((clojure.lang.ISeq)((clojure.lang.IFn)(SeqVar.getRawRoot())).invoke(ctx)) :
 ctx;
		// Each of these five entries must be a function. A missing key gives null, and the cast
		// call that uses it then throws a NullReferenceException.
		object subGameType = clojure.lang.RT.get(ctxMap, FSubGameTypeKey);
		object userGender = clojure.lang.RT.get(ctxMap, FUserGenderKey);
		object userRegionId = clojure.lang.RT.get(ctxMap, FUserRegionIdKey);
		object showingGameUserPos = clojure.lang.RT.get(ctxMap, ShowingGameUserPosKey);
		object genderAudioTag = clojure.lang.RT.get(ctxMap, FGenderAudioTagKey);
		// The position lookup is called in keyword-argument style: :pos and the seat, then :user
		// as the third argument.
		object user = ((clojure.lang.IFn)showingGameUserPos).invoke(PosKey, pos, UserKey);
		object region = GdKey == ((clojure.lang.IFn)subGameType).invoke(state) ? null : ((clojure.lang.IFn)userRegionId).invoke(user);
		object gender = ((clojure.lang.IFn)genderAudioTag).invoke(((clojure.lang.IFn)userGender).invoke(user));
		return ((clojure.lang.IFn)(PlayerVoiceVar.getRawRoot())).invoke(description, region, gender);
	}

	/// <summary>
	/// Only four arguments are accepted, matching the single invoke overload.
	/// </summary>
	public override bool HasArity(int n)
	{
		if (n != 4) 
		{
			return false;
		}
		return true;
	}

}
