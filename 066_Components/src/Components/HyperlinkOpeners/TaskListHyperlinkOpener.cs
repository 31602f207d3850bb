/*
 * Opens the task progress list window for a task-list hyperlink, optionally limited to the given
 * task ids. When the window shows, the list entrance is hidden.
 */
using Components.GlobalScene;
using Nornerio.CoreData.Hyperlink;
using Nornerio.CoreData.Hyperlink.Extends.Types;
using System.Threading.Tasks;

namespace Components.HyperlinkOpeners
{
    public class TaskListHyperlinkOpener : AHyperlinkOpener<TaskListHyperlink>
    {
        private readonly TaskListCtrler _ctrl;

        public TaskListHyperlinkOpener()
        {
            // The controller is looked up once, at construction. If the global default scene
            // controller is missing or is not a GlobalSceneController, _ctrl stays null.
            _ctrl = (App.controllerHub.GetSceneController(SceneType.GlobalDefault) as GlobalSceneController)?.taskListCtrler;
        }

        public override Task<TaskListHyperlink> OpenAsync(TaskListHyperlink hyperlink)
        {
            // A null TaskIds passes null to the window. A non-null array is copied into a set,
            // which drops duplicates, and an empty array gives an empty set rather than null.
            var taskIds = hyperlink.TaskIds == null ? null : new System.Collections.Generic.HashSet<string>();
            if (taskIds != null)
            {
                foreach (var id in hyperlink.TaskIds)
                {
                    taskIds.Add(id);
                }
            }

            var success = _ctrl.ShowTaskProgressListWindow(taskIds);
            if (success)
            {
                _ctrl.ShowListEntrance(false);
            }

            // The hyperlink is returned whether or not the window was shown.
            return Task.FromResult(hyperlink);
        }
    }
}
