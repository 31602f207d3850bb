/*
 * Spells a result name as a row of 3D mesh glyphs, one instance per character, each looked up in
 * textConfigs by a one-character name and given win or lose materials. Every shown update first
 * destroys the glyphs from the previous call, then rewinds and plays the timeline. UpdateView
 * plays the result clip, and PlayNameEffect adds a separate win or lose clip.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Cheers;
using DG.Tweening;
using TMPro;
using UnityEngine.Playables;
using UnityEngine;
using Components;
using Components.Audio;
using Components.Effects;
using UnityEngine.Timeline;

namespace PokerGames.GD
{
    public class Game3DText : MonoBehaviour
    {
        public MeshFilter MeshFilter;
        public MeshRenderer MeshRenderer;
        public MeshFilter ShadowMeshFilter;
    }

    [Serializable]
    public class Game3DTextResultViewModel
    {
        public bool Show;
        public string ResultName;
        public bool AsWinner;
    }

    public class Game3DTextResultView : Components.ModelingView<Game3DTextResultViewModel>
    {
        [Serializable]
        public class TextConfig
        {
            public string name;
            public Mesh mesh;
            public Material[] matAsWin;
            public Material[] matNotWin;
        }

        public TextConfig[] textConfigs;
        public Game3DText gtPrefab;
        public Transform tr3DTextRoot;
        public Vector3 v3DTextSpace;

        public PlayableDirector pd;

        public AudioClip audioWin, audioLose, audioWinResult, audioLoseResult;

        /// <summary>
        /// Glyphs from the last shown name, indexed by character position. Slots stay null for
        /// characters that had no config.
        /// </summary>
        private Game3DText[] _current;

        public override Task UpdateView(Game3DTextResultViewModel model)
        {
            this.gameObject.SetActive(model.Show);
            if (model.Show)
            {
                var b = model.AsWinner;
                PlayNameEffect(b, model.ResultName);
                App.audioPlayer.PlayOneShot(b ? audioWinResult : audioLoseResult, AudioSourceType.Sound);
            }

            return Task.CompletedTask;
        }

        private void PlayNameEffect(bool isWinner, string resultName)
        {
            if (_current != null)
            {
                foreach (var o in _current)
                {
                    if (o != null && o.gameObject != null)
                    {
                        UnityEngine.Object.Destroy(o.gameObject);
                    }
                }

                _current = null;
            }

            var len = resultName.Length;
            // An empty name clears the old glyphs and returns before the timeline and the win/lose
            // clip run. The result clip from UpdateView still plays.
            if (len == 0)
            {
                return;
            }

            _current = new Game3DText[len];
            for (var i = 0; i < len; i++)
            {
                var subName = resultName.Substring(i, 1);
                // Matches on the exact one-character string. An unmatched character leaves a gap
                // at its position instead of shifting the others.
                var tc = textConfigs.FirstOrDefault(p => p.name == subName);
                if (tc != null)
                {
                    var o = Instantiate(gtPrefab, tr3DTextRoot);
                    o.MeshFilter.mesh = tc.mesh;
                    o.ShadowMeshFilter.mesh = tc.mesh;
                    o.MeshRenderer.materials = isWinner ? tc.matAsWin : tc.matNotWin;
                    // Centres the row on the root. A length of 3 gives offsets -1, 0 and 1 times
                    // v3DTextSpace, and a length of 4 gives -1.5, -0.5, 0.5 and 1.5.
                    o.transform.localPosition = v3DTextSpace * (i - ((len - 1) / 2f));
                    o.gameObject.SetActive(true);
                    _current[i] = o;
                }
                else
                {
                    DebugWrapper.LogError("No text for " + subName);
                }
            }

            // Rewinding makes the timeline replay from the start even if it was still playing for
            // an earlier name.
            pd.time = 0;
            pd.Play();
            App.audioPlayer.PlayOneShot(isWinner ? audioWin : audioLose, AudioSourceType.Sound);
        }

        [ClickMe]
        public void Test()
        {
            UpdateView(testModel);
        }

        /// <summary>
        /// Model shown by the Test button.
        /// </summary>
        public Game3DTextResultViewModel testModel;
    }
}
