/*
 * Each applied model sets goRoot active or inactive from model.show.
 */
using UnityEngine;

namespace Components.Prop.View
{
    public class PropertyChestView : ModelingViewInTime<PropertyChestView.Model>
    {
        public GameObject goRoot;
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            goRoot.SetActive(model.show);
        }

        public struct Model
        {
            public bool show;

            public Model(bool show)
            {
                this.show = show;
            }
        }
    }
}
