/*
 * Holds one test method that projects this object's world position through CameraManager's current
 * UI camera into screen space.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Cheers;
using Components.Cam;
using Components.Tools;
using Random = UnityEngine.Random;

namespace Components.Guide.Scripts
{
    public class GetPosition:MonoBehaviour
    {
        [ClickMe]
        public void TestGetPos()
        {
            CameraManager.CurrentInstance.UICamera.WorldToScreenPoint(transform.position);
        }
    }
}
