/*
 * Switches two object groups by the inHome3D flag: showGroup objects are active exactly when it is
 * true, hideGroup objects exactly when it is false. A group that is not assigned is skipped.
 */
using Components;
using UnityEngine;

namespace Home3D
{
    public class Home3DShowHideView : ModelingViewInTime<Home3DShowHideView.Model>
    {
        public class Model
        {
            public bool inHome3D;
        }

        [SerializeField] private GameObject[] showGroup;
        [SerializeField] private GameObject[] hideGroup;

        protected override void UpdateModel(Home3DShowHideView.Model model, ref float timeTaken)
        {
            if (showGroup != null)
                TypeUtility.ForEach(showGroup, x => x.SetActive(model.inHome3D));
            if (hideGroup != null)
                TypeUtility.ForEach(hideGroup, x => x.SetActive(!model.inHome3D));
        }
    }
}
