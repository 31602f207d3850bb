/*
 * Looks up UI click sounds by SelectableUIType in a serialized list of named clips, and caches
 * each result by name on its first request.
 */
using System.Collections.Generic;
using System.Linq;
using Components.EditorExtension;
using UnityEngine;

namespace Components.Config
{
    [CreateAssetMenu(fileName = "UIAudioResConfig.asset", menuName = "UI点击音效配置表", order = 0)]
    public class UIAudioResConfig : ScriptableObject
    {
        [ShowAs("UI点击音效集合")] public AudioCollection[] Collections;

        public AudioClip GetAudio(SelectableUIType btnType = SelectableUIType.UI)
        {
            return getAudioCollection(btnType);
        }

        private AudioClip getAudioCollection(SelectableUIType type)
        {
            // The name is "default_" plus the enum name, so SelectableUIType.UI gives
            // "default_UI". The first collection entry with that name wins.
            var clipName = GetClipName(type);
            if (audioClipDic.ContainsKey(clipName))
                return audioClipDic[clipName];

            var clip = Collections.Where(x => x.clipName == clipName).Select(x=>x.clip).FirstOrDefault();
            // A name with no entry is cached as null as well, so later lookups return null without
            // scanning Collections again.
            audioClipDic.Add(clipName, clip);
            return clip;
        }

        private string GetClipName(SelectableUIType type)
        {
            return $"default_{type}";
        }

        private Dictionary<string, AudioClip> audioClipDic = new Dictionary<string, AudioClip>();
    }

    [System.Serializable]
    public class AudioCollection
    {
        public string clipName;
        public AudioClip clip;
    }
}
