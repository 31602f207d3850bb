/*
 * Test component that recomputes a pitch whenever the chosen note or base modifier changes, shows
 * both on labels, renames the object, and plays the music-box sound at that pitch when asked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Tests
{
    [ExecuteInEditMode]
    public class TestMusicBox : MonoBehaviour
    {
        public Notes note;
        public Text noteLabel;
        public Text pitchLabel;
        const float freqFactor = 1.05946f; //2^(1/12)
        [Range(0, 3)]
        public int baseModifier;
        int _prevBaseModifier;
        /// <summary>
        /// Starting at COUNT makes the first Update recompute, unless note itself is COUNT.
        /// </summary>
        Notes _prevNote = Notes.COUNT;
        float _pitch = 1f;
        void Update()
        {
            if (this.note != _prevNote || this.baseModifier != _prevBaseModifier)
            {
                _prevNote = this.note;
                _prevBaseModifier = this.baseModifier;
                _pitch = CalculatePitch();
                name = string.Format("{0}({1})", note, baseModifier);
                noteLabel.text = name;
                pitchLabel.text = _pitch.ToString("F2");
            }
        }

        float CalculatePitch()
        {
            // The pitch is baseModifier plus freqFactor raised to the note's enum value; e.g.
            // value 12 with modifier 0 gives about 2.00.
            var calc = Mathf.Pow(freqFactor, (float)note);
            return baseModifier + calc;
        }

        public void PlayNote()
        {
            MahjongAudioSourceManager.Instance.PlayTileMusicBox(_pitch);
        }
    }
}
