
/*
 * Looks up voice audio ids by tag, loads and caches the clips, and plays them. A Clojure function
 * stored in the app context maps a tag vector to resource ids. Those ids are narrowed by their
 * '-'-separated segments for region, sex and description, with a fallback to a default region per
 * game type. Clips sit in a static pool keyed by id, and the handle shares one load task across
 * all callers. Init must run first so that a change of game category empties the pool, and
 * failures are reported once per message outside the editor.
 */
using Components;
using Components.Extend;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nornerio.Bamboo.PubSub;
using Nornerio.ClojureTool;
using Nornerio.ResourceManager;
using Nornerio.ResourceManager.AssetPackage;
using Nornerio.ResourceManager.Unity;
using UnityEngine;
using clojure.lang;
using LitJson;
using static Common.AppController;

// ReSharper disable CheckNamespace


namespace AppIntegrated
{
    // ReSharper disable InconsistentNaming
    public static class VoiceResourceManager
    {
        private static readonly UnityAddressableProvider Provider = new UnityAddressableProvider();
        private static readonly Keyword KeyResourceIds = Clj.Keyword("tags->resource-ids");
        private static readonly Keyword KeyDbKv = Clj.Keyword("db-kv");
        private static readonly Keyword KeyInnerIndex = Clj.Keyword("inner-index");

        /// <summary>
        /// Not readonly because ReleaseResource swaps in a new dictionary instead of clearing this
        /// one.
        /// </summary>
        private static Dictionary<string, AudioResource> _resourcePool = new Dictionary<string, AudioResource>();

        /// <summary>
        /// The load task starts when the entry is created, so concurrent requests for the same id
        /// await one task instead of loading twice.
        /// </summary>
        private class AudioResource
        {
            public IResource Resource;
            public Task<AudioClip> ClipTask;
        }

        private static readonly HashSet<string> ReportedWarning = new();

        /// <summary>
        /// Sends a given message at most once per run; in the editor nothing is sent or recorded,
        /// so the same message stays unsent there.
        /// </summary>
        private static void ReportUniqueStatisticsEvent(string statisticsId)
        {
            if (ReportedWarning.Contains(statisticsId) || FeatureConfig.IsInEditor)
            {
                return;
            }
            
            ReportedWarning.Add(statisticsId);
            App.uniReport.ReportStatisticsEvent(statisticsId);
        }

        /// <summary>
        /// Stack traces that PlayAudio has already logged outside the editor, so each distinct
        /// trace is logged only once.
        /// </summary>
        private static readonly HashSet<string> ReportedExceptionStack = new();
        /// <summary>
        /// Returns false when the context is null or holds no value under the ids keyword; a value
        /// that is not an IFn makes the cast throw.
        /// </summary>
        private static bool TryGetIdsFunc(object context, out IFn fIds)
        {
            fIds = (IFn)context?.Get(KeyResourceIds);
            return context != null && fIds != null;
        }
        
        /// <summary>
        /// The tags are passed as a Clojure vector and each returned element is cast to string.
        /// </summary>
        private static string[] Invoke(this IFn fIds, string[] tags)
        {
            return fIds
                .invoke(tags.Vector())
                .CastEnumerable()
                .Select(i => (string)i)
                .ToArray();
        }
        
        /// <summary>
        /// Matches whole segments only: for an id like "a-0101-b", the tag "0101" matches but "01"
        /// does not, and a null tag matches nothing.
        /// </summary>
        private static string[] Filter(string[] ids, string tag)
        {
            return ids.Where(id => id.Split('-').Contains(tag)).ToArray();
        }

        public static string ToSexTag(this GameBase.TSex sex)
        {
            return sex == GameBase.TSex.sxFemale ? "female" : "male";
        }
        
        
        /// <summary>
        /// Unlisted types give null, so two unlisted types count as the same category in
        /// HandleUserSceneUpdatedTopic.
        /// </summary>
        private static string ToGameCategory(this Common.GameType type)
        {
            switch (type)
            {
                case Common.GameType.PHZ or Common.GameType.HGW or Common.GameType.BYZP:
                    return "zipai";
                case Common.GameType.CSMJ or Common.GameType.NCMJ or Common.GameType.ZZMJ or Common.GameType.HZZZMJ:
                    return "mahjong";
                case Common.GameType.SDH or Common.GameType.PDK or Common.GameType.PDK15 or Common.GameType.EQW or 
                    Common.GameType.PRISAVIO or Common.GameType.NCGZ or Common.GameType.WELBENO or Common.GameType.DDZ 
                     or Common.GameType.EDH or Common.GameType.CDD or Common.GameType.GD:
                    return "poker";
                default:
                    return null;
            }
        }

