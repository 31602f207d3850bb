using Components.HomeScene;
using Components.ServerEvent.View;
using System;
using System.Threading.Tasks;

namespace Components.ServerEvent
{
    public class ServerEvent3DCtrler
    {
        /// <summary>
        /// The pusher delivers a view model and returns a Task that HandleEventModel awaits.
        /// </summary>
        public ServerEvent3DCtrler(Func<object, Task> vmPusher)
        {
            _vmPusher = vmPusher;
        }

        /// <summary>
        /// Returns false for every view model.
        /// </summary>
        public static bool ShouldTakeOver(DirectEventViewModel vm)
        {
            return false;
        }

        private readonly Func<object, Task> _vmPusher;
        
        private HomeSceneController homeScene => 
            App.controllerHub.GetSceneController(SceneType.Home) as HomeSceneController;

        public async Task HandleEventModel(DirectEventViewModel viewModel)
        {
            // If the pusher throws, the exception propagates and Clean is skipped.
            await _vmPusher(viewModel);
            Clean();
        }

        private void Clean()
        {
        }
    }
}
