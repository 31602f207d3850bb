/*
 * Shows two rank labels, one for the item flagged IsSelf and one for the first item that is not,
 * then drives a timeline. Tracks whose id starts with "active-self" or "active-other" are muted so
 * only one of the two sets plays, and AudioSource tracks are bound to the app's sound source. When
 * Show is false the GameObject is hidden and nothing else changes.
 */
using UnityEngine.Playables;
using System;
using UnityEngine;
using System.Threading.Tasks;
using TMPro;
using Components;
using System.Linq;
using UnityEngine.Timeline;
using Cheers;
using UnityEngine.Serialization;
using Cinemachine;
using Components.Effects;
using Nornerio;
using Nornerio.PlayableExtend;
using clojure.lang;
using Nornerio.ClojureTool;

namespace PokerGames.GD
{
    public class DeclareLevelsView : Components.ModelingView<DeclareLevelViewModel>
    {
        public DeclareLevelView levelViewSelf;
        public DeclareLevelView levelViewOther;
        public PlayableDirector pd;

        public override Task UpdateView(DeclareLevelViewModel model)
        {
            this.gameObject.SetActive(model.Show);
            if (model.Show)
            {
                var selfLevel = model.LevelItems?.FirstOrDefault(i => i.IsSelf);
                var otherLevel = model.LevelItems?.FirstOrDefault(i => !i.IsSelf);
                UpdateLevel(levelViewSelf, selfLevel);
                UpdateLevel(levelViewOther, otherLevel);

                // True when the first active item is self, and also when no item is active or
                // LevelItems is null. True leaves "active-self" tracks playing and mutes
                // "active-other" ones.
                var useOther = model.LevelItems?.FirstOrDefault(i => i.IsActive)?.IsSelf ?? true;
                foreach (var kv in pd.playableAsset.outputs)
                {
                    // Only outputs that are both an id-carrying track and a TrackAsset are matched
                    // by id prefix. Tracks matching neither prefix keep their current mute state.
                    if (kv.sourceObject is IPlayableTrackId tid && tid is TrackAsset track)
                    {
                        var id = tid.TrackId;
                        if (id.StartsWith("active-self"))
                        {
                            track.muted = !useOther;
                        }
                        else if (id.StartsWith("active-other"))
                        {
                            track.muted = useOther;
                        }
                    }
                    else if (kv.outputTargetType == typeof(AudioSource))
                    {
                        // Audio tracks are rebound on every show, so the timeline sounds through
                        // the shared sound source rather than any binding stored in the asset.
                        pd.SetGenericBinding(kv.sourceObject, App.audioPlayer.GetAudioSource(Components.Audio.AudioSourceType.Sound));
                    }
                }
                
                pd.Play();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Reads Level as a Clojure keyword name and maps rank letters to display text. For
        /// example, "t" shows "10", "q" shows "Q" and "7" passes through as "7". A null item, or a
        /// Level that is not a Keyword, yields null and shows "?".
        /// </summary>
        private static void UpdateLevel(DeclareLevelView v, DeclareLevelViewModel.Item m)
        {
            var level = (m?.Level as Keyword)?.Name;
            var levelStr = level switch
            {
                "t" => "10",
                "j" => "J",
                "q" => "Q",
                "k" => "K",
                "a" => "A",
                _ => level ?? "?"
            };
            v.textMain.text = levelStr;
        }

        [ClickMe]
        public void Test()
        {
            // Shows an ace for self and a ten for the other side. No item is active, so the
            // "active-self" tracks play.
            UpdateView(new DeclareLevelViewModel()
            {
                Show = true,
                LevelItems = new[]
                {
                    new DeclareLevelViewModel.Item()
                    {
                        Level = Clj.Keyword("a"),
                        IsSelf = true,
                    },
                    new DeclareLevelViewModel.Item()
                    {
                        Level = Clj.Keyword("t"),
                        IsSelf = false,
                    },
                }
            });
        }
    }

    public class DeclareLevelViewModel
    {
        public bool Show;
        public object CurrentLevel;
        public Item[] LevelItems;
        
        public class Item
        {
            /// <summary>
            /// Expected to be a Keyword. Any other value displays as "?".
            /// </summary>
            public object Level;
            public bool IsActive;
            public bool IsSelf;
        }
    }

    public class DeclareLevelView : MonoBehaviour
    {
        public TMP_Text textMain, textSub;
        public MeshRenderer mrBackground;
        public GameObject goActiveEffect;
    }
}
