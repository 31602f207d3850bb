/*
 * Exposes the Inspector-assigned holes array as Seats, handing out the same array reference.
 */
using System;
using UnityEngine;
using ViewComponents;

namespace Components.Environment.Space
{
    public class SpaceSeatConfig : MonoBehaviour
    {
        [SerializeField] private Transform[] holes;
        public Transform[] Seats => holes;
    }
}
