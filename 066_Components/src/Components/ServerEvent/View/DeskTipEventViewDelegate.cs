/*
 * Supplies avatar event configs from the inspector and limits config lookup to desk tip models,
 * where a character's animation hyperlink replaces the matched config.
 */
using System;
using System.Linq;
using Components.Avatar;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;
namespace Components.ServerEvent.View
{
    public class DeskTipEventViewDelegate : AvatarEventViewDelegate
    {
        [SerializeField]
        private AvatarEventExtraCfg[] _cfgs;
        protected override AvatarEventExtraCfg[] Cfgs()
        {
            return _cfgs;
        }

        protected override bool TryGetCfg(DirectEventViewModel model, out AvatarEventExtraCfg cfg)
        {
            // Any other model type gets no config, so the base InitView sets nothing up.
            cfg = null;
            if(model is DeskTipEventView.Model m)
            {
                cfg = Cfgs().FirstOrDefault(c => c.supportEventTypes.Contains(model.EventType)); 
                var anim = m.Character?.AvatarAnimHyperlink as AvatarAnimHyperlink;
                if(anim != null)
                {
                    // The replacement keeps only the hyperlink's gesture and stance: no bone
                    // items, a default AfterStance and no show sound clip.
                    cfg = new AvatarEventExtraCfg(){
                        anim = new AnimConfig(){
                            Gesture = anim.Gesture,
                            GestureKey = anim.GestureKey,
                            Stance = anim.Stance,
                            StanceKey = anim.StanceKey,
                            AfterStance = default
                        },
                        boneItems = Array.Empty<ExtraBoneItem>()
                    };
                }
            }
            return cfg != null;
        }
    }
}
