namespace Components
{
    public static class ModelingViewExtensions
    {
        /// <summary>
        /// Subscribes the view to the app's view-model pubsub; ViewsManager unsubscribes it when its
        /// scene goes.
        /// </summary>
        public static void RegMyUnityPubsub(this ModelingView view)
        {
            App.viewModelPubsub.Subscribe(view);
        }
    }
}
