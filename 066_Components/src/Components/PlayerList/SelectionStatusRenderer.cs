/*
 * Reflects a list entry's selection state. It toggles the selection effect, recolors the name
 * background, and passes the state to extra renderers. When the entry is selected, it also spawns
 * the configured objects and plays a medium haptic. Show and Destroy skip the extra renderers
 * until Awake has resolved them.
 */
using System.Linq;
using Components.Attributes;
using Components.UI.PlayerList;
using Components.User;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using MoreMountains.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;
using ViewComponents.Runtime.Script.Ext;

namespace Components.PlayerList
{
    public class SelectionStatusRenderer : MonoBehaviour, ISelectionStatusRenderer
    {
        [SerializeField]
        private GameObject selectFxObj;

        [SerializeField]
        [AllowNone]
        private GameObject[] selectCreateObjs;

        [SerializeField]
        [AllowNone]
        private Transform createObjTrf;

        [SerializeField]
        private Image nameBgImg;

        [SerializeField]
        private Color nameBgSelectColor;

        [SerializeField]
        private Color nameBgUnSelectColor;

        /// <summary>
        /// Resolved in Awake to ISelectionStatusRenderer; objects that resolve to null are dropped.
        /// </summary>
        [SerializeField]
        private Object[] extraRenderers;

        // ReSharper disable once InconsistentNaming
        private ISelectionStatusRenderer[] ExtraRenderers;

        private void Awake()
        {
            ExtraRenderers = extraRenderers.Select(obj => obj.ParseComponent<ISelectionStatusRenderer>())
                .Where(obj=>obj!=null)
                .ToArray();
        }

        /// <summary>
        /// The selection effect and the name background are optional and are skipped when
        /// unassigned.
        /// </summary>
        public void Show(IUserInfoAdapter info, bool isSelected)
        {
            if (selectFxObj != null)
            {
                selectFxObj.SetActive(isSelected);
            }

            if (nameBgImg != null)
            {
                nameBgImg.color = isSelected ? nameBgSelectColor : nameBgUnSelectColor;
            }

            ExtraRenderers?.ForEach(obj => obj.Show(info, isSelected));

            if (isSelected)
            {
                // Runs on every Show with isSelected true, so showing a selected entry again
                // spawns the objects again. They go at createObjTrf's position, or at this
                // object's position when it is unset, and have no parent.
                selectCreateObjs?.ForEach(s =>
                {
                    Instantiate(s).transform.position =
                        (createObjTrf != null ? createObjTrf.position : transform.position);
                });
                
                // Fires on each Show where the entry is selected.
                MMVibrationManager.Haptic(HapticTypes.MediumImpact);
            }
        }

        public void Destroy()
        {
            ExtraRenderers?.ForEach(obj => obj.Destroy());
        }
    }
}
