public partial class AudioHyperlinkFunction : clojure.lang.AFunction
{

	/// <summary>
	/// These keywords are interned once, on first use of the class, so every call shares the same
	/// instances.
	/// </summary>
	internal static clojure.lang.Keyword TagsKey;
	internal static clojure.lang.Keyword HyperlinkTypeKey;
	internal static clojure.lang.Keyword HyperlinkTypeAudioKey;

	static AudioHyperlinkFunction()
	{
		TagsKey = clojure.lang.Keyword.intern(null, "tags");
		HyperlinkTypeKey = clojure.lang.Keyword.intern("hyperlink", "type");
		HyperlinkTypeAudioKey = clojure.lang.Keyword.intern("hyperlink.type", "audio");
	}

	public AudioHyperlinkFunction()
	{
	}

	public override object invoke(object region, object description)
	{
		// Both arguments are passed unchanged to invokeTyped.
		return invokeTyped(region, description);
	}

	public override bool HasArity(int n)
	{
		if (n != 2) 
		{
			return false;
		}
		return true;
	}

}
namespace nornerio.integrated_client.design.game
{
	public static class game_audio_expr_6
	{
			
		/// <summary>
		/// The body is empty, so calling it from the bootstrap has no effect.
		/// </summary>
		public static void Define()
		{
		}

	}

}
