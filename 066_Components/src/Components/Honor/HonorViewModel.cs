/*
 * Data handed to AvatarJoinedWithHonorView: the seat and user, the honors, how late the request
 * is, a camera status stream and the completion callback.
 */
using System;
using Components.Cam;
using Nornerio.CoreData.StoredItem;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.User;
using UnityEngine;

namespace Components.Honor
{
    // 用于普通玩家（观众和主场玩家）获得荣誉时的提示
    public class HonorViewModel
    {
        public int ViewSeatTypeIndex;
        public UserPropInfo RawInfo;
        public UserItem[] Honors;
        public TimeSpan Delay;
        public IObservable<CameraStatus> OnCameraStatusChanged;
        public Action OnFinishCallback;
    }
}
