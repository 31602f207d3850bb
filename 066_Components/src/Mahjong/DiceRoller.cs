/*
 * Shows a dice roll at one of four seats. Roll picks the seat transform for the wind, moves the
 * dice rig under it, shows the rig and plays the sound. It then hands off to either the physics
 * thrower or the preset clip. Both paths return the seconds the caller should wait. Start hides
 * the rig until the first roll, and HideDice hides it again.
 */
using Cheers;
using GameBase;
using System.Linq;
using UnityEngine;

namespace Mahjong
{
    public class DiceRoller : MonoBehaviour
    {
        [SerializeField]
        Transform dirSouth;
        [SerializeField]
        Transform dirEast;
        [SerializeField]
        Transform dirNorth;
        [SerializeField]
        Transform dirWest;
        [SerializeField]
        bool usingPhysics = true;

        [SerializeField]
        DiceAnimationPreset anim;
        [SerializeField]
        DiceAnimPhysics animPhysics;

        void Start()
        {
            anim.gameObject.SetActive(false);
        }

        public float Roll(WindDirection wind, int[] expectedPoints)
        {
            Transform targetT = null;
            switch (wind)
            {
                case WindDirection.South:
                    targetT = dirSouth;
                    break;
                case WindDirection.East:
                    targetT = dirEast;
                    break;
                case WindDirection.North:
                    targetT = dirNorth;
                    break;
                case WindDirection.West:
                    targetT = dirWest;
                    break;
            }

            // An unknown wind, or an unassigned seat transform, leaves targetT null. Returning 0
            // means the caller does not wait.
            if (targetT == null)
            {
                DebugWrapper.LogError("Invalid wind direction: " + wind);
                return 0f;
            }

            // With worldPositionStays false, the rig keeps its local placement and so sits
            // relative to the chosen seat.
            anim.transform.SetParent(targetT, false);
            anim.gameObject.SetActive(true);

            MahjongAudioSourceManager.Instance.PlayRollDiceSfx();

            if (usingPhysics)
            {
                return rollUsingPhysics(expectedPoints);
            }
            else
            {
                return rollUsingAnim(expectedPoints);
            }
        }

        /// <summary>
        /// Puts every die back at its local origin and identity rotation, so each throw starts from
        /// the same pose.
        /// </summary>
        float rollUsingPhysics(int[] expectedPoints)
        {
            ResetDices();
            return animPhysics.Roll(expectedPoints);
        }

        /// <summary>
        /// Kinematic bodies keep physics from fighting the clip; DiceAnimPhysics.Roll turns this
        /// off again on its own dice.
        /// </summary>
        float rollUsingAnim(int[] expectedPoints)
        {
            anim.dice
                .Select(d => d.GetComponentInChildren<Rigidbody>())
                .ForEach(r =>
                {
                    r.isKinematic = true;
                });

            return anim.Play(expectedPoints);
        }

        [ClickMe]
        void ResetDices()
        {
            anim.dice.ForEach(d =>
            {
                d.ResetPosition();
                d.ResetRotation();
            });
        }

        /// <summary>
        /// Only deactivates when the rig is active.
        /// </summary>
        public void HideDice()
        {
            if (anim.gameObject.activeSelf)
            {
                anim.gameObject.SetActive(false);
            }
        }
    }
}
