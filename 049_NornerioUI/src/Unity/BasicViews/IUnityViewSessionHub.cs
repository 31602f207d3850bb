/*
 * Routing delegate and session hub that UnityViewSyncer uses: the router picks a GameObject from a
 * route value, and the hub decides whether a method binding opens a new session.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Nornerio.UI.Unity.BasicViews {
    public delegate GameObject GameObjectRouter(GameObject rawGameObject, object route);

    public interface IUnityViewSessionHub {
        /// <summary>
        /// 将新的Session挂载到View上
        /// </summary>
        /// <param name="unityView"></param>
        /// <param name="sessionType">生命周期类别</param>
        /// <param name="session"></param>
        /// <returns>是否确是新的Session</returns>
        bool WithNewSession(UnityEngine.Object unityView, string sessionType, object session);
    }

    public interface IUnsafeUnityViewSessionHub : IUnityViewSessionHub
    {
        void ClearDestroyedView();
    }
}
