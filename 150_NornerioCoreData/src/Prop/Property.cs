/*
 * Models a user's prop: the CommField-tagged members carry its data, and the methods answer time-
 * and status-based questions about it. Validity is a millisecond window from validFrom to validTo,
 * where long.MinValue and long.MaxValue mean no lower or upper bound. The expiry, waiting,
 * usability and transfer checks read that window together with status and transferring. Reward
 * lookups go through PropertyReward.FilterRewards, which can descend into lottery prizes and
 * select options, and Compare and CompareTypes give orderings for sorting props.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Nornerio.CoreData.Games;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;
using Nornerio.CoreData.StoredItem.Hub;
using Nornerio.CoreData.User;

namespace Nornerio.CoreData.Prop
{
	[Serializable]
    public class Property
    {
		/// <summary>
		/// Start of the validity window in ms; long.MinValue means no start, which makes
		/// IsPropWaiting false and keeps a waiting status unusable in CanUsed.
		/// </summary>
		[CommField("prop/valid-from", long.MinValue)] public long validFrom = long.MinValue;
		/// <summary>
		/// End of the validity window in ms; long.MaxValue is the never-expires marker tested by
		/// IsNeverExpired, IsPropExpired and WillBeExpiredQuickly.
		/// </summary>
		[CommField("prop/valid-to", long.MaxValue)] public long validTo = long.MaxValue;
        [CommField("prop/can-transfer?")] public bool canTransfer = true;
        [CommField("prop/can-accept-transfer?")] public bool canAcceptTransfer = true;
        /// <summary>
        /// 是否有效。
        /// </summary>
        public bool isCanUse => status == PropertyStatus.ok;

		/// <summary>
		/// 道具是否永久有效。
		/// </summary>
		public bool IsNeverExpired()
		{
	        return validTo == long.MaxValue;
		}

		/// <summary>
		/// 道具是否已经过了效期。
		/// </summary>
		/// <param name="nowMsInPropSvr">道具服务器上现在的系统时间，以 ms 为单位。</param>
		public bool IsPropExpired(long nowMsInPropSvr)
        {
            if (validTo == long.MaxValue)
            {
                return false;
            }
            else
            {
                // Strictly greater, so at exactly validTo the prop still counts as unexpired.
                return nowMsInPropSvr > validTo;
            }
        }

		/// <summary>
		/// 道具是否已有效果，但还没像真正到有效期。用于背包中的特殊显示。
		/// </summary>
		public bool IsPropWaiting(long deltaMs, long now)
		{
			// With no start bound there is nothing to wait for. Otherwise the result is true up to
			// deltaMs past the start, e.g. validFrom 1000 and deltaMs 200 give true for any now up
			// to 1200, including times before 1000.
			if (validFrom == long.MinValue)
			{
				return false;
			}
			else
			{
				return now <= validFrom + deltaMs;
			}
		}

        /// <summary>
        /// 道具是否将过期。用于背包中的特殊显示。
        /// </summary>
        public bool WillBeExpiredQuickly(long deltaMs, long now)
        {
            if (validTo == long.MaxValue)
            {
                return false;
            }

            // The warning starts in the last tenth of the window, pushed back by deltaMs:
            // validFrom 0 and validTo 1000 give expiredTime 900, so with deltaMs 50 the result is
            // true once now exceeds 950.
            var nonExpiredTimeLength = validTo - validFrom;
            var expiredTime = validTo - nonExpiredTimeLength * 0.1;
            return now > (long)expiredTime + deltaMs;
        }

        /// <summary>
        /// 道具是否可以立刻被使用。比如福袋，如果超级大奖需要填写特定信息。那么填写信息之前，就不是立刻可以被使用。
        /// </summary>
        public bool CanBeUsedDirectly(long nowMsInPropSvr)
        {
	        // A reward at any level (direct, inside a lottery, or inside a select option) that
	        // needs user action blocks direct use, even when CanUsed would allow it.
	        return !AnyReward(x => PropertyReward.NeedUserAction(x)) && CanUsed(nowMsInPropSvr);
        }

        public bool CanBeAutoUse(long nowMsInPropSvr)
        {
            return autoUse && CanBeUsedDirectly(nowMsInPropSvr);
        }

        /// <summary>
        /// 道具是否可以转赠。
        /// </summary>
        public bool IsTransferable(long nowMsInPropSvr)
        {
            // Expiry is judged only against validTo; status is not consulted here.
            return !IsPropExpired(nowMsInPropSvr) && canTransfer && !transferring;
        }

        /// <summary>
        /// 道具是否可以使用。
        /// </summary>
        /// <param name="nowMsInPropSvr">道具服务器上现在的系统时间，以 ms 为单位。</param>
        public bool CanUsed(long nowMsInPropSvr)
        {
            // A prop in the middle of a transfer is unusable whatever its status.
            if (transferring)
            {
                return false;
            }
            switch (status)
            {
                // A waiting prop is usable only inside [validFrom, validTo), start inclusive and
                // end exclusive, and an unset start keeps it unusable.
                case PropertyStatus.waiting:
                    if (validFrom == long.MinValue)
                    {
                        return false;
                    }
                    return validFrom <= nowMsInPropSvr && nowMsInPropSvr < validTo;
                case PropertyStatus.ok:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 在道具的奖品里查找是否有符合条件的奖品。
        /// </summary>
        public bool AnyReward(Func<PropertyReward, bool> finder)
        {
            // All three levels are requested, so the finder sees direct rewards plus every reward
            // nested in lottery prizes and select options.
            return GetRewards(true, true, true).Any(finder);
        }

        /// <summary>
        /// 获取道具的奖品列表。
        /// </summary>
        /// <param name="directRewards">道具奖品里第 1 级奖品。福袋就是神秘奖、超级大奖、特别幸运奖等。</param>
        /// <param name="nestedRewardsInLottery">福袋里的奖品列表，福袋里的超级大奖的奖品列表。</param>
        public IEnumerable<PropertyReward> GetRewards(
            bool directRewards = true,
            bool nestedRewardsInLottery = false, bool nestedRewardsInSelect = false)
        {
            // Passes the raw _rewards field; FilterRewards yields nothing when it is null. The
            // defaults here include only direct rewards, unlike FilterRewards' own defaults.
            return PropertyReward.FilterRewards(_rewards, directRewards, nestedRewardsInLottery, nestedRewardsInSelect);
        }

        /// <summary>
        /// 造获取道具真正的奖品列表, 针对福袋类型的道具，需要单独拿出来处理，因为福袋类型的道具拿到奖品后是直接丢弃了，只有开福袋之后可以得到相应奖品，平常的奖品列表是没有的
        /// </summary>
        public List<PropertyReward> GetPropRealRewards(string selectedOptionName = null)
        {
            // The result is direct rewards with lottery and select containers dropped, then the
            // already-drawn lotteryRewards, then the chosen select option's rewards, in that
            // order.
            var res = new List<PropertyReward>();
            if (rewards != null)
            {
                res.AddRange(rewards
                    .Where(x => x.type != PropertyRewardType.lottery && x.type != PropertyRewardType.select));
            }

            if (lotteryRewards != null)
            {
                res.AddRange(lotteryRewards);
            }

            // With a name given, First needs a select reward and an option with exactly that name;
            // if either is missing, First throws InvalidOperationException.
            if (selectedOptionName != null)
            {
                // 选择宝箱类，需获取当前玩家选择的奖品
                var selectedReward = rewards
                        .First(x => x.type == PropertyRewardType.select)
                        .rewardSelectOptions
                        .First(x => x.name == selectedOptionName)
                        .rewards;
                res.AddRange(selectedReward);
            }
            return res;
        }

        /// <summary>
        /// 道具回收时用这个方法获取回收的奖品
        /// </summary>
        public List<PropertyReward> GetPropRecycleRealRewards()
        {
            // Works like GetPropRealRewards but takes direct rewards from propRecycle, still
            // skipping lottery and select containers, then appends lotteryRewards.
            var res = new List<PropertyReward>();
            if (rewards != null)
            {
                res.AddRange(propRecycle.rewards
                    .Where(x => x.type != PropertyRewardType.lottery && x.type != PropertyRewardType.select));
            }
            if (lotteryRewards != null)
            {
                res.AddRange(lotteryRewards);
            }

            return res;
        }

        /// <summary>
        /// Copies only the fields that change on use (status, drawn lottery rewards, children,
        /// red-packet receiver, owner) from the new data onto this instance and returns this; a
        /// null newData leaves the prop unchanged.
        /// </summary>
        public Property UpdateNewInfoWhenUse(Property newData)
        {
	        if (newData != null)
	        {
		        this.status = newData.status;
		        this.lotteryRewards = newData.lotteryRewards;
		        this.propChildren = newData.propChildren;
		        this.redPacketReceiver = newData.redPacketReceiver;
		        this.owner = newData.owner;
	        }
	        return this;
        }

        /// <summary>
        /// Same as UpdateNewInfoWhenUse, except that the red-packet receiver is kept.
        /// </summary>
        public Property UpdateNewInfoWhenRecycle(Property newData)
        {
            if (newData != null)
            {
                this.status = newData.status;
                this.lotteryRewards = newData.lotteryRewards;
                this.propChildren = newData.propChildren;
                this.owner = newData.owner;
            }
            return this;
        }

        /// <summary>
        /// PropertySeed overrides this to return seedId, so callers get one id for either kind.
        /// </summary>
        public virtual string PropOrSeedId()
        {
            return this.propId;
        }

        [CommField("prop/id")] public string propId;
        [CommField("prop/name")] public string name;
        [CommField("prop/description")] public string description;
        [CommField("prop/types")] public PropType[] types;

        [CommField("prop/appearance")] public PropertyAppearance _appearance;
        [CommField("prop/limit")] public PropertyLimit limit;
        [CommField("prop/interactions")] public PropertyInteraction[] interactions;
        [CommField("prop/effect-level", 5)] public long effectLevel;
        [CommField("prop/auto-use")] public bool autoUse;
        [CommField("prop/children")] [field: NonSerialized] public Property[] propChildren { get; set; }
        [CommField("prop/owner")] [NonSerialized] public UserPropInfo owner;
        [CommField("prop/seed")] [field: NonSerialized] public PropertySeed propSeed { get; set; }
        [CommField("prop/status")] public PropertyStatus status;
        [CommField("prop/rewards")] public PropertyReward[] _rewards;
        [CommField("prop/transferring")] public bool transferring;
        [CommField("prop/sort-index")] public long sortIdx;
        [CommField("prop/use-description")] public string useDescription;
        [CommField("prop/trans-description")] public string transDescription;
        [CommField("prop/recycle")] [field: NonSerialized] public PropertyRecycle propRecycle { get; set; }
        [CommField("prop/former-owners")] public string[] formerOwners { get; set; }
        [CommField("lottery/rewards")] public PropertyReward[] lotteryRewards;
        [CommField("prop/share-style")] public PropertyShareStyle ShareStyle { get; set; }

        [CommField("prop/red-pack-receiver")] public RedPacketReceiver redPacketReceiver;
        [CommField("prop/after-use")] public IHyperlink afterUse;
        [CommField("prop/min-app-version")]
        public string minAppVersion;

        //任务道具配置信息
        [CommField("prop/task")] public PropertyTask PropertyTask;

        public PropertyAppearance Appearance
        {
            get
            {
                if (_appearance != null)
                {
                    return _appearance;
                }

                // Creates and stores an empty appearance on first access, so callers never get
                // null.
                return _appearance = new PropertyAppearance();
            }
        }

        public PropertyReward[] rewards
        {
            get
            {
                // Null is replaced by the shared empty array and stored, so GetPropRealRewards and
                // other readers see a non-null array.
                if (_rewards == null)
                {
                    _rewards = Array.Empty<PropertyReward>();
                }

                return _rewards;
            }

            set => _rewards = value;
        }

		[ExcludeFromCodeCoverage]
		public static void FormatTypes(Property prop)
		{
			prop.types = PropType.FormatTypes(prop.types);
		}

		public static int CompareTypes(Property a, Property b)
		{
			// Compares type names position by position over the longer list. A missing entry or a
			// null array counts as PropType.Empty, so for [X] against [X, Y], Y is compared with
			// Empty's name at index 1.
			var count = Math.Max(a.types?.Length ?? 0, b.types?.Length ?? 0);
			for (var i = 0; i < count; i++)
			{
				var ta = i < a.types?.Length ? a.types[i] : PropType.Empty;
				var tb = i < b.types?.Length ? b.types[i] : PropType.Empty;
				var cmp = string.CompareOrdinal(ta.typeName, tb.typeName);
				if (cmp != 0)
				{
					return cmp;
				}
			}

			return 0;
		}

		/// <returns> a.CompareTo(b) 返回正数表示 a 比 b 大。</returns>
		public static int Compare(Property a, Property b)
		{
            // A higher sortIdx sorts first: sortIdx 3 for a and 5 for b give res = 2, so b comes
            // before a.
            var res = b.sortIdx - a.sortIdx;
            if (res == 0)
            {
                // 如果一个道具有效一个无效，那么有效的排前面
                if (a.isCanUse ^ b.isCanUse)
                {
                    return b.isCanUse ? 1 : -1;
                }
                
                // With equal sort indices and equal usability, the earlier validTo sorts first,
                // and propId breaks any tie that remains.
                res = a.validTo - b.validTo;
            }
			if (res == 0)
			{
                res = string.CompareOrdinal(a.propId, b.propId);
            }

            // Only the sign of the long difference is returned, which keeps the int result in
            // -1..1.
            return Math.Sign(res);
        }

        public override string ToString()
        {
	        return $"[prop id:{this.propId}, name:{this.name}, status:{status}]";
        }
    }
}
