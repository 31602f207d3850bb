/*
 * Fills the host honors panel synchronously: honors go to the honors view, and the title and name
 * go to flag views. It returns an already completed task, so an awaiting caller continues
 * immediately.
 */
using System.Threading.Tasks;
using Components.Honor.Script;
using Components.UI;
using Nornerio.CoreData.StoredItem;
using JetBrains.Annotations;
using System.Collections.Generic;
using UnityEngine;

namespace Components.HostEffect
{
    public class HostHonorsUI : ModelingView<HostHonorsUI.Model>
    {
        [SerializeField] private AvatarHonorsView honorsView;
        [SerializeField] private FlagView userTitleView;
        [SerializeField] private FlagView userNameView;

        public override Task UpdateView(Model model)
        {
            honorsView.UpdateView(model.honors, null);
            userTitleView.Show(model.userTitle);
            userNameView.Show(model.userName);
            
            return Task.CompletedTask;
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        [System.Serializable]
        public class Model
        {
            public IList<UserItem> honors;
            public string userTitle;
            public string userName;
        }
    }
}
