/*
 * Abstract base that every item seed shown here derives from, directly or through
 * UserSimpleItemSeed, holding the store fields they share. It implements IUserItemSeed and
 * IUserItemLimitation explicitly, and each interface member simply forwards to a public field.
 * Code that sees only the interfaces reads names such as Type or DurationMs, while the keyed
 * fields keep their Raw and Limit names. Every field is in the Basic pull group.
 */
using System;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.Prop;

namespace Nornerio.CoreData.StoredItem.UserItemSeed {
	public abstract class AUserItemSeed : IUserItemSeed, IUserItemLimitation {
		/// <summary>
		/// Identity is a property, not a field, and its store/identity key is shared with
		/// StoreBinding.Identity.
		/// </summary>
		[CommField("store/identity", null, PullGroup.Basic)] public string Identity { get; set; }

		/// <summary>
		/// Because the implementation is explicit, Type is hidden from callers that hold the
		/// concrete class; they use RawType instead.
		/// </summary>
		StoredItemType IUserItemSeed.Type => this.RawType;
		[CommField("store/type", null, PullGroup.Basic)] public StoredItemType RawType;

		string IUserItemSeed.Name => this.RawName;
		[CommField("store/name", null, PullGroup.Basic)] public string RawName;

		string[] IUserItemLimitation.BetRange => this.LimitBetRange;
		[CommField("store/bet-range", null, PullGroup.Basic)] public string[] LimitBetRange;

		ServerGameType[] IUserItemLimitation.Games => this.LimitGames;
		[CommField("store/games", null, PullGroup.Basic)] public ServerGameType[] LimitGames;

		string[] IUserItemLimitation.Platforms => this.LimitPlatforms;
		[CommField("store/platforms", null, PullGroup.Basic)] public string[] LimitPlatforms;

		string IUserItemLimitation.ExpireDescription => this.ExpireDescription;
		[CommField("store/expire-description", null, PullGroup.Basic)] public string ExpireDescription;

		TimeType IUserItemLimitation.StopType => this.StopType;
		/// <summary>
		/// The CommField default given here is TimeType.Duration rather than null.
		/// </summary>
		[CommField("store/stop-type", TimeType.Duration, PullGroup.Basic)] public TimeType StopType;

		long IUserItemLimitation.DurationMs => this.LimitDurationMs;
		/// <summary>
		/// The CommField default for the duration is -1, not null.
		/// </summary>
		[CommField("entity/duration", -1, PullGroup.Basic)] public long LimitDurationMs;

		long IUserItemLimitation.HighlightDurationMs => this.HighlightDurationMs;
		[CommField("store/highlight-duration", null, PullGroup.Basic)] public long HighlightDurationMs;

		#region 内容
		[Obsolete("use Appearance instead.")]
		[CommField("appearance/level", null, PullGroup.Basic)] public long AppearanceLevel;         //外观等级

		[CommField("store/appearance", null, PullGroup.Basic)] public PropertyAppearance Appearance;
		/// <summary>
		/// Free-form string; nothing in this class parses or checks it.
		/// </summary>
		[CommField("store/custom-content", null, PullGroup.Basic)] public string CustomContent;
		#endregion
	}
}
