/*
 * Treats an entity as destroyed when it is null, when its raw object is not a Unity object, or
 * when Unity's overloaded == reports the object as destroyed, and filters such entities out of
 * hyperlink lookups.
 */
namespace Components.EntityHub.ExtendUnity
{
    #region 

    using System.Collections.Generic;
    using System.Linq;
    using Nornerio.CoreData.Hyperlink;
    using UnityEngine;

    #endregion

    /// <summary>
    /// 无视脱离销毁生命周期后的unity对象
    /// 即Unity在进行 GameObject.Destroy 物体后引用该物体的Entity仍存在, 不会被 EntityHub 移除
    /// 屏蔽掉这些'销毁'了的对象即可做 安全索引用/操作保证
    /// </summary>
    public static partial class ExtendUnityEntity
    {
        public static bool IsDestroyedByUnity(this IEntity e) => (e is null ? null : e.GetUnityObject()) == null;
        
        public static IEnumerable<IEntity> FindSafeUnityEntities(this IEntityHub entityHub, IHyperlink info)
            => entityHub.Find(info).Where(entity => !IsDestroyedByUnity(entity));
    }
}
