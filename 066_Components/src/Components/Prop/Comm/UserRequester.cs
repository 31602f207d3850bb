/*
 * Holds one process-wide setting, TargetPropService, a static property that starts as
 * PropServiceId.Backend and can be reassigned anywhere.
 */
using Common;
using Components.PropSystem;
using GameBase;
using Nornerio.CoreData;
using Nornerio.CoreData.Events.Extends;
using Nornerio.CoreData.Pattern.Extends;
using Components.Audio;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem;
using LitJson;
using UniRx;
using UnityEngine;
using Nornerio.CoreData.StoredItem.Basic;

namespace Components.Prop.Comm
{
    public class UserRequester
    {
        public static PropServiceId TargetPropService { get; set; } = PropServiceId.Backend;
    }
}
