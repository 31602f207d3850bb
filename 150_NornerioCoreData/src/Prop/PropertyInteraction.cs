using System;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Pattern;

namespace Nornerio.CoreData.Prop
{
    [Serializable]
    public class PropertyInteraction
    {
        /// <summary>
        /// 出现的时机。
        /// </summary>
        [CommField("interaction/scene")]
        public InteractionScene scene;
        /// <summary>
        /// 标题。
        /// </summary>
        [CommField("interaction/title")]
        public string title;
        /// <summary>
        /// 可见条件。
        /// </summary>
        [CommField("interaction/visible-condition", InteractionVisibleCondition.Default)]
        public InteractionVisibleCondition visibleCondition;
        /// <summary>
        /// 点击之后的行为。
        /// </summary>
        [CommField("interaction/on-click")]
        public IHyperlink onClick;
        /// <summary>
        /// 详细说明。
        /// </summary>
        [CommField("interaction/description")]
        public string description;
        /// <summary>
        /// 图标的颜色。
        /// </summary>
        [CommField("interaction/color")]
        public string color;
        /// <summary>
        /// 图标高亮的颜色。高亮一般指鼠标移入。
        /// </summary>
        [CommField("interaction/highlighted-color")]
        public string highlightedColor;
        /// <summary>
        /// 图标点击时的颜色。
        /// </summary>
        [CommField("interaction/pressed-color")]
        public string pressedColor;

        /// <summary>
        /// These colours are for the selected and disabled icon states, alongside the normal,
        /// highlighted and pressed colours above.
        /// </summary>
        [CommField("interaction/selected-color")]
        public string selectedColor;

        [CommField("interaction/disabled-color")]
        public string disabledColor;

        /// <summary>
        /// 标题的颜色，上部
        /// </summary>
        [CommField("interaction/title-color-top")]
        public string titleColorTop;

        /// <summary>
        /// 标题的颜色，下部
        /// </summary>
        [CommField("interaction/title-color-bottom")]
        public string titleColorBottom;

        /// <summary>
        /// 提示图标。
        /// </summary>
        [CommField("interaction/tip-icon")]
        public string tipIcon;

        /// <summary>
        /// 提示内容。
        /// </summary>
        [CommField("interaction/tip-text")]
        public string tipText;

        /// <summary>
        /// 优先级，暂时无用。
        /// </summary>
        [CommField("interaction/priority")]
        public long priority;
        /// <summary>
        /// 动作可以决定出现的时间下界。默认为 long.MinValue。
        /// </summary>
        [CommField("interaction/show-from", long.MinValue)]
        public long showFrom;
        /// <summary>
        /// 动作可以决定出现的时间上界。默认为 long.MaxValue。
        /// </summary>
        [CommField("interaction/show-to", long.MaxValue)]
        public long showTo;
        /// <summary>
        /// 动作可以决定出现的平台。默认为 null 或长度为 0 数组，意味着出现在所有平台上。
        /// </summary>
        [CommField("interaction/platforms")]
        public string[] platforms;

        /// <summary>
        /// 默认排序依据。暂时无用。
        /// </summary>
        [CommField("interaction/sort-index")]
        public int sortIndex;
    }
}
