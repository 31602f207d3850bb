/*
 * Displays one user honor item. It shows its own GameObject only when an item is given, rebuilds
 * the honor visual under honorRoot through HonorPrefabLevelConfig, and fills in the name text,
 * custom content and click callback. Each optional part is skipped when its reference is unset.
 */
using Components.UI;
using Nornerio.ClojureTool;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using UnityEngine.Events;
using Nornerio.CoreData.StoredItem;

namespace Components.Honor.Script
{
    public class HonorSingleView : MonoBehaviour
    {
        [SerializeField, Components.Attributes.AllowNone]
        private Transform honorRoot;
        
        [SerializeField, Components.Attributes.AllowNone]
        private FlagView customContent;
        
        [SerializeField]
        private HonorPrefabLevelConfig _honorPrefabLevelConfig;
        [SerializeField, Components.Attributes.AllowNone]
        private FlagView _honorTextView;
        [SerializeField, Components.Attributes.AllowNone]
        private FlagView clickArea;
        
        /// <summary>
        /// Old children of honorRoot are destroyed before the new visual is instantiated, so
        /// repeated Show calls do not stack visuals. A null callback skips SetSingleListener, so
        /// any earlier listener on clickArea stays in place.
        /// </summary>
        public void Show(UserHonorItemSeed userHonorItemSeed, bool playSound = false, UnityAction callback = null)
        {
            gameObject.SetActive(userHonorItemSeed != null);
            if (userHonorItemSeed == null)
            {
                return;
            }

            if (honorRoot != null)
            {
                honorRoot.DestroyChildren();
                _honorPrefabLevelConfig.Instantiate(userHonorItemSeed, honorRoot);
            }

            if (_honorTextView != null)
            {
                _honorTextView.Show(userHonorItemSeed.RawName);
            }

            if (customContent != null)
            {
                customContent.Show(userHonorItemSeed.CustomContent);
            }

            if (clickArea != null && callback != null)
            {
                clickArea.SetSingleListener(callback);
            }
        }

        /// <summary>
        /// Deactivates the view through Show's null path without touching the child content.
        /// </summary>
        public void Hide()
        {
            Show(null);
        }
    }
}
