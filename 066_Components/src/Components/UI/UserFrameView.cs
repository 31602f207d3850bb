/*
 * Replaces its children with the frame prefab that the honor-frame config returns for a given
 * honor level. The model's default honor level is -1.
 */
using UnityEngine;

namespace Components.UI
{
    public class UserFrameView : ModelingViewInTime<UserFrameView.Model>
    {
        public class Model
        {
            public long honorLevel = -1;
        }

        [SerializeField]
        private HonorFrameConfig _honorFrameConfig;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            transform.DestroyAllChildren();
            Instantiate(_honorFrameConfig.GetOrDefault(model.honorLevel), transform);
        }
    }
}
