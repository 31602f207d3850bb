/*
 * An asset holding trash-talk entries and region id–name pairs. Each getter builds a dictionary
 * from the serialized array on its first call, then keeps returning that same cached dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

namespace Components.PlayerInfo {

	[CreateAssetMenu(fileName = "TrashTalkConfig")]
	public class TrashTalkConfig : ScriptableObject
    {
        [SerializeField]
        TrashTalk[] configs;
        [SerializeField]
        Region[] regions;

        Dictionary<string, TrashTalk> _trashTalks;
        Dictionary<string, string> _regions;

        public TrashTalk[] GetConfigs()
        {
            return configs;
        }

        public Dictionary<string, TrashTalk> GetTrashTalks() {
            // Once cached, later changes to the configs array are not picked up.
            if (_trashTalks != null) return _trashTalks;
            _trashTalks = new Dictionary<string, TrashTalk>();
            foreach (TrashTalk cfg in configs) 
                _trashTalks[cfg.key] = cfg;
            return _trashTalks;
        }

        public Dictionary<string, string> GetRegions() {
            if (_regions != null) return _regions;
            _regions = new Dictionary<string, string>();
            foreach (Region rg in regions)
                _regions[rg.id] = rg.name;
            return _regions;
        }
    }
}
