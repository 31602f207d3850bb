using DG.Tweening;
using UnityEngine;

namespace Components.Transportation.Scripts
{
    public partial class Transportation
    {
        /// <summary>
        /// The carrier leaves from the given position by flyAwayDistance at the move speed and is
        /// hidden once gone. The tween targets this view, so a new model stops it.
        /// </summary>
        private void FlyAway(Vector3 from)
        {
            moveTarget.position = from;
            moveTarget.DOMove(from + flyAwayDistance, moveSpeed)
                      .SetSpeedBased()
                      .SetTarget(this)
                      .OnComplete(() =>
                      {
                          if (_mainAppearance)
                              _mainAppearance.SetActive(false);
                      });
        }
    }
}
