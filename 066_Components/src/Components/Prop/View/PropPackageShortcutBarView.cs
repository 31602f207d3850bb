/*
 * Applies the bar model. Showing activates the bar, sets the grid layout for the mode and plays
 * the out animation. Hiding folds the grid to one row and plays the in animation without
 * deactivating the object.
 */
using UnityEngine;

using Components.UI;
using Components.UIAnimation;

namespace Components.Prop.View
{
    public class PropPackageShortcutBarView : ModelingViewInTime<PropPackageShortcutBarView.Model>
    {
        [SerializeField]
        private UIAnimationInOutPlaylist uiAnim;

        [SerializeField]
        private ScrollGrid scrollGrid;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (model.isShow)
            {
                gameObject.SetActive(true);
                ChangeScrollGridLayout(model.ShowMode);
                uiAnim.PlayOut();
            }
            else
            {
                ChangeScrollGridLayout(ShowMode.Fold);
                uiAnim.PlayIn();
            }
        }

        private void ChangeScrollGridLayout(ShowMode showMode)
        {
            // Expand uses ChangeLayout(3,5); any other mode uses (1,5).
            if (showMode == ShowMode.Expand)
            {
                scrollGrid.ChangeLayout(3,5);
            }
            else
            {
                scrollGrid.ChangeLayout(1,5);
            }
        }

        [System.Serializable]
        public class Model
        {
            public ShowMode ShowMode = ShowMode.Expand;

            public bool isShow;

            public Model(bool isShow, ShowMode showMode = ShowMode.Expand)
            {
                this.isShow   = isShow;
                this.ShowMode = showMode;
            }
        }

        public enum ShowMode
        {
            Fold,
            Expand
        }
    }
}
