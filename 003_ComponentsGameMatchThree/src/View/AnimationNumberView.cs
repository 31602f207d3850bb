/*
 * Shows a floating score number. ShowNumber prefixes the text with "+" and destroys the object
 * once the first clip of its animator has played. ScoreRangeMin and ScoreRangeMax default to 0 and
 * Int32.MaxValue. GameNumber pairs a number with a display position.
 */
using System;
using TMPro;
using UnityEngine;

namespace Components.Game.MatchThree.View
{
    public class AnimationNumberView : MonoBehaviour
    {
        [SerializeField] private TextMeshPro Number;
        [SerializeField] private Animator Anim;

        public TextMeshPro NumberText => Number;

        [Header("最小分数")]
        public int ScoreRangeMin = 0;

        [Header("最大分数")]
        public int ScoreRangeMax = Int32.MaxValue;

        public void ShowNumber(string number)
        {
            Number.text = "+" +  number;
            // The clip length in seconds becomes the Destroy delay, so the object disappears when
            // that animation ends.
            var outSeconds = Anim.runtimeAnimatorController.animationClips[0].length;

            Destroy(gameObject, outSeconds);
        }
    }

    public class GameNumber
    {
        public int Number;
        public Vector3 ShowPosition;
    }
}
