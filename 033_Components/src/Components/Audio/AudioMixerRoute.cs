/*
 * Node of the audio routing tree: one mixer group, its path string, and child routes split into
 * sub-groups and sub-mixers. Inputs yields the sub-groups before the sub-mixers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Audio;

namespace Components.Audio
{
    public class AudioMixerRoute
    {
        public AudioMixerGroup Current;
        public AudioMixerGroup Output => Current.audioMixer.outputAudioMixerGroup;
        public string Path;
        public AudioMixerRoute[] SubGroups = Array.Empty<AudioMixerRoute>();
        public AudioMixerRoute[] SubMixers = Array.Empty<AudioMixerRoute>();
        public IEnumerable<AudioMixerRoute> Inputs => SubGroups.Concat(SubMixers);
        /// <summary>
        /// Counts every descendant reached through SubGroups only. Sub-mixers and anything below
        /// them are not counted.
        /// </summary>
        public int SubGroupCount => SubGroups.Length + SubGroups.Sum(c => c.SubGroupCount);
    }
}
