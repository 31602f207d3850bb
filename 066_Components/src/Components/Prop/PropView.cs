/*
 * Defines the entries a prop view can show, all as IPropViewItem: grouped props with a count, UI
 * entries with a type, rewards with a weight, and selectable reward options. A LINQ extension
 * groups raw Property records into PropItems, using PropItemGroupKey or another selector.
 */
using System.Linq;
using Nornerio.CoreData.Prop;

namespace Components.Prop
{
    public class PropItem : IPropViewItem
    {
        public Property prop;
        public int count;
        public bool isBrandNewProp;
        public bool isUseFailedProp;

        public PropItem(Property prop, int count = 1)
        {
            this.prop = prop;
            this.count = count;
        }
    }

    public class UIItem : IPropViewItem
    {
        public UIItemType ItemType;

        public UIItem(UIItemType itemType) {
            ItemType = itemType;
        }
    }

    public class RewardItem : IPropViewItem
    {
        public PropertyReward reward;
        public double weight;
    }

    public class SelectableRewardItem : IPropViewItem
    {
        public RewardSelectOption option;
    }

    public static class ExtPropViewItem
    {
        /// <summary>
        /// Each group is folded into one PropItem that starts with a null prop and count 0. It
        /// keeps the member with the earliest validTo and counts every member, and it sets the new
        /// or failed flag if any member's propId appears in those lists. For example, validTo
        /// values 5, 3 and 9 give count 3 and the prop with 3. The result is deferred by GroupBy.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<PropItem> GroupToPropItems(this System.Collections.Generic.IEnumerable<Property> props, System.Func<Property, string> groupKeySelector, System.Collections.Generic.IEnumerable<string> newPropIds = null, System.Collections.Generic.IEnumerable<string> failPropIds = null) {
            return props.GroupBy(groupKeySelector, (key, groupedProps) => {
                return groupedProps
                    .Aggregate(new PropItem(null, 0), (item, prop) => {
                        if (item.prop == null || prop.validTo < item.prop.validTo) {
                            item.prop = prop;
                        }

                        item.count++;

                        if (newPropIds != null) {
                            item.isBrandNewProp |= newPropIds.Any(p => p.Equals(prop.propId));
                        }

                        if (failPropIds != null) {
                            item.isUseFailedProp |= failPropIds.Any(p => p.Equals(prop.propId));
                        }

                        return item;
                    });
            });
        }

        public static string PropItemGroupKey(Property p) {
            // Transferring props are keyed by their own propId, so each stays its own entry.
            // Others group by seed id, and the key is null when propSeed is null.
            if (p.transferring) return p.propId;
            return p.propSeed?.seedId;
        }

    }
}
