/*
 * Swaps the layout of one card area on request. UpdateModel looks up the area by type and index
 * and the layout by type in configs, assigns the layout and re-sorts, returning the re-sort's
 * duration as the time taken. Nothing happens when either lookup fails.
 */
using UnityEngine;

namespace Components.Card.Updater
{
    public class LayoutChanger : ModelingViewInTime<LayoutChangerModel>
    {
        /// <summary>
        /// Inspector entry pairing a layout type with a layout; the first entry of a given type
        /// wins.
        /// </summary>
        [System.Serializable]
        private class LayoutConfig
        {
            [SerializeField]
            internal LayoutType type;
            [SerializeField]
            internal CardsLayout layout;
        }

        [SerializeField]
        private CardArea[] areas = null;

        [SerializeField]
        LayoutConfig[] configs;

        [TestModel("")]
        public LayoutChangerModel testModel;

        protected override void UpdateModel(LayoutChangerModel model, ref float timeTaken)
        {
            var area = getAreaByTypeId(model.areaType, model.areaIndex);
            if(area != null)
            {
                var layout = getLayoutByType(model.layout);
                if(layout != null)
                {
                    area.safeLayout = layout;
                    // The flag passed is true when no animation is wanted.
                    timeTaken = area.ReSort(!model.showAnim);
                }
            }
        }

        private CardsLayout getLayoutByType(LayoutType type)
        {
            foreach(var item in configs)
            {
                if(item.type == type)
                {
                    return item.layout;
                }
            }
            return null;
        }

        private CardArea getAreaByTypeId(CardAreaType type, int index)
        {
            foreach(var item in areas)
            {
                // Empty inspector slots are skipped.
                if(item == null)
                {
                    continue;
                }
                if(item.areaIndex == index && item.areaType == type)
                {
                    return item;
                }
            }
            return null;
        }

    }

}
