/*
 * On Awake, on screens wider than the target ratio, passes a scaled ReferMoveOfferAll to the
 * LinearLayout's AddOffsetAll; screens that are narrower or equal are left as they are.
 */
using Components.Card.Layout;
using UnityEngine;

namespace ScreenFit
{
    public class ScreenFitLinearLayout : MonoBehaviour
    {
        [SerializeField] private float TargetScreenWidth = 1920f;
        [SerializeField] private float TargetScreenHeight = 1080f;
        [SerializeField] private float ReferScreenWidth = 2436f;
        [SerializeField] private float ReferScreenHeight = 1125f;
        [SerializeField] private Vector3 ReferMoveOfferAll = new Vector3(0f, 0f, -2f);
        
        private void Awake () {
            var width = Screen.width;
            var height = Screen.height;
            
            float deviceRatio = (float) width / height;
            float distortRatio = TargetScreenWidth / TargetScreenHeight;
            float referRatio = ReferScreenWidth / ReferScreenHeight;

            if (deviceRatio > distortRatio) {
                // Example: a 2.0 ratio gives (2.0 - 1.778) / (2.165 - 1.778) ≈ 0.57, so about
                // (0,0,-1.15) is added.
                Vector3 addPos = (deviceRatio - distortRatio) / (referRatio - distortRatio) * ReferMoveOfferAll;
                var layout = GetComponent<LinearLayout>();
                // Objects without a LinearLayout are skipped without a message.
                if (layout != null) {
                    layout.AddOffsetAll(addPos);
                }
            }
        }
    }
}
