/*
 * Serializable simple item seed adding a description and a long priority, both Public; the
 * description key matches the halo seed's Desc.
 */
using System;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.StoredItem.Extends {
	[Serializable]
	public class UserHonorItemSeed : UserSimpleItemSeed {
		[CommField("store/description", null, PullGroup.Public)] public string Desc;
		[CommField("store/priority", null, PullGroup.Public)] public long Priority;
	}
}
