/*
 * Sealed user profile built on StoredItemHub, so it carries the owned items and inherited hub
 * fields. It adds name, nickname, gems, two long currency balances, region, per-game levels and
 * honor progress. Addresses and the Friends property are Private; every other field here is Basic.
 */
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.Hub;
using System.Diagnostics.CodeAnalysis;

namespace Nornerio.CoreData.User {
	[ExcludeFromCodeCoverage]
	public sealed class UserPropInfo : StoredItemHub {
		[CommField("user/name", null, PullGroup.Basic)] public string userName;

		[CommField("user/gem", null, PullGroup.Basic)] public long userGem;

		/// <summary>
		/// The field and key names cross: coin reads user/bank-balance, while wuxing reads
		/// user/balance.
		/// </summary>
		[CommField("user/bank-balance", null, PullGroup.Basic)] public long coin; //银行账户
		[CommField("user/balance", null, PullGroup.Basic)] public long wuxing;    //账户余额

		[CommField("user/region", null, PullGroup.Basic)] public UserRegion region;
		[CommField("user/levels", null, PullGroup.Basic)] public UserLevels levels;

		[CommField("user/addresses", null, PullGroup.Private)] public Address[] addresses;

		[CommField("user/friends", null, PullGroup.Private)] public string[] Friends { get; set; }
		[CommField("user/nick-name", null, PullGroup.Basic)] public string nickName;

		/// <summary>
		/// These sit beside the honorExperience inherited from AStoredItemHub, which, unlike them,
		/// is NonSerialized.
		/// </summary>
		[CommField("user/honor-level", null, PullGroup.Basic)] public long honorLevel;
		[CommField("user/honor-exp-to-upgrade", null, PullGroup.Basic)] public long honorExpToUpgrade;
	}
}
