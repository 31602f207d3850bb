/*
 * Plays a recorded dice-roll clip picked at random, after turning each die's mesh so the point the
 * clip ends on becomes the wanted point. rawRolledPoints lists, per die, the point that die shows
 * at the end of its clip. Awake adds the Animation component, so Play only works after Awake has
 * run.
 */
using GameBase;
using System;
using UnityEngine;

namespace Mahjong
{
    public class DiceAnimationPreset : MonoBehaviour
    {
        [Serializable]
        public class DiceAnimConfig
        {
            public AnimationClip clip;
            public int[] rawRolledPoints;
        }

        public DiceAnimConfig[] animConfigs;
        public Die[] dice;

        Animation _anim;

        void Awake()
        {
            _anim = gameObject.AddComponent<Animation>();
            _anim.playAutomatically = false;
        }

        public float Play(int[] expectedPoints)
        {
            // fix Random
            UnityEngine.Random.seed = (int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;

            // Reseeding with whole seconds means two calls in the same second pick the same
            // config.
            var config = animConfigs[UnityEngine.Random.Range(0, animConfigs.Length)];
            config.clip.legacy = true;
            _anim.AddClip(config.clip, "roll");

            for (int i = 0; i < dice.Length; ++i)
            {
                dice[i].ResetRotation();
                // Maps the clip's ending point onto the wanted one. Example: the clip ends on 2
                // and 5 is wanted, so face 5 is turned to where face 2 points.
                dice[i].RotateToPointRelative(expectedPoints[i], config.rawRolledPoints[i]);
            }

            _anim.PlayQueued("roll");

            // The clip length tells the caller how long to wait before reading the result.
            return config.clip.length;
        }

        [ContextMenu("Test Roll")]
        public void TestRoll()
        {
            Play(new int[] { 5 ,6});
        }
    }
}
