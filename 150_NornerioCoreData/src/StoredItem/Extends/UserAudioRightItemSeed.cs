/*
 * Serializable simple item seed linking an audio hyperlink, a set of audio tag strings and a
 * region id, all in the Public pull group.
 */
using System;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.Extends.Audio;

namespace Nornerio.CoreData.StoredItem.Extends {
	[Serializable]
	public class UserAudioRightItemSeed : UserSimpleItemSeed {
		[CommField("hyperlink/audio", null, PullGroup.Public)] public HyperlinkAudio AudioId;
		[CommField("audio/tag", null, PullGroup.Public)] public string[] AudioTags;

		/// <summary>
		/// Uses the same region/id key as UserRegion.Id.
		/// </summary>
		[CommField("region/id", null, PullGroup.Public)] public string RegionId;
	}
}
