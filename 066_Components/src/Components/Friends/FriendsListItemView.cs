/*
 * Ring scroll item that wraps a PlayerListItemView. A click forwards this item's SortIndex to
 * ClickAction, and focus hands the user's prop info to the data's FocusOn callback.
 */
using System;

using UnityEngine;

using Components.UI;
using Components.UI.PlayerList;
using Components.User;
using Nornerio.CoreData.User;

namespace Components.Friends
{
    /// <summary>
    /// Items are created through RingScrollView, which calls UpdateView before Init.
    /// </summary>
    public class FriendsListItemView : RingScrollItemView
    {
        [SerializeField] private PlayerListItemView playerListItemView;

        private Data _data;
        
        public override void UpdateView(object data, RingScrollView.Config config)
        {
            base.UpdateView(data, config);
            // A non-Data object throws on this cast; null gives a null _data, and a null adapter
            // is passed on.
            _data = (Data)data;
            this.playerListItemView.UpdateView(_data?.UserInfoAdapter);
            // SortIndex is read when the click happens, so the index set by a later Init call is
            // the one used.
            this.playerListItemView.SetOnClickListener(() => { this.ClickAction?.Invoke(SortIndex); });
        }

        public override void OnFocus()
        {
            base.OnFocus();
            // A null data or adapter passes null to FocusOn.
            _data?.FocusOn?.Invoke(_data?.UserInfoAdapter?.PropInfo);
        }

        public override void Destroy()
        {
            base.Destroy();
            if (this.playerListItemView != null)
            {
                this.playerListItemView.Destroy();
            }
        }

        public class Data 
        {
            public IUserInfoAdapter UserInfoAdapter;
            public Action<UserPropInfo> FocusOn;
        }
    }
}
