/*
 * Serializable position, Euler rotation in degrees and scale that can be written onto a transform
 * in local or world space.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace Components.AnimationTool
{
    [Serializable]
    public class TransformConfig
    {
        public Vector3 Position;
        public Vector3 Rotation;
        public Vector3 Scale;

        public TransformConfig()
        {
            // Keeps a default config from shrinking a transform to zero scale.
            Scale = Vector3.one;
        }

        /// <summary>
        /// The parameter order is position, scale, rotation.
        /// </summary>
        public TransformConfig(Vector3 position, Vector3 scale, Vector3 rotation)
        {
            Position = position;
            Scale = scale;
            Rotation = rotation;
        }

        public void SetTransformAsLocalConfig(Transform transform)
        {
            transform.localPosition = Position;
            transform.localRotation = Quaternion.Euler(Rotation);
            transform.localScale = Scale;
        }

        public void SetTransformAsWorldConfig(Transform transform)
        {
            transform.position = Position;
            transform.rotation = Quaternion.Euler(Rotation);
            // Transform has no world scale setter, so the world variant writes local scale too.
            transform.localScale = Scale;
        }
    }
}
