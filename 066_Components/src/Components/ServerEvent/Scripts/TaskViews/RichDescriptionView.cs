/*
 * Shows a RichDescription's text, passing true to Show. When the description has an appearance, it
 * activates the prop root parent and builds that appearance under propRootTR through the prop
 * config. Otherwise the parent is hidden.
 */
using Components.EditorExtension;
using Components.Prop;
using Components.UI;
using Nornerio.CoreData.Events.Extends;
using UnityEngine;

namespace Components.ServerEvent.Scripts.TaskViews {
    public class RichDescriptionView : MonoBehaviour {
        [SerializeField, ShowAs("描述文本")] private FlagView description;
        [SerializeField, ShowAs("外观根节点父节点")] private GameObject propRootParent;
        [SerializeField, ShowAs("外观根节点")] private Transform propRootTR;
        
        [SerializeField] private ScrollRect3DMask scrollRect3DMask;
        [SerializeField] private PropAndRewardObjectConfig propSeedConfig;
        /// <summary>
        /// Exposed so ButtonAndTipView can pass its scroll mask out.
        /// </summary>
        public ScrollRect3DMask ScrollRect3DMask => scrollRect3DMask;

        public void UpdateView(RichDescription model) {
            description.Show(model.text, true);
            propRootParent.SetActive(model.appearance != null);
            if (model.appearance != null) {
                propSeedConfig.CreateAppearance(model.appearance, propRootTR);
            }
        }
    }
}