        /// <summary>
        /// A null result is sent on as a tag and, in Filter, matches no id.
        /// </summary>
        private static string GetDefaultRegion(this Common.GameType gameType)
        {
            switch (gameType)
            {
                case Common.GameType.CSMJ or Common.GameType.SDH or Common.GameType.ZZMJ or Common.GameType.HZZZMJ or Common.GameType.EDH:
                    return "0101";
                case Common.GameType.NCMJ or Common.GameType.EQW or Common.GameType.PRISAVIO:
                    return "0801";
                case Common.GameType.PHZ or Common.GameType.HGW or Common.GameType.BYZP or Common.GameType.PDK or Common.GameType.PDK15 
                    or Common.GameType.NCGZ or Common.GameType.WELBENO or Common.GameType.DDZ 
                    or Common.GameType.CDD or Common.GameType.GD:
                    return "0000";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Moving between two mahjong games keeps the pool, while moving from mahjong to poker
        /// disposes every cached clip.
        /// </summary>
        private static void HandleUserSceneUpdatedTopic(Components.DataCenter.UserSceneUpdatedTopic topic)
        {
            if (topic.OldScene.GameType.ToGameCategory() == topic.NewScene.GameType.ToGameCategory())
            {
                return;
            }
            
            ReleaseResource();
        }

        /// <summary>
        /// Disposes each handle without awaiting its ClipTask, and later requests load again into
        /// the fresh dictionary.
        /// </summary>
        internal static void ReleaseResource()
        {
            foreach (AudioResource resource in _resourcePool.Values)
            {
                resource.Resource.Dispose();
            }
            
            _resourcePool = new Dictionary<string, AudioResource>();
        }
        
        /// <summary>
        /// The bool is true only on a pool hit. A new entry is stored before its task finishes, so
        /// a task that faults stays pooled until ReleaseResource.
        /// </summary>
        private static (AudioResource, bool) GetOrLoadResource(string id)
        {
            if (_resourcePool.TryGetValue(id, out AudioResource resource))
            {
                return (resource, true);
            }
            
            IResource assetResource = Provider.GetResource(null, id);
            resource = new AudioResource
            {
                ClipTask = ExtendResource.ResourceAsync<AudioClip>(assetResource),
                Resource = assetResource
            };
            _resourcePool[id] = resource;
            
            return (resource, false);
        }
        
        /// <summary>
        /// Subscribes before loading, and the "audio-lib" package load runs in the background
        /// without being awaited.
        /// </summary>
        public static void Init(AssetDepsConfig depsConfig)
        {
            ExtSubscriber.Subscribe<Components.DataCenter.UserSceneUpdatedTopic>(App.Topics, HandleUserSceneUpdatedTopic);
            AssetPackageInfo packageInfo = depsConfig.GetDependency("audio-lib");
            if (packageInfo != null)
            {
                App.assetPackageLoader.LoadAsync(packageInfo).Ignore("Init");
            }
        }

        public static void PreloadVoiceResource(string sexTag, string region)
        {
            PreloadVoiceResource(sexTag, region, Common.AppController.GameType);
        }
        
        /// <summary>
        /// For mahjong the specialized query leaves out the sex tag, while the default-region query
        /// always includes it. Ids found by both queries share one pool entry.
        /// </summary>
        internal static void PreloadVoiceResource(string sexTag, string region, Common.GameType gameType)
        {
            object context = App.CljSystem.Context;
            if (!TryGetIdsFunc(context, out IFn fIds))
            {
                ReportUniqueStatisticsEvent($"唱牌资源预加载失败,{nameof(context)}Null?{context == null}");
                return;
            }
            var category = gameType.ToGameCategory();
            var specializedAudioIds = category == "mahjong"
                ? fIds.Invoke(new[] { region, category })
                : fIds.Invoke(new[] { sexTag, region, category });
            //预加载默认地区资源
            var defaultAudioIds = fIds.Invoke(new[] { sexTag, gameType.GetDefaultRegion(), category });
            
            specializedAudioIds.Concat(defaultAudioIds).ForEach(id => GetOrLoadResource(id));
        }

        public static string[] GetAudioIds(IEnumerable<string> tags, bool emptyAsError = true)
        {
            // Unlike the other lookups, this calls the context function with the raw enumerable,
            // does no null check and reports nothing.
            string[] ids = ((IEnumerable<object>)App.CljSystem.Context.Get(KeyResourceIds).CastFn().invoke(tags))
                .CastEnumerable()
                .Cast<string>()
                .ToArray();
            
            return ids;
        }
        
        public static string ChooseRandom(this string[] ids)
        {
            // The upper bound of the int overload of Range is exclusive, so the index runs from 0
            // to Length-1. An empty array gives null.
            return ids.Length > 0 ? ids[UnityEngine.Random.Range(0, ids.Length)] : null;
        }
        
        public static Task<AudioClip> LoadAudioClipById(this string id)
        {
            // A null id (e.g. from ChooseRandom on an empty array) gives a task that is already
            // complete with a null clip.
            return id == null ? Task.FromResult((AudioClip)null) : GetOrLoadResource(id).Item1.ClipTask;
        }
        
        public static async Task<AudioClip> GetAudioClip(string sexTag, string region, string voiceDescription)
        {
            // Allows both the fallback and similar voices, and drops the cache flag.
            return (await GetAudioClip(sexTag, region, voiceDescription, Common.AppController.GameType, true, true)).Item1;
        }

        internal static async Task<(AudioClip, bool)> GetAudioClip(
            string sexTag, 
            string region, 
            string voiceDescription, 
            Common.GameType gameType,
            bool replaceIfMissing,
            bool useSimilarVoice)
        {
            if (string.IsNullOrWhiteSpace(voiceDescription))
            {
                ReportUniqueStatisticsEvent($"唱牌资源加载失败,{nameof(voiceDescription)} is null,gameType:{gameType}");
                return (null, false);
            }

            object context = App.CljSystem.Context;
            if (!TryGetIdsFunc(context, out IFn fIds))
            {
                ReportUniqueStatisticsEvent($"唱牌资源加载失败,{nameof(context)}Null?{context == null}");
                return (null, false);
            }

            string[] ids = fIds.Invoke(new[] { gameType.ToGameCategory(), voiceDescription });
            string defaultRegion = gameType.GetDefaultRegion();
            // Example: for CSMJ with region "0305" and no ids containing that segment, the ids are
            // filtered by "0101" instead, and an empty result carries on.
            string[] temp = Filter(ids, region);
            ids = temp.Any() ? temp : Filter(ids, defaultRegion);
            // The sex filter only narrows and keeps the region result when no id carries the sex
            // tag.
            string[] tempIds = Filter(ids, sexTag);
            ids = tempIds.Any() ? tempIds : ids;
            // Without replaceIfMissing, the filtered ids are discarded and a four-tag query is
            // used instead, so no default region or other sex can stand in.
            if (!replaceIfMissing)
            {
                ids = fIds.Invoke(new[] { gameType.ToGameCategory(), voiceDescription, sexTag, region });
            }
            else if (!useSimilarVoice)
            {
                // Keeps only ids with a segment equal to the description, and falls back to the
                // filtered set if there are none.
                string[] descriptionMatches = Filter(ids, voiceDescription);
                ids = descriptionMatches.Any() ? descriptionMatches : ids;
            }

            if (ids.Length == 0)
            {
                // The reported region is the default one when the fallback was allowed, since that
                // was the last region tried.
                string replacedRegion = replaceIfMissing ? defaultRegion : region;
                ReportUniqueStatisticsEvent($"唱牌资源加载失败,sex:{sexTag},description:{voiceDescription},region:{replacedRegion}");
                return (null, false);
            }
            
            string audioId = ids[UnityEngine.Random.Range(0, ids.Length)];
            try
            {
                (AudioResource resource, bool isCached)=GetOrLoadResource(audioId);
                var clip = await resource.ClipTask;
                return (clip, isCached);
            }
            catch (Exception e)
            {
                // Wraps any load failure with the chosen id and rethrows, so the caller still sees
                // the exception.
                throw new Exception($"唱牌资源加载失败 id:{audioId}", e);
            }
        }
        
        /// <summary>
        /// Resolves to the clip length in seconds, or 0 when nothing played.
        /// </summary>
        public static async Task<float> PlayAudio(AudioSource audioSource, string sexTag, string region, string voiceDescription)
        {
            if (audioSource == null)
            {
                return 0;
            }
            
            AudioClip clip = null;
            try
            {
                clip = await GetAudioClip(sexTag, region, voiceDescription);
            }
            catch (NullReferenceException ex)
            {
                // Only NullReferenceException is caught here, and other exceptions reach the
                // caller. HashSet.Add returns false for a trace already seen, and in the editor
                // every occurrence is logged.
                if (FeatureConfig.IsInEditor || ReportedExceptionStack.Add(ex.StackTrace))
                {
                    DebugWrapper.LogException(new NullReferenceException(
                            $"唱牌资源索引失败, inner-index nil? {App.CljSystem.Context.Get(KeyDbKv).CastFn().invoke(KeyInnerIndex) == null}",
                        ex));
                }
            }
            // audioSource is checked again because a Unity object destroyed during the await
            // compares equal to null.
            if (clip == null || audioSource == null)
            {
                return 0;
            }
            
            audioSource.PlayOneShot(clip);
            return clip.length;
        }
    }
}
