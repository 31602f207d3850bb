/*
 * Serializable region record of id and name; its region/id key matches the one
 * UserAudioRightItemSeed uses.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.User {
	[Serializable]
	public sealed class UserRegion {
		[CommField("region/id", null, PullGroup.Basic)] public string Id;
		[CommField("region/name", null, PullGroup.Basic)] public string Name;
	}
}
