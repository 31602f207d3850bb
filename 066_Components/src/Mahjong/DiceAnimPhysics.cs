/*
 * Throws the dice with random physics velocities, then turns each die so the wanted point faces up
 * once it has almost stopped. Roll gives every die one shared sideways speed plus its own forward,
 * upward and spin speeds, and starts one watchDice coroutine per die. It returns retainTimeSec at
 * once while the coroutines keep running in fixed-update steps. expectedPoints needs an entry for
 * each die.
 */
using System.Collections;
using UnityEngine;
using ViewComponents.Data;

namespace Mahjong
{
    public class DiceAnimPhysics : MonoBehaviour
    {
        public Die[] dice;

        /// <summary>
        /// Speed along transform.forward.
        /// </summary>
        public FloatRange velocityRange = new FloatRange(1.0f, 2.0f);
        /// <summary>
        /// Speed along transform.up.
        /// </summary>
        public FloatRange upVelocityRange = new FloatRange(0.3f, 1.0f);
        /// <summary>
        /// Sideways speed along transform.right, drawn once per roll.
        /// </summary>
        public FloatRange hVelocityRange = new FloatRange(-1.0f, 1.0f);
        /// <summary>
        /// Range for each of the three angular-velocity components, drawn separately.
        /// </summary>
        public FloatRange aVelocityRange = new FloatRange(1.0f, 2.0f);

        /// <summary>
        /// Compared with velocity.sqrMagnitude, so this is a squared speed: 0.2 means about 0.45
        /// units per second.
        /// </summary>
        public float rollWhenVelSmallerThan = 0.2f;
        public float retainTimeSec = 1.5f;

        public int verifyTimes = 1;

        public bool killVelocityBeforeRoll = false;
        public bool killAngVelBeforeRoll = false;

        public float Roll(int[] expectedPoints)
        {
            // Drawn once outside the loop, so all dice drift sideways by the same amount.
            var raw = transform.right * UnityEngine.Random.Range(hVelocityRange.Min, hVelocityRange.Max);

            for (int i = 0; i < dice.Length; ++i)
            {
                var rigidbody = dice[i].GetComponentInChildren<Rigidbody>();
                rigidbody.isKinematic = false;
                rigidbody.velocity = UnityEngine.Random.Range(velocityRange.Min, velocityRange.Max) * transform.forward
                                        + transform.up * UnityEngine.Random.Range(upVelocityRange.Min, upVelocityRange.Max)
                                        + raw;
                rigidbody.angularVelocity = new Vector3(UnityEngine.Random.Range(aVelocityRange.Min, aVelocityRange.Max), UnityEngine.Random.Range(aVelocityRange.Min, aVelocityRange.Max), UnityEngine.Random.Range(aVelocityRange.Min, aVelocityRange.Max));

                // The target rotation is computed now, from the mesh's orientation at throw time,
                // not when the die settles.
                StartCoroutine(watchDice(rigidbody, dice[i].CalcRotationOfPoint(expectedPoints[i])));
            }
            return retainTimeSec;
        }

        IEnumerator watchDice(Rigidbody r, Quaternion to)
        {
            var duration = new WaitForFixedUpdate();
            // Waits one physics step at a time until the squared speed falls to the threshold.
            while (r.velocity.sqrMagnitude > rollWhenVelSmallerThan)
            {
                yield return duration;
            }

            if(killVelocityBeforeRoll)
            {
                r.velocity = Vector3.zero;
            }

            if (killAngVelBeforeRoll)
            {
                r.angularVelocity = Vector3.zero;
            }

            // The rotation is applied, five physics steps pass, then it is applied verifyTimes
            // more times with five steps after each. With verifyTimes 1 that is two applications
            // over about ten steps.
            r.MoveRotation(to);


            yield return duration;
            yield return duration;
            yield return duration;
            yield return duration;
            yield return duration;

            for (int i = 0; i < verifyTimes; ++i)
            {
                r.MoveRotation(to);
                yield return duration;
                yield return duration;
                yield return duration;
                yield return duration;
                yield return duration;
            }
        }
    }
}
