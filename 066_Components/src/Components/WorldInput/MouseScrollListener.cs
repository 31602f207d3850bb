/*
 * Reports the direction of vertical mouse wheel input, ignoring deltas below distanceThre and
 * allowing at most one event per inputGap seconds. OnScroll receives true for positive deltas.
 */
using System;
using UnityEngine;

namespace Components.WorldInput
{
    public class MouseScrollListener : MonoBehaviour
    {
        [Tooltip("输入阈值,防止误操作")]
        public float distanceThre = 0.1f;

        [Tooltip("输入间隙,防止抖动")]
        public float inputGap = 0.25f;

        public Action<bool> OnScroll;

        private float nextValidInputTime;

        [SerializeField]
        private float testShowInputValue = 0;


        void Update()
        {
            var curInput = Input.mouseScrollDelta.y;

            if (Mathf.Abs(curInput) < distanceThre) return;
            if (Time.time < nextValidInputTime) return;

            nextValidInputTime = Time.time + inputGap;
            OnScroll?.Invoke(curInput > 0);
        }
    }
}
