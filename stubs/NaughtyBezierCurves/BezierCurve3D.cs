// Stand-in for NaughtyBezierCurves: key points with handles and the cubic Bezier curve through them (points, rotation, length).
using System.Collections.Generic;
using UnityEngine;

namespace NaughtyBezierCurves
{
    public class BezierPoint3D : MonoBehaviour
    {
        public enum HandleType { Connected, Broken }
        [SerializeField] HandleType handleType;
        [SerializeField] Vector3 leftHandleLocalPosition = new Vector3(-0.5f, 0, 0);
        [SerializeField] Vector3 rightHandleLocalPosition = new Vector3(0.5f, 0, 0);

        public Vector3 Position { get => transform.position; set => transform.position = value; }
        public Vector3 LocalPosition { get => transform.localPosition; set => transform.localPosition = value; }
        public Vector3 LeftHandleLocalPosition
        {
            get => leftHandleLocalPosition;
            set { leftHandleLocalPosition = value; if (handleType == HandleType.Connected) rightHandleLocalPosition = -value; }
        }
        public Vector3 RightHandleLocalPosition
        {
            get => rightHandleLocalPosition;
            set { rightHandleLocalPosition = value; if (handleType == HandleType.Connected) leftHandleLocalPosition = -value; }
        }
        public Vector3 LeftHandlePosition { get => transform.TransformPoint(leftHandleLocalPosition); set => LeftHandleLocalPosition = transform.InverseTransformPoint(value); }
        public Vector3 RightHandlePosition { get => transform.TransformPoint(rightHandleLocalPosition); set => RightHandleLocalPosition = transform.InverseTransformPoint(value); }
    }

    public class BezierCurve3D : MonoBehaviour
    {
        [SerializeField] int sampling = 25;
        [SerializeField] List<BezierPoint3D> keyPoints = new List<BezierPoint3D>();

        public int Sampling { get => sampling; set => sampling = value; }
        public List<BezierPoint3D> KeyPoints => keyPoints;
        public int KeyPointsCount => keyPoints.Count;

        public static Vector3 GetPointOnCubicCurve(float time, Vector3 startPosition, Vector3 endPosition, Vector3 startTangent, Vector3 endTangent)
        {
            float t = time, u = 1f - t;
            return u * u * u * startPosition + 3f * u * u * t * startTangent + 3f * u * t * t * endTangent + t * t * t * endPosition;
        }

        public static Vector3 GetPointOnCubicCurve(float time, BezierPoint3D startPoint, BezierPoint3D endPoint) =>
            GetPointOnCubicCurve(time, startPoint.Position, endPoint.Position, startPoint.RightHandlePosition, endPoint.LeftHandlePosition);

        // Time 0..1 over the whole curve, each segment weighted by its approximate length.
        public Vector3 GetPoint(float time)
        {
            if (keyPoints.Count == 0) return transform.position;
            if (keyPoints.Count == 1) return keyPoints[0].Position;
            time = Mathf.Clamp01(time);
            float total = GetApproximateLength(), target = total * time, covered = 0;
            for (int i = 0; i < keyPoints.Count - 1; i++)
            {
                float len = GetApproximateLengthOfCubicCurve(keyPoints[i], keyPoints[i + 1], sampling);
                if (covered + len >= target || i == keyPoints.Count - 2)
                    return GetPointOnCubicCurve(len <= 0 ? 1 : (target - covered) / len, keyPoints[i], keyPoints[i + 1]);
                covered += len;
            }
            return keyPoints[keyPoints.Count - 1].Position;
        }

        public Quaternion GetRotation(float time, Vector3 up)
        {
            var a = GetPoint(time);
            var b = GetPoint(Mathf.Min(1, time + 0.01f));
            if (b == a) b = a + (a - GetPoint(Mathf.Max(0, time - 0.01f)));
            return b == a ? Quaternion.identity : Quaternion.LookRotation(b - a, up);
        }

        public float GetApproximateLength()
        {
            float length = 0;
            for (int i = 0; i < keyPoints.Count - 1; i++) length += GetApproximateLengthOfCubicCurve(keyPoints[i], keyPoints[i + 1], sampling);
            return length;
        }

        public static float GetApproximateLengthOfCubicCurve(BezierPoint3D startPoint, BezierPoint3D endPoint, int sampling)
        {
            float length = 0;
            var from = startPoint.Position;
            for (int i = 1; i <= sampling; i++)
            {
                var to = GetPointOnCubicCurve(i / (float)sampling, startPoint, endPoint);
                length += Vector3.Distance(from, to);
                from = to;
            }
            return length;
        }

    }
}
