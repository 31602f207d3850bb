/*
 * On Awake, moves the object's local position by ReferMoveLocalPos, scaled by how far the screen's
 * aspect ratio lies from the target ratio relative to the reference ratio.
 */
using UnityEngine;

namespace ScreenFit
{
    public class ScreenFitHandFinalPosition : MonoBehaviour
    {
        [SerializeField] private float TargetScreenWidth = 1920f;
        [SerializeField] private float TargetScreenHeight = 1080f;
        [SerializeField] private float ReferScreenWidth = 2436f;
        [SerializeField] private float ReferScreenHeight = 1125f;
        [SerializeField] private Vector3 ReferMoveLocalPos = new Vector3(0f, 0f, -60f);

        private void Awake () {
            var width = Screen.width;
            var height = Screen.height;

            float deviceRatio = (float) width / height;
            float distortRatio = TargetScreenWidth / TargetScreenHeight;
            float referRatio = ReferScreenWidth / ReferScreenHeight;

            // At the reference 2436x1125 ratio the factor is 1 and the full (0,0,-60) is added; at
            // exactly 16:9 it is 0. Because of Abs, narrower screens move the same way.
            Vector3 addPos = Mathf.Abs(deviceRatio - distortRatio) / (referRatio - distortRatio) * ReferMoveLocalPos;
            transform.localPosition += addPos;
        }
    }
}
