namespace Components.ServerEvent.Scripts.TaskViews {
    /// <summary>
    /// Team tasks use the base behaviour, toggling only visibleGos.
    /// </summary>
    public class TaskProgressTeamViewConfig : TaskProgressViewConfigBase {
    }
}
