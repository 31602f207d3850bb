/*
 * Drives a GridClippedImage from a ClipConfig. Loading a config sets the grid to its columns and
 * rows, and a clipped count hides that many of the config's pieces in their stored order. Each
 * change reports the current count and the total piece count through onClipUpdated.
 */
using System;
using UnityEngine;
using Cheers;
using System.Linq;

namespace Components.UI
{
    [RequireComponent(typeof(GridClippedImage))]
    public class GridClipper : MonoBehaviour
    {
        [SerializeField]
        ClipConfig _config;

        public Action<int, int> onClipUpdated;
        int _clippedCount;

        public int clippedCount
        {
            get => _clippedCount;
            set => SetClippedCount(value);
        }

        GridClippedImage _clippedImage;
        GridClippedImage clippedImage
        {
            get
            {
                if (_clippedImage == null)
                {
                    _clippedImage = GetComponent<GridClippedImage>();
                }

                return _clippedImage;
            }
        }

        public void LoadClipConfig(ClipConfig config, int clippedCount = 0)
        {
            _config = config;
            // Dimensions are written before SetClippedCount so the rebuild it triggers uses the
            // new grid. SetClippedCount also notifies, so a load reaches onClipUpdated twice.
            clippedImage.dimensions = new Vector2Int(config.columns, config.rows);
            SetClippedCount(clippedCount);
            NotifyClipUpdate();

        }

        public void SetClippedCount(int count)
        {
            // Requires a loaded config. A count of 12 with 9 pieces clips all 9, and -1 clips
            // none.
            _clippedCount = Mathf.Clamp(count, 0, _config.PieceCount);
            clippedImage.SetClippedPieces(_config.pieces.Take(clippedCount));

            NotifyClipUpdate();
        }

        void NotifyClipUpdate()
        {
            onClipUpdated?.Invoke(clippedCount, _config.PieceCount);
        }

        const string csTestConfigString = "(5,5)|(0,4);(1,4)|(2,4);(3,4)|(0,0);(1,0);(0,1);(1,1)|(2,0);(3,0);(2,1);(3,1)|(4,4);(4,3)|(0,2);(0,3);(1,3);(2,3)|(1,2);(2,2);(3,2);(3,3)|(4,0);(4,1);(4,2)";
        [ClickMe]
        void UseTestConfig()
        {
            var config = ClipConfig.Deserialize(csTestConfigString);
            LoadClipConfig(config);

        }
    }
}
