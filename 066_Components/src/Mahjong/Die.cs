/*
 * Turns a die's child "mesh" so a chosen point from 1 to 6 faces a given direction.
 * _pointDirections maps point n, at index n-1, to a mesh axis that is read fresh on each call, so
 * it follows the mesh's current rotation. RotateToPoint turns the mesh itself. CalcRotationOfPoint
 * returns the same kind of turn as a quaternion without applying it. RotateToPointRelative aims
 * the target point where another face currently points.
 */
using UnityEngine;

namespace Mahjong
{
    public class Die : MonoBehaviour
    {
        Transform _meshTransform = null;
        /// <summary>
        /// Looks up the child named "mesh" on first use and caches it.
        /// </summary>
        private Transform MeshTransform
        {
            get
            {
                if (_meshTransform == null)
                {
                    _meshTransform = transform.Find("mesh");
                }

                return _meshTransform;
            }
        }

        private delegate Vector3 PointDirDelegate();
        /// <summary>
        /// For example, point 3 reads index 2 and gives mesh up; point 4 gives mesh down.
        /// </summary>
        private readonly PointDirDelegate[] _pointDirections = new PointDirDelegate[6];

        /// <summary>
        /// The delegates are only created here. MeshTransform is first read when one of them is
        /// called.
        /// </summary>
        public Die()
        {
            _pointDirections[0] = delegate () { return MeshTransform.right; };
            _pointDirections[1] = delegate () { return -MeshTransform.forward; };
            _pointDirections[2] = delegate () { return MeshTransform.up; };
            _pointDirections[3] = delegate () { return -MeshTransform.up; };
            _pointDirections[4] = delegate () { return MeshTransform.forward; };
            _pointDirections[5] = delegate () { return -MeshTransform.right; };
        }

        /// <summary>
        /// Resets the world rotation of both the die and its mesh.
        /// </summary>
        public void ResetRotation()
        {
            transform.rotation = Quaternion.identity;
            MeshTransform.rotation = Quaternion.identity;
        }

        public void ResetPosition()
        {
            transform.localPosition = Vector3.zero;
            MeshTransform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// rotate to target point relative to up point
        /// </summary>
        public void RotateToPointRelative(int targetPt, int upPt)
        {
            if (targetPt < 1 || targetPt > _pointDirections.Length || upPt < 1 || upPt > _pointDirections.Length)
            {
                DebugWrapper.LogError("色子点数无效：取值范围1-6");
                return;
            }

            // Example: with targetPt 5 and upPt 2, up becomes -mesh.forward (where face 2 now
            // points), and the mesh turns until face 5 (mesh.forward) points that way.
            RotateToPoint(targetPt, _pointDirections[upPt - 1]());
        }

        public void RotateToPoint(int targetPt)
        {
            RotateToPoint(targetPt, Vector3.up);
        }

        /// <summary>
        /// Always measures against world up and returns the turn about a mesh-local axis. An
        /// invalid point is logged and gives identity.
        /// </summary>
        public Quaternion CalcRotationOfPoint(int targetPt)
        {
            if (targetPt < 1 || targetPt > _pointDirections.Length)
            {
                DebugWrapper.LogError("色子点数无效：取值范围1-6");
                return Quaternion.identity;
            }

            Vector3 up = Vector3.up;
            Vector3 target = _pointDirections[targetPt - 1]();

            float angle = Vector3.Angle(target, up);
            Vector3 axis = Vector3.Cross(target, up);
            float precision = 0.0001f;
            // When the target is parallel to up, the cross product vanishes. The turn then uses
            // mesh forward, or mesh up if forward is itself parallel to up. Example: point 4 on an
            // unrotated mesh gives angle 180 and axis forward, so face 4 flips to the top.
            if (axis.sqrMagnitude < precision)
                axis = !Mathf.Approximately(1, Mathf.Abs(Vector3.Dot(up, MeshTransform.forward))) ? MeshTransform.forward : MeshTransform.up;

            axis = MeshTransform.InverseTransformDirection(axis);

            return Quaternion.AngleAxis(angle, axis);
        }

        private void RotateToPoint(int targetPt, Vector3 upDir)
        {
            if (targetPt < 1 || targetPt > _pointDirections.Length)
            {
                DebugWrapper.LogError("色子点数无效：取值范围1-6");
                return;
            }

            Vector3 up = upDir;
            Vector3 target = _pointDirections[targetPt - 1]();

            float angle = Vector3.Angle(target, up);
            Vector3 axis = Vector3.Cross(target, up);
            float precision = 0.0001f;
            if (axis.sqrMagnitude < precision)
                axis = !Mathf.Approximately(1, Mathf.Abs(Vector3.Dot(up, MeshTransform.forward))) ? MeshTransform.forward : MeshTransform.up;

            // The axis is converted to mesh-local space because Rotate works in local space by
            // default.
            axis = MeshTransform.InverseTransformDirection(axis);

            MeshTransform.Rotate(axis, angle);

        }
    }
}
