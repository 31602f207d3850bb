/*
 * Holds the data and callbacks for a prop or reward list view. The `datas` setter sorts incoming
 * items into one of two private stores depending on `isSelectable`, so `isSelectable` must be set
 * before `datas` is assigned. The getter returns whichever store matches the current flag, and a
 * caller reads `selectedOption` and the `Action` fields to react to clicks, use and expiry.
 */
using System;
using System.Linq;
using Components.Prop;
using Nornerio.CoreData.Prop;

namespace Components.Prop.View
{
    public class PropRewardListModel
    {
        public PropEffectMode EffectMode;
        public bool isShow;
        public bool usePreIdx;

        public bool isSelectable;

        public Components.Prop.IPropViewItem[] datas
        {
            get => isSelectable ? selectableDatas : fixedDatas;
            set
            {
                // Only the first element is checked. Data that is not reward data is kept only in
                // non-selectable mode; in selectable mode it is dropped and `selectableDatas`
                // keeps its old value.
                if (value.SafeLength() == 0 || !(value[0] is RewardItem))
                {// 对于道具数据设置等不涉及到可选奖励的情况，则直接设置。
                    if (!isSelectable)
                    {
                        fixedDatas = value;
                    }
                    return;
                }

                var rewardItems = value.Cast<RewardItem>();
                if (isSelectable)
                {// 可选奖励模式，筛选出其中所有的，可选奖励。
                    // Each select-type reward expands into one entry per option. For example, two
                    // select rewards with 3 and 2 options give 5 `SelectableRewardItem`s.
                    selectableDatas = rewardItems
                        .Where(v => v.reward.type == PropertyRewardType.select)
                        .SelectMany(v => v.reward.rewardSelectOptions)
                        .Select(v => new SelectableRewardItem() { option = v })
                        .ToArray();
                }
                else
                {
                    // Non-selectable mode keeps every reward except the select-type ones.
                    fixedDatas = rewardItems.Where(v => v.reward.type != PropertyRewardType.select).ToArray();
                }
            }
        }

        public Action<IPropViewItem> clickItemCall;
        public Action<IPropViewItem> onDoubleClickItem;
        public Action onPressDragProp;
        public Action<Nornerio.CoreData.Prop.Property, string> onDragPropToUser;
        public Action ClickPropStore;

        // 非可选奖励的情况，则直接使用此处的原始数据。
        private IPropViewItem[] fixedDatas;

        // 可选奖励的情况，则根据rewardItems中指明的，可选的奖励进行筛选得到。
        private IPropViewItem[] selectableDatas;
        public RewardSelectOption selectedOption;
        public Action<Nornerio.CoreData.Prop.Property, RewardSelectOption> onUse;
        public Action onPropExpired;
    }
}
