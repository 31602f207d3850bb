/*
 * Shows one player's DaoFan state as one of three child objects, and the whole panel is visible
 * only when the type is above Disabled and the multiplier exceeds 1. UpdateInfo caches the last
 * type and returns false without changes for a repeat. Clear resets the cache to Disabled and
 * hides everything.
 */
using UnityEngine;

namespace DDZ.Model.View
{
    public class DaoFanInfo : MonoBehaviour
    {
        [SerializeField] private GameObject dao;
        [SerializeField] private GameObject gen;
        [SerializeField] private GameObject fan;

        private DaoFanType cacheType;

        public void Clear()
        {
            cacheType = DaoFanType.Disabled;
            gameObject.SetActive(false);
            HideAll();
        }

        /// <summary>
        /// 更新倒反信息
        /// </summary>
        public bool UpdateInfo(DaoFanType type, int multiplier)
        {
            if (cacheType == type)
            {
                return false;
            }

            cacheType = type;
            // For example, type Fan with multiplier 1 keeps the panel hidden, even though the fan
            // child is switched on beneath it.
            gameObject.SetActive(type > DaoFanType.Disabled && multiplier > 1);
            HideAll();
            // Disabled and unlisted types map to no child, so every child stays hidden.
            DaoFanGO(type)?.SetActive(true);
            return true;
        }

        private GameObject DaoFanGO(DaoFanType type)
        {
            switch (type)
            {
                case DaoFanType.Dao:
                    return dao;
                case DaoFanType.Gen:
                    return gen;
                case DaoFanType.Fan:
                    return fan;
                default:
                    return null;
            }
        }

        private void HideAll()
        {
            dao.SetActive(false);
            gen.SetActive(false);
            fan.SetActive(false);
        }
    }
}
