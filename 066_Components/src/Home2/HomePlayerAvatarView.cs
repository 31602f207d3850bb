/*
 * Shows a user's avatar from a Model. UpdateModel clears the AvatarPlayer when Clear is set,
 * ignoring UserInfo, and otherwise refreshes it from UserInfo; OnDestroy clears it after the base
 * teardown.
 */
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.User;
using UnityEngine;
using GameBase;
using Common;

namespace Home2
{
    public class HomePlayerAvatarView : Components.ModelingViewInTime<HomePlayerAvatarView.Model>
    {
        public class Model
        {
            public UserPropInfo UserInfo;
            public bool Clear;
        }

        [SerializeField] private Components.Avatar.AvatarPlayer m_avatar;
        /// <summary>
        /// timeTaken is never changed here.
        /// </summary>
        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (model.Clear)
            {
                m_avatar.Clear();
                return;
            }
            m_avatar.Refresh(model.UserInfo);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            m_avatar.Clear();
        }
    }
}
