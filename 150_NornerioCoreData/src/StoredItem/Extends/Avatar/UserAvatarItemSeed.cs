/*
 * Simple item seed extended with the avatar genders it applies to, exposed for IGendered as a
 * Public-group array property.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.Basic;

namespace Nornerio.CoreData.StoredItem.Extends.Avatar {
	public class UserAvatarItemSeed : UserSimpleItemSeed, IGendered {
		[CommField("avatar/applicable-gender", null, PullGroup.Public)]
		public StoredAvatarGenderType[] ApplicableGender { get; set; }
	}
}
