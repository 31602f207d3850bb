/*
 * Launches each die from this object's position with an instant push. Awake makes the dice
 * kinematic and stores their world positions. Shoot starts one coroutine per die, and each
 * coroutine teleports its die and then applies force and pushPos.
 */
using System.Collections;
using UnityEngine;

namespace Mahjong
{
    public class DiceShooter : MonoBehaviour
    {
        [SerializeField]
        Rigidbody[] _dice = null;
        public Vector3 force;
        public Vector3 pushPos;
        public Vector3 initRot;
        Vector3[] _originalPositions;

        void Awake()
        {
            _originalPositions = new Vector3[_dice.Length];
            for (int i = 0; i < _dice.Length; ++i)
            {
                var d = _dice[i];
                d.isKinematic = true;
                _originalPositions[i] = d.transform.position;
            }
        }

        [ContextMenu("Shoot")]
        public void Shoot()
        {
            for (var i = 0; i < _dice.Length; ++i)
            {
                var d = _dice[i];
                StartCoroutine(ShootCo(d));
            }
        }

        /// <summary>
        /// The die is kinematic while it is moved, so the teleport carries no velocity. The
        /// transform and the Rigidbody positions are both set so they agree. The push waits one
        /// frame, after which the body is dynamic again. pushPos is used as a world-space point.
        /// </summary>
        IEnumerator ShootCo(Rigidbody die)
        {
            die.isKinematic = true;
            die.transform.position = transform.position;
            die.position = transform.position;
            yield return null;

            die.isKinematic = false;
            die.AddForceAtPosition(force, pushPos, ForceMode.VelocityChange);
        }
    }
}
