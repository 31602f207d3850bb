/*
 * Rotates a camera pivot for one context only, ignoring models for any other context. A reset
 * zeroes the local rotation; otherwise rotateAngle degrees are added about world up, so successive
 * drag angles add up.
 */
using System;
using Components;
using UnityEngine;

namespace Home3D
{
    public class ThemeCamRotateView : ModelingViewInTime<ThemeCamRotateView.Model>
    {
        [Serializable]
        public class Model
        {
            public bool isReset;
            public ThemeCamRotateContext context;
            public float rotateAngle;
        } 
        [SerializeField]private  ThemeCamRotateContext supportContext;
        [SerializeField] private Transform camRotateTrans;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (supportContext != model.context)
                return;
            if (model.isReset)
            {
                camRotateTrans.localEulerAngles = Vector3.zero;
                return;
            }
            camRotateTrans.Rotate(Vector3.up, model.rotateAngle, Space.World);
        }
    }
}
