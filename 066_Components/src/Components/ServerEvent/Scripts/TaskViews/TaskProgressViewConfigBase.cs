/*
 * Base task progress view config. It lists the task categories it serves and activates or
 * deactivates all its visibleGos together. Its Init does nothing unless a subclass overrides it.
 */
using Nornerio.CoreData.Events.Extends;
using UnityEngine;

namespace Components.ServerEvent.Scripts.TaskViews {
    public class TaskProgressViewConfigBase : MonoBehaviour {
        public TaskCategory[] taskCategory;
        [SerializeField] protected GameObject[] visibleGos;
        
        public virtual void SetConfigApplied(bool apply) {
            visibleGos.ForEach(g => g.SetActive(apply));
        }

        public virtual void Init(TaskProgressModel progressModel) {
            
        }
    }
}
