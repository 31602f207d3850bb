/*
 * In the editor, hides and locks this object's Transform in the inspector and makes this component
 * itself non-editable, and reapplies this on every validation.
 */
using UnityEngine;

namespace Components.Environment.Space.Utilities {
    #region 
    using UnityEngine;
    
    #endregion
    
    public class DisableTransformEdit : MonoBehaviour {
        private void OnValidate() {
            // 隐藏并锁定
            transform.hideFlags = HideFlags.NotEditable | HideFlags.HideInInspector;
        
            // 锁定该挂件
            hideFlags = HideFlags.NotEditable;
        }
    }
}
