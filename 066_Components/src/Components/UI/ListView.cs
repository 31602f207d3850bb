using System;
using System.Collections.Generic;
using UnityEngine;

namespace Components.UI
{
    /// <summary>
    /// Keeps a pool of item views: Update shows the first count views (creating the missing ones),
    /// runs the updater on each and hides the rest.
    /// </summary>
    public class ListView<T> where T : Component
    {
        public readonly List<T> list = new List<T>();

        public void Update(Action<T, int> updater, int count, Func<T> creator)
        {
            Update(updater, count, _ => creator());
        }

        public void Update(Action<T, int> updater, int count, Func<int, T> creator)
        {
            while (list.Count < count) list.Add(creator(list.Count));
            for (var i = 0; i < list.Count; i++)
            {
                var view = list[i];
                view.gameObject.SetActive(i < count);
                if (i < count) updater(view, i);
            }
        }
    }
}
