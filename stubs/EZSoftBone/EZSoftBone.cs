// Stand-in for the EZSoftBone plug-in: the soft-bone component with its settings; bones are not simulated.
using System.Collections.Generic;
using UnityEngine;

namespace EZhex1991.EZSoftBone
{
    public class EZSoftBone : MonoBehaviour
    {
        public List<Transform> rootBones = new List<Transform>();
        public List<Transform> endBones = new List<Transform>();
        public float startDepth;
        public float sleepThreshold = 0.005f;
        public Vector3 gravity;
        public Transform simulateSpace;
        public float timeScale = 1;
    }
}
