/*
 * Debug component holding a sample task-progress event that can be edited in the inspector.
 * PushTaskEvent passes the sample to the global scene's task list controller and pushes the models
 * it returns to the server event handler. PullTasks asks the same controller to pull the task
 * list.
 */
using Cheers;
using Nornerio.CoreData.Events.Extends.Legacy;
using UnityEngine;

namespace Components.ServerEvent
{
    public class TaskEventDebugger : MonoBehaviour
    {
        public TaskProgressEvent test = new TaskProgressEvent()
        {
            eventAppName = "dataId-appName",
            taskPropId = "dataId-propId",
            taskFinished = 0,
            taskTarget = 3,
            taskProgressName = "taskProgressName",
            taskAddition = new TaskAddition()
            {
                title = "title"
            },
        };

        /// <summary>
        /// Looked up again on every access; a null or differently typed controller makes both
        /// methods throw.
        /// </summary>
        private Components.GlobalScene.GlobalSceneController GlobalScene {
            get { return App.controllerHub.GetSceneController(SceneType.GlobalDefault) as Components.GlobalScene.GlobalSceneController; }
        }

        [ClickMe]
        public async void PushTaskEvent()
        {
            var models = await this.GlobalScene.taskListCtrler.HandleTaskEvent(test);
            Components.ServerEvent.Scripts.Handler.ServerEventHandlerComm.PushModels(models);
        }

        [ClickMe]
        public void PullTasks()
        {
            this.GlobalScene.taskListCtrler.PullPropTaskList();
        }
    }
}
