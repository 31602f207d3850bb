/*
 * Inherits all behaviour from TaskProgressViewConfigBase and adds nothing of its own.
 */
using UnityEngine.Events;

namespace Components.ServerEvent.Scripts.TaskViews {
    public class TaskProgressExchangeViewConfig : TaskProgressViewConfigBase {
    }
}
