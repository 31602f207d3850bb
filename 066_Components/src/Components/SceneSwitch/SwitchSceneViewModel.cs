/*
 * Carries the scene types being left and entered, which SwitchSceneView checks against its filter.
 */
namespace Components.SceneSwitch
{
    public class SwitchSceneViewModel
    {
        public SceneType Source;
        public SceneType Destination;

        public SwitchSceneViewModel(SceneType source, SceneType destination)
        {
            Source      = source;
            Destination = destination;
        }
    }
}
