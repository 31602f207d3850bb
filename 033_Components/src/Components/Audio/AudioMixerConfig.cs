/*
 * Static access point to the audio routing tree held by an AudioMixerRouteAsset. LoadFromAsset
 * stores the asset, and every other member reads its MixerRoute, so it must be called first or
 * those members dereference null. Lookups walk the tree depth-first from the root, visiting each
 * route before its sub-groups and then its sub-mixers, and map between group path strings and
 * AudioMixerGroup objects. The extension methods on AudioMixer, AudioMixerGroup and AudioSource
 * test those objects against the same tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

namespace Components.Audio
{
    public static class AudioMixerConfig
    {
        private static AudioMixerRouteAsset _audioMixerRouteAsset;

        private static AudioMixerRouteAsset MixerRouteAsset => _audioMixerRouteAsset;
        private static AudioMixerRoute MixerRoute => MixerRouteAsset.MixerRoute;

        private const string rootMixerName = "RootAudioMixer";
        private const string masterGroup = "Master";

        /// <summary>
        /// Also used as the default file name in the CreateAssetMenu attribute on
        /// AudioMixerRouteAsset.
        /// </summary>
        public const string audioMixerRouteAssetPath = "音频路由配置表";

        public static void LoadFromAsset(AudioMixerRouteAsset asset)
        {
            _audioMixerRouteAsset = asset;
        }

        public static string[] EnumAudioGroup()
        {
            return MixerRoute.GetGroups().ToArray();
        }

        /// <summary>
        /// Yields the route's own path and then, recursively, every path below it in pre-order, so
        /// EnumAudioGroup lists the root path first.
        /// </summary>
        private static IEnumerable<string> GetGroups(this AudioMixerRoute route)
        {
            return new[] {route.Path}
                .Concat(route.Inputs.SelectMany(GetGroups));
        }

        /// <summary>
        /// Builds the text "[mixer name]/Master" from the mixer's name alone; a mixer named Music
        /// gives "[Music]/Master". It never consults the route tree.
        /// </summary>
        public static string MasterGroupPath(this AudioMixer mixer)
        {
            return $"[{mixer.name}]/{masterGroup}";
        }

        public static AudioMixer RootMixer => MixerRoute.Current.audioMixer;

        public static string RootMixerMasterGroupPath => MixerRoute.Path;

        public static bool IsRootMaster(this AudioMixerGroup group)
        {
            return group == MixerRoute.Current;
        }

        public static bool IsRoot(this AudioMixer mixer)
        {
            return mixer == MixerRoute.Current.audioMixer;
        }

        /// <summary>
        /// Returns null when the source is null, when it has no output group, or when that group
        /// appears nowhere on the route tree.
        /// </summary>
        public static string GetAudioGroup(this AudioSource audioSource)
        {
            if (audioSource == null)
            {
                return null;
            }
            
            var group = audioSource.outputAudioMixerGroup;

            if (group == null)
            {
                return null;
            }

            return FindByMixerGroup(MixerRoute, group)?.Path;
        }

        public static AudioMixerGroup FindMixerGroup(string group)
        {
            return FindByPath(MixerRoute, group)?.Current;
        }

        /// <summary>
        /// Depth-first pre-order search that returns the first route the matcher accepts, or null.
        /// When paths or groups repeat, the route reached earliest in that order wins.
        /// </summary>
        private static AudioMixerRoute Find(AudioMixerRoute route, Func<AudioMixerRoute, bool> matcher)
        {
            if (matcher(route))
            {
                return route;
            }

            foreach (var subRoute in route.Inputs)
            {
                var find = Find(subRoute, matcher);
                if (find != null)
                {
                    return find;
                }
            }

            return null;
        }

        private static AudioMixerRoute FindByPath(AudioMixerRoute route, string groupPath)
        {
            return Find(route, r => r.Path == groupPath);
        }

        private static AudioMixerRoute FindByMixerGroup(AudioMixerRoute route, AudioMixerGroup mixerGroup)
        {
            return Find(route, r => r.Current == mixerGroup);
        }

        /// <summary>
        /// Tests the mixer's output group, the group it feeds into, rather than the mixer itself,
        /// against every route in the tree.
        /// </summary>
        public static bool ContainsOnRoute(this AudioMixer mixer)
        {
            return ContainsOnRoute(MixerRoute, mixer.outputAudioMixerGroup);
        }
        
        private static bool ContainsOnRoute(AudioMixerRoute route, AudioMixerGroup mixer)
        {
            return route.Current == mixer || route.Inputs.Any(r => ContainsOnRoute(r, mixer));
        }
    }
}
