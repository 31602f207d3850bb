/*
 * Serializable data pushed into the halo list and halo ring views: the halo entries, show and
 * table flags, click callbacks, and an optional halo id to play a reward animation on.
 */
using Cheers;
using Nornerio.CoreData.StoredItem.Extends;
using System;
using UnityEngine;
using UnityEngine.Assertions;
using Random = UnityEngine.Random;

namespace Components.Prop.View
{
    [Serializable]
    public class HaloListModel
    {
        public HaloModel[] datas;
        public int index;
        public bool isShow;
        public bool isTable;
        public Action<string> onClick;
        public Action<string, string> btnOnClick;
        public string rewardHaloId;
    }
}
