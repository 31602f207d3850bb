/*
 * Shows or hides its GameObject from the model's isShow flag and does nothing else; timeTaken is
 * left untouched.
 */
using Components;
using UnityEngine;
using UnityEngine.UI;

namespace Home2
{
    public class UserInfoShowHideView : ModelingViewInTime<UserInfoShowHideView.Model>
    {
        [System.Serializable]
        public class Model
        {
            public bool isShow;
        }

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            gameObject.SetActive(model.isShow);
        }
    }
}
