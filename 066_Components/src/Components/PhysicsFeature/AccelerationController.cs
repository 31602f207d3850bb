/*
 * Copies the device accelerometer reading into Acceleration once per frame, through a UniRx
 * EveryUpdate subscription started in the constructor. After Dispose ends the subscription, the
 * value stops changing.
 */
using System;
using UniRx;
using UnityEngine;

namespace Components.PhysicsFeature
{
    public class AccelerationController : IDisposable
    {
        private readonly IDisposable _disposable;

        public Vector3 Acceleration { get; private set; }

        public AccelerationController()
        {
            _disposable = Observable.EveryUpdate().Subscribe(OnUpdate);
        }

        private void OnUpdate(long deltaTime)
        {
            Acceleration = Input.acceleration;
        }

        public void Dispose()
        {
            _disposable?.Dispose();
        }
    }
}
