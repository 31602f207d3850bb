/*
 * Adds nothing to TaskProgressViewConfigBase, so it keeps the base toggle and an empty Init.
 */
using UnityEngine.Events;

namespace Components.ServerEvent.Scripts.TaskViews {
    public class TaskProgressNormalViewConfig : TaskProgressViewConfigBase {
    }
}
