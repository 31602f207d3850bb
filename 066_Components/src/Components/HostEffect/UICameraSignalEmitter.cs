/*
 * Timeline signal marker carrying a show flag that a receiver applies to the UI camera.
 */
using UnityEngine;
using UnityEngine.Timeline;

namespace Components.HostEffect
{
    public class UICameraSignalEmitter : SignalEmitter
    {
        public bool show;
    }
}
