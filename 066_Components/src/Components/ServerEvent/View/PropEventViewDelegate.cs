/*
 * Fills the 3D target of a prop event. It uses a desk tip character's appearance when one is
 * present, otherwise the model's prop data. The model message goes into a text mesh when there is
 * no prop.
 */
using Components.EditorExtension;
using Components.Prop;
using Components.ServerEvent.Scripts.Handler;
using UnityEngine;

namespace Components.ServerEvent.View
{
    public class PropEventViewDelegate : DefaultEventViewDelegate
    {
        [SerializeField]
        [ShowAs("道具外观配置表")]
        private PropAndRewardObjectConfig propConfig;
        [SerializeField]
        [ShowAs("拉取失败时显示")]
        private TextMesh txtMessage;

        protected override void Init3DTarget(DirectEventViewModel model)
        {
            if ( model is DeskTipEventView.Model deskModel && deskModel.Character != null)
            {
                Init3DTargetName( deskModel.Character.EntityDescription );
                ServerEventHandlerComm.BuildButtonApprModel(deskModel.Character.EntityAppearance)
                                      ?.InstantiateApprObject( propConfig, targetRoot );
                txtMessage.text = string.Empty;
                return ;
            }
            // Without prop data, no object is created and no target name is set; the message is
            // shown in their place.
            var prop = model.PropData;
            if ( prop == null )
            {
                txtMessage.text = model.Message;
                return;
            }
            propConfig.CreateProp( prop, targetRoot, false );
            Init3DTargetName( prop.name );
        }

        public override void  DestroyView()
        {
            base.DestroyView();
            // Text written by the no-prop path is cleared on teardown.
            txtMessage.text = string.Empty;
        }
    }
}
