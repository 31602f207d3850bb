/*
 * RingScrollView subclass with a ClickMe test method that shows three empty friend items with the
 * first one selected.
 */
using System;

using Cheers;

using DG.Tweening;

using UnityEngine;

using Components.UI;
using Nornerio.CoreData.User;

namespace Components.Friends
{
    public class FriendsListScrollView : RingScrollView
    {
        [ClickMe]
        private void TestShow()
        {
            // The Type must match the serialized type, or UpdateView ignores the model.
            this.UpdateView(new Model
            {
                AllData = new object[]{new FriendsListItemView.Data(), new FriendsListItemView.Data(), new FriendsListItemView.Data()},
                IsShow = true,
                SelectedIndex = 0,
                ViewName = new[]{"test", "test", "test"},
                Type = Type.FriendList
            });
        }
    }
}
