/*
 * Relays this object's OnEnable and OnDisable to the OnShow and OnHide delegates, skipping either
 * one when it is unset.
 */
using System;
using UnityEngine;

namespace Components.RankBoard
{
    public class BackgroundCoverListener : MonoBehaviour
    {
        public Action OnShow;
        public Action OnHide;

        void OnEnable()
        {
            OnShow?.Invoke();
        }

        void OnDisable()
        {
            OnHide?.Invoke();
        }
    }
}
