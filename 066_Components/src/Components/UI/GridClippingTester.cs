/*
 * Turns a text config into a grid size plus a list of pieces, and links a slider and a progress
 * label to a clipper's clipped count. Clip updates from the clipper set the slider range, value
 * and "clipped/total" text, and the public slider handler pushes the rounded slider value back
 * into the clipper.
 */
using System;
using System.Collections.Generic;
using Cheers;
using UnityEngine;
using UnityEngine.UI;

namespace Components.UI
{
    [Serializable]
    public class ClipConfig
    {
        public int rows;
        public int columns;
        public List<GridClippedImage.Piece> pieces = new List<GridClippedImage.Piece>();

        public int PieceCount => pieces.Count;

        public static ClipConfig Deserialize(string configString)
        {
            // Line breaks are stripped before splitting on '|', and empty segments are dropped. An
            // input with no non-empty segment leaves the array empty, so arr[0] throws.
            var arr = configString.Replace("\n", "").Replace("\r", "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            // size and count
            var cell = GridClippedImage.Cell.Deserialize(arr[0]);
            // The first segment's x becomes the column count and its y the row count.
            var config = new ClipConfig { rows = cell.y, columns = cell.x };
            // pieces
            for (var i = 1; i < arr.Length; ++i)
            {
                var piece = GridClippedImage.Piece.Deserialize(arr[i]);
                config.pieces.Add(piece);
            }
            return config;
        }
    }

    public class GridClippingTester : MonoBehaviour
    {
        [SerializeField]
        private GridClipper _clipper;

        [SerializeField]
        private Slider _slider;

        [SerializeField]
        private Text _progress;

        private void Awake()
        {
            _clipper.onClipUpdated += UpdateSlider;
        }

        private void UpdateSlider(int clippedCount, int totalCount)
        {
            _slider.minValue = 0;
            _slider.maxValue = totalCount;
            _slider.value = clippedCount;
            _progress.text = $"{clippedCount}/{totalCount}";
        }

        public void OnSliderValueChanged()
        {
            // Slider values are floats, so rounding gives the nearest whole count; for example,
            // 3.6 becomes 4.
            int value = Mathf.RoundToInt(_slider.value);
            _clipper.SetClippedCount(value);
        }
    }
}
