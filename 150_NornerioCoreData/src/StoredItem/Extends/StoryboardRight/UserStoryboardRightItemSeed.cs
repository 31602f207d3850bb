/*
 * Item seed recording a single StoryboardRightType in the Public pull group, alongside the shared
 * store fields from AUserItemSeed.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.UserItemSeed;

namespace Nornerio.CoreData.StoredItem.Extends.StoryboardRight {
	public class UserStoryboardRightItemSeed : AUserItemSeed {
		[CommField("storyboard-right/type", null, PullGroup.Public)] public StoryboardRightType StoryboardRightType;
	}
}
