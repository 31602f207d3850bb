/*
 * Each time it is enabled, extends this RectTransform sideways past the safe-area margins when the
 * screen needs fitting, keeping its vertical offsets.
 */
using UnityEngine;

namespace ScreenFit
{
    public class ScreenFitShowBackground : MonoBehaviour
    {
        private void OnEnable () {
            UnFitNotRectScreen();
        }

        private void UnFitNotRectScreen()
        {
            if (!ScreenFitManager.IsNeedFitScreen()) return;
        
            RectTransform rectTransform = GetComponent<RectTransform>();
            
            ScreenFitManager.UnFitWidth(ref rectTransform,ScreenFitManager.SafeArea);
        }
    }
}
