namespace Components.GameEntrance
{
    public partial class GameEntranceCtrler
    {
        /// <summary>
        /// Publishes the model to the views without waiting for them.
        /// </summary>
        private static void PushToViewNoBlocking(object model)
        {
            _ = App.viewModelPubsub.Publish(model);
        }
    }
}
