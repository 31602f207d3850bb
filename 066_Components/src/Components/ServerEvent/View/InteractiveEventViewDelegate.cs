using System;
using System.Linq;
using Nornerio.CoreData.Events;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using UnityEngine;

namespace Components.ServerEvent.View
{
    /// <summary>
    /// Picks an avatar config by event type, narrowed by the desk-tip model's interactive and
    /// respond types.
    /// </summary>
    public class InteractiveEventViewDelegate : AvatarEventViewDelegate
    {
        [SerializeField]
        private InteractiveAvatarEventExtraCfg[] _cfgs;
        private InteractiveType _interactiveType;
        private RespondType _respondType;

        [Serializable]
        protected class InteractiveAvatarEventExtraCfg : AvatarEventExtraCfg
        {
            public InteractiveType[] interactiveTypes;
            public RespondType[] respondTypes;
        }
        
        protected override bool TryGetCfg(DirectEventViewModel model, out AvatarEventExtraCfg cfg)
        {
            cfg = null;
            if ( model is DeskTipEventView.Model m )
            {
                // These fields must be set before Cfgs runs, because Cfgs filters on them.
                _interactiveType = m.InteractiveType;
                _respondType = m.RespondType;
                // The first matching config wins, so the order of entries in _cfgs matters.
                cfg = Cfgs()
                    .FirstOrDefault(c => c.supportEventTypes.Contains(model.EventType));
            }
            return cfg != null;
        }

        protected override AvatarEventViewDelegate.AvatarEventExtraCfg[] Cfgs()
        {
            // A None type acts as a wildcard: the config is not filtered on that dimension.
            AvatarEventViewDelegate.AvatarEventExtraCfg[] res = _cfgs.Where(c => (_interactiveType == InteractiveType.UnKnown ||
                                                                         c.interactiveTypes.Contains(_interactiveType)) &&
                                                                        (_respondType == RespondType.RespondTypeNone ||
                                                                         c.respondTypes.Contains(_respondType))).ToArray();
            return res;
        }
    }
}
