/*
 * Chooses the send, receive and accept timelines for an effect show type. It takes the first
 * config entry whose type list contains that type, or the default entry when none does. Ids left
 * at zero are filled from the default, and the three ids are then resolved through the shared
 * TimelineConfig.
 */
using System.Collections.Generic;
using System.Linq;
using Nornerio.CoreData.Hyperlink;
using UnityEngine;

namespace Components.Timeline
{
    [CreateAssetMenu(fileName = "InteractiveTimelineConfig", menuName = "互动道具Timeline配置", order = 0)]
    public class InteractiveTimelineConfig : ScriptableObject
    {
        [SerializeField]
        private InteractiveTimelineCfg _default;

        [SerializeField]
        private TimelineConfig _timelineConfig;

        [SerializeField]
        private List<InteractiveTimelineCfg> _cfgList;

        public InteractiveAnimTimelines GetTimelines(Nornerio.CoreData.Hyperlink.Extends.Types.EffectShowType type)
        {
            // If several entries list the same type, the first one in the list wins.
            var cfg = _cfgList.FirstOrDefault(c => c.Types.Contains(type));
            // FillConfig writes the default ids into the matched entry itself, so the change stays
            // on that list entry for later calls.
            cfg = FillConfig(cfg);
            
            var result = new InteractiveAnimTimelines();
            // An id that TimelineConfig cannot find leaves the matching field null, and the caller
            // gets no other signal.
            _timelineConfig.TryGetTimeline(cfg.SendId, out result.Send);
            _timelineConfig.TryGetTimeline(cfg.ReceiveId, out result.Receive);
            _timelineConfig.TryGetTimeline(cfg.AcceptId, out result.Accept);
            
            return result;
        }

        private InteractiveTimelineCfg FillConfig(InteractiveTimelineCfg cfg)
        {
            if (cfg == null)
            {
                cfg = _default;
            }
            else
            {
                // An id of zero counts as unset and falls back to the default entry's id.
                if (cfg.SendId == 0)
                {
                    cfg.SendId = _default.SendId;
                }
                if (cfg.ReceiveId == 0)
                {
                    cfg.ReceiveId = _default.ReceiveId;
                }
                if (cfg.AcceptId == 0)
                {
                    cfg.AcceptId = _default.AcceptId;
                }
            }

            return cfg;
        }
        
        [System.Serializable]
        private class InteractiveTimelineCfg
        {
            public List<Nornerio.CoreData.Hyperlink.Extends.Types.EffectShowType> Types;
            public TimelineId SendId;
            public TimelineId ReceiveId;
            public TimelineId AcceptId;
        }
        

        [System.Serializable]
        public class InteractiveAnimTimelines
        {
            public TimelineUnit Send;
            public TimelineUnit Receive;
            public TimelineUnit Accept;
        }
    }
}
