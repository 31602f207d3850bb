/*
 * Bridges Unity objects into the entity hub by wrapping each one in a private UnityEntity whose Id
 * comes from a static instance-id-to-Guid table. The same object therefore always gets the same
 * Id, and registering it again replaces the earlier entity. The remaining extensions read the
 * wrapped object back as a GameObject or component, or destroy its GameObject and unregister it.
 */
namespace Components.EntityHub.ExtendUnity
{
    #region 

    using System;
    using System.Collections.Generic;
    using Nornerio.CoreData.Hyperlink;
    using UnityEngine;
    using ViewComponents.Runtime.Script.Ext;

    #endregion

    public static partial class ExtendUnityEntity
    {
        /// <summary>
        /// Entries are only ever added here, so an object keeps its Guid for as long as the table
        /// lives.
        /// </summary>
        private static readonly Dictionary<int, Guid> InstanceIdToGuid = new Dictionary<int, Guid>();

        private static Guid GetGuid(this UnityEngine.Object entity)
        {
            var instanceID = entity.GetInstanceID();
            if (InstanceIdToGuid.TryGetValue(instanceID, out var guid))
            {
                return guid;
            }

            guid = Guid.NewGuid();
            InstanceIdToGuid.Add(instanceID, guid);
            return guid;
        }

        public static UnityEngine.Object GetUnityObject(this IEntity entity)
        {
            return entity.RawObject as UnityEngine.Object;
        }
        
        public static GameObject GetUnityGameObject(this IEntity entity)
        {
            switch (entity.RawObject)
            {
                case GameObject gameObject:
                    return gameObject;
                case Component c:
                    // A destroyed component compares equal to null under Unity's overloaded
                    // operator, so null is returned instead of touching its gameObject.
                    return c != null ? c.gameObject : null;
                default:
                    // Raw objects that are neither a GameObject nor a Component throw here, and
                    // UnregisterAndDestroyGameObject calls this, so it throws for them too.
                    throw new ArgumentOutOfRangeException(nameof(GameObject), entity.RawObject, null);
            }
        }

        public static T GetUnityComponent<T>(this IEntity entity) where T : class
        {
            switch (entity.RawObject)
            {
                // This case is checked first, so a raw object that already is a T is returned as
                // is, without any GetComponent lookup.
                case T t:
                    return t;
                case GameObject gameObject:
                    return gameObject.GetComponent<T>();
                case Component c:
                    return c.GetComponent<T>();
                default:
                    throw new ArgumentOutOfRangeException(nameof(T), entity.RawObject, null);
            }
        }

        public static IEntity RegisterUnityObject(this IEntityHub entityHub, IHyperlink entityInfo, UnityEngine.Object unityObject, params object[] contexts)
        {
            var entity = new UnityEntity(entityInfo, unityObject, contexts);
            entityHub.Register(entity);
            return entity;
        }

        public static void UnregisterAndDestroyGameObject(this IEntityHub entityHub, Guid guid)
        {
            var entity = entityHub.Find(guid);
            if (entity != null)
            {
                var gameObject = entity.GetUnityGameObject();
                if (gameObject != null)
                {
                    // When the GameObject is already gone, only the unregister step runs.
                    ExtUnity.SafeDestroy(gameObject);
                }

                entityHub.Unregister(guid);
            }
        }

        private class UnityEntity : IEntity
        {
            public Guid Id { get; }
            public IHyperlink Info { get; }
            public object RawObject { get; }
            public IReadOnlyList<object> Contexts { get; }

            public UnityEntity(IHyperlink entityInfo, UnityEngine.Object unityObject, params object[] contexts)
            {
                Id = unityObject.GetGuid();
                Info = entityInfo;
                RawObject = unityObject;
                Contexts = contexts;
            }
        }
    }
}
