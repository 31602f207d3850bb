/*
 * Selects the progress view for a model's category. It hides every config, then shows and
 * initialises only the first whose taskCategory contains it. With no match, all stay hidden.
 */
using System;
using System.Linq;

namespace Components.ServerEvent.Scripts.TaskViews {
    [Serializable]
    public class TaskProgressViewConfigMgr {
        public TaskProgressViewConfigBase[] teamTaskViews;
        public void ApplyConfig(TaskProgressModel progressModel) {
            var category = progressModel.taskCategory;
            teamTaskViews.ForEach(t => t.SetConfigApplied(false));
            var t = teamTaskViews.FirstOrDefault(t => t.taskCategory.Contains(category));
            t?.SetConfigApplied(true);
            t?.Init(progressModel);
        }
    }
}
