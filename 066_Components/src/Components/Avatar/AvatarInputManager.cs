/*
 * Turns world clicks on configured input layers into avatar movement requests. While enabled, the
 * component registers as click listener for each listed layer name and unregisters on disable. A
 * click that hit something and was not over UI publishes the hit point as the movement
 * destination.
 */
using UnityEngine;
using System.Collections.Generic;
using Cheers;
using Components;
using Components.NavMeshMovment;
using Components.NavMeshMovment.InputEvents;
using Components.WorldInput;

namespace Components.Avatar
{
    public class AvatarInputManager : MonoBehaviour, IClickListener
    {
        [SerializeField] private List<string> _effectLayers;

        void OnEnable()
        {
            _effectLayers.ForEach(layerName => App.WorldInputManager.RegisterLayer(layerName,this));
        }

        void OnDisable()
        {
            _effectLayers.ForEach(layerName => App.WorldInputManager.UnregisterLayer(layerName,this));
        }

        public bool OnClick(bool hitted, RaycastHit hit, bool isOverUI)
        {
            // A miss or a UI click returns false without publishing; true is returned only after
            // the destination has been published.
            if (!hitted || isOverUI)
                return false;
            Hit(hit);
            return true;
        }

        private void Hit(RaycastHit hit)
        {
            App.viewModelPubsub.Publish(new AvatarMovementView.Model {destination = hit.point});
        }
    }
}
