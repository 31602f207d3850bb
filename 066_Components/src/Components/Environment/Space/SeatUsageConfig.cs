/*
 * Maps integer ids set in the Inspector to transforms; FindUsageOfId returns the Target of the
 * first item with that id, so the earliest entry wins on duplicates, or null when none matches.
 */
using System;
using UnityEngine;
using System.Linq;

namespace Components.Environment.Space
{
    /// <summary>
    /// 配置座位交互物体列表，暂时不考虑配置入库
    /// </summary>
    public class SeatUsageConfig : MonoBehaviour
    {
        [SerializeField] private SeatUsageItem[] items;
        
        [Serializable]
        class SeatUsageItem
        {
            public int Id;
            public Transform Target;
        }

        public Transform FindUsageOfId(int id)
        {
            var item = items.FirstOrDefault(i => i.Id == id);
            return item?.Target;
        }
    }
}
