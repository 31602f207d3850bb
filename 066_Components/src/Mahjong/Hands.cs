/*
 * Routes the four seats' TileHand objects by wind and moves tiles into them. Every move goes
 * through AddToHand, which reparents each tile into the target hand and sets its status before any
 * animation starts. MoveToCo can then tween the moved tiles as a group and waits for that tween to
 * finish before asking the hand to rearrange. The MoveTo overloads either run that coroutine on
 * this component without returning it, or do the move and arrangement at once without animation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Mahjong
{
    public class Hands : MonoBehaviour
    {
        [SerializeField]
        private TileHand southHand;
        [SerializeField]
        private TileHand eastHand;
        [SerializeField]
        private TileHand northHand;
        [SerializeField]
        private TileHand westHand;

        public TileHand this[WindDirection wind]
        {
            get
            {
                switch (wind)
                {
                    case WindDirection.South:
                        return southHand;
                    case WindDirection.East:
                        return eastHand;
                    case WindDirection.North:
                        return northHand;
                    case WindDirection.West:
                        return westHand;
                }

                // Any value that is not one of the four winds, including COUNT, falls back to the
                // south hand rather than returning null.
                return southHand;
            }
        }

        public TileHand[] All
        {
            get
            {
                // Slot i holds this[(WindDirection)i] for each i below COUNT, so the array follows
                // the enum's integer order.
                var hands = new TileHand[(int)WindDirection.COUNT];
                for (var i = 0; i < (int) WindDirection.COUNT; i++)
                    hands[i] = this[(WindDirection) i];

                return hands;
            }
        }

        public void Clear()
        {
            for (var wind = WindDirection.South; wind < WindDirection.COUNT; wind++)
            {
                this[wind].Clear();
            }
        }

        /// <summary>
        /// Starts MoveToCo on this component and returns at once, so the caller cannot wait for the
        /// animation or arrangement to finish.
        /// </summary>
        public void MoveTo(WindDirection wind, IEnumerable<Tile> tiles, TileStatus toStatus, bool needArrange,
            bool isAnim, float animDuration = 0.3f, float arrangeDuration = 0.3f, bool isAnimSeperate = false)
        {
            StartCoroutine(MoveToCo(wind, tiles, toStatus, needArrange, isAnim, animDuration, arrangeDuration, isAnimSeperate));
        }

        /// <summary>
        /// Non-animated path: tiles join the hand immediately and, if asked, the hand arranges
        /// without animation.
        /// </summary>
        public void MoveTo(WindDirection wind, IEnumerable<Tile> tiles, TileStatus toStatus, bool needArrange, 
            float arrangeDuration = 0.3f)
        {
            AddToHand(wind, tiles, toStatus);
            if (needArrange) this[wind].ArrangeTiles(false, arrangeDuration);
        }

        public IEnumerator MoveToCo(WindDirection wind, IEnumerable<Tile> tiles, TileStatus toStatus,
            bool needArrange, bool isAnim, float animDuration = 0.2f, float arrangeDuration = 0.3f,
            bool isAnimSeperate = false)
        {
            // Tiles join the hand and get their new status before any tween runs, so the hand
            // already owns them while they animate.
            AddToHand(wind, tiles, toStatus);

            if (isAnim)
            {
                //转动到指定位置
                var centerOfTiles = Vector3.zero;
                tiles.ForEach(tile => centerOfTiles += tile.transform.localPosition);
                var toPos = new Vector3(0, 0.2f, 0.1f);
                // The average local position is the group's center; with no tiles this divides by
                // zero, but the loop below then has nothing to move.
                centerOfTiles /= tiles.Count();
                // All tiles shift by the same offset, keeping their layout: tiles at local x -0.1
                // and 0.1 (y, z 0) have center 0, so both move by (0, 0.2, 0.1).
                var offset = toPos - centerOfTiles;
                var seq = DOTween.Sequence();
                foreach (var tile in tiles)
                {
                    var join = DOTween.Sequence()
                        .Join(tile.transform.DOLocalMove(tile.transform.localPosition + offset,
                            animDuration));
                    // Only tiles going to the south hand also tilt, to Euler (-50, -180, 0), over
                    // the same duration.
                    if (wind == WindDirection.South)
                        join.Join(tile.transform.DOLocalRotateQuaternion(
                            Quaternion.Euler(-50f, -180f, 0f), animDuration));

                    // Appending plays the tiles one after another, for a total of tile count times
                    // animDuration; joining plays them all together within animDuration.
                    if (isAnimSeperate) seq.Append(join);
                    else seq.Join(join);
                }

                seq.SetEase(Ease.InCubic);
                
                // Arrangement must wait for the lift tween, otherwise both would drive the same
                // transforms at once.
                yield return seq.WaitForCompletion();
            }

            if (needArrange)
            {
                // The arrangement is animated only when the move itself was.
                this[wind].ArrangeTiles(isAnim, arrangeDuration);
            }
        }

        private void AddToHand(WindDirection handWind, IEnumerable<Tile> tiles, TileStatus toStatus)
        {
            var hand = this[handWind];

            foreach (var tile in tiles)
            {
                hand.AddTile(tile);
                tile.Status = toStatus;
            }
        }
    }
}
