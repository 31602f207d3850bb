/*
 * Holds a serialized list that pairs timeline ids with TimelineUnit objects and looks units up by
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Components.Timeline
{
    [CreateAssetMenu(fileName = "TimelineConfig", menuName = "Timeline总配置", order = 0)]
    public class TimelineConfig : ScriptableObject
    {
        [SerializeField]
        private List<TimelineCfg> _cfgList;

        public bool TryGetTimeline(TimelineId id, out TimelineUnit timeline)
        {
            // The first entry with the id wins, and the method returns false when no entry matches
            // or when the matching entry has no timeline assigned.
            timeline = _cfgList.FirstOrDefault(c => c.id == id)?.timeline;
            return timeline != null;
        }
        
        [System.Serializable]
        private class TimelineCfg
        {
            public TimelineId id;
            public TimelineUnit timeline;
        }
    }
}
