/*
 * Base for views that keep one component of type T per player seat. Init walks the first
 * playerCount children of a given transform, looks under each one at the serialized viewPath, and
 * stores the T found there at that seat's index. Subclasses then reach these components through
 * GetViewByIndex.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Components;
using Components.PlayerInfo;
namespace Components.UI.PlayerInfo.Common
{
    /// <summary>
    /// 玩家信息子子界面通用基类(用于每个玩家部分界面)
    /// </summary>
    /// <typeparam name="M">界面数据</typeparam>
    public abstract class PlayerInfosSubView<T, M> : ModelingView<M>, IPlayerInfoSubView where T : Component
    {
        [SerializeField] protected T[] views;
        [SerializeField] string viewPath = string.Empty;

        public virtual void Init(Transform trans, int playerCount)
        {
            views = new T[playerCount];
            for (int i = 0; i < playerCount; i++)
            {
                // Children are read by position, so trans needs at least playerCount children or
                // GetChild throws.
                views[i] = FindInPath(trans.GetChild(i), viewPath);
            }
        }

        protected T FindInPath(Transform trans, string path)
        {
            var itemTrans = trans.Find(path);
            if (itemTrans == null)
            {
                DebugWrapper.LogError("Find in path error! Transform: " + trans.name + ", path: " + path);
                // A failed lookup logs an error and leaves a null slot instead of stopping Init.
                return default(T);
            }

            // GetComponent yields null when the found transform has no T.
            return itemTrans.GetComponent<T>();
        }

        /// <summary>
        /// 根据序号获取展示对象
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public T GetViewByIndex(int index)
        {
            return views.SafeGet(index);
        }
    }
}
