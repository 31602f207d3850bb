/// <summary>
/// Builds a voice hyperlink. When description is truthy it returns a map with :hyperlink/type
/// :hyperlink.type/audio plus :voice, :region and :gender. When description is null or false it
/// returns null.
/// </summary>
public class VoiceHyperlinkFunction : clojure.lang.AFunction
{

	internal static clojure.lang.Keyword HyperlinkTypeKey;
	internal static clojure.lang.Keyword VoiceKey;
	internal static clojure.lang.Keyword RegionKey;
	internal static clojure.lang.Keyword GenderKey;
	internal static clojure.lang.Keyword HyperlinkTypeAudioKey;

	static VoiceHyperlinkFunction()
	{
		HyperlinkTypeKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("hyperlink", "type")));
		VoiceKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "voice")));
		RegionKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "region")));
		GenderKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern(null, "gender")));
		HyperlinkTypeAudioKey = ((clojure.lang.Keyword)(clojure.lang.Keyword.intern("hyperlink.type", "audio")));
	}

	public VoiceHyperlinkFunction()
	{
	}

	public override object invoke(object description, object region, object gender)
	{
		object test = description;
		// Region and gender are stored even when null. For example, description "d", a null region
		// and gender :g give a map with :voice "d", :region nil and :gender :g.
		return (test is bool ? (bool)test : test != null) ?
 (object)((clojure.lang.APersistentMap)(clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKey, HyperlinkTypeAudioKey, VoiceKey, description, RegionKey, region, GenderKey, gender))) :
 null;
	}

	/// <summary>
	/// Only the three-argument form is accepted.
	/// </summary>
	public override bool HasArity(int n)
	{
		if (n != 3) 
		{
			return false;
		}
		return true;
	}

}
namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_8
	{
			
		/// <summary>
		/// The body is empty, so calling it has no effect.
		/// </summary>
		public static void Define()
		{
		}

	}

}
