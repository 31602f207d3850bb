public partial class AudioHyperlinkFunction
{

	/// <summary>
	/// An audio hyperlink looked up by its tags, the region and the description, as
	/// AudioHyperlinkOpener picks a random id among the clips carrying all of them.
	/// </summary>
	public object invokeTyped(object region, object description)
	{
		return clojure.lang.RT.mapUniqueKeys(HyperlinkTypeKey, HyperlinkTypeAudioKey, TagsKey, clojure.lang.RT.vector(region, description));
	}

}
