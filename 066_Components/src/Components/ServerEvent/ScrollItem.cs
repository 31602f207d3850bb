/*
 * Serializable description of one ring entry: content, label, click action and animation flag.
 */
using System;
using UnityEngine;

namespace Components.ServerEvent
{
    [Serializable]
    public class ScrollItem
    {
        public Transform trans;
        public string name;
        public Action onClick;
        public bool triggerAnim;
    }
}
