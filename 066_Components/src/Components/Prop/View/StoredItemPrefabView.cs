/*
 * Instantiates the prefab mapped to the item's id under this transform, falling back to the config
 * default for a missing id or a null model. The previous instance is destroyed first. If a
 * customContent view is set, the item's custom text is shown split into lines, or hidden when the
 * text is empty.
 */
using Components.Attributes;
using Components.UI;
using Nornerio.CoreData.StoredItem;
using Components.GamePropsStore.Scripts.View;
using Components.Prop.Fonts._3DText;
using Nornerio.CoreData.StoredItem.Extends;
using UnityEngine;
using UnityEngine.UI;

namespace Components.Prop.View
{
    public class StoredItemPrefabView : StoredItemView
    {
        [SerializeField] private StoredItemPrefabConfig config;
        [SerializeField] private bool destroyAllChildrenOnUpdate = false;
        /// <summary>
        /// The instance made by the last update; GetCurrentInstance returns it.
        /// </summary>
        private GameObject goCurrent;
        [SerializeField] [AllowNone] private FlagView customContent;

        public GameObject GetCurrentInstance()
        {
            return goCurrent;
        }

        public override void UpdateModel(UserSimpleItemSeed model)
        {
            if (config == null)
            {
                return;
            }

            GameObject prefab;
            if (model != null)
            {
                config.TryGetValue(model.Id, out prefab);
                if (prefab == null)
                {
                    prefab = config.Default;
                }
            }
            else
            {
                prefab = config.Default;
            }

            // The previous instance is destroyed even when the new prefab is null, so a missing
            // default leaves nothing shown.
            if (goCurrent != null)
            {
                Destroy(goCurrent);
            }
            if (prefab != null)
            {
                if (destroyAllChildrenOnUpdate)
                {
                    // Removes every existing child, placeholders included. Unity defers Destroy to
                    // the end of the frame, so enumerating the transform while destroying is
                    // unaffected.
                    foreach(Transform child in transform)
                    {
                        Destroy(child.gameObject);
                    }
                }
                goCurrent = Instantiate(prefab, transform, false);
            }

            if (customContent != null)
            {
                // Content counts only for a non-null model with a non-empty CustomContent.
                // Otherwise the view is hidden.
                bool hasContent = model != null && !string.IsNullOrEmpty(model.CustomContent);
                customContent.Show(hasContent, -1f);//-1 seconds mean keep show
                
                string text = string.Empty;
                if (hasContent)
                {
                    // Passes 10 as the per-line character count, with "\n" as the line break.
                    const int charPerLine = 10;
                    text = TextMeshLinesWrapper.AutoNewLine(model.CustomContent, charPerLine, "\n");
                }
                
                // An empty string is pushed when there is no content, so text from the previous
                // item is cleared.
                customContent.Show(text);
            }
        }
    }
}
