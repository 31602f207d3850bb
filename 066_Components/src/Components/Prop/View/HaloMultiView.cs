/*
 * Builds a ring of particle halos around an attach point from the unexpired entries of a
 * HaloListModel. UpdateHalos creates the root once, arranges entries into allLevelCount slots with
 * GetLayout, and skips rebuilding when every slot's level and expiry are unchanged. Otherwise it
 * creates one HaloSingleView for each filled slot, with a radius set by slot position and a main
 * or sub effect from GetMainOrSub, then destroys the previous halos. Each halo carries a timer
 * that calls UpdateHalos again when that entry expires.
 */
using Cheers;
using Components.Extend;
using Nornerio.CoreData;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.Assertions;

namespace Components.Prop.View
{
    public class HaloMultiView : MonoBehaviour
    {
        [SerializeField] public Vector3 haloRootPosition;
        [SerializeField] public Vector3 haloRootRotation;
        [SerializeField] private HaloSingleView[] haloPrefabs;
        [SerializeField] private HaloSingleView[] negativeHaloPrefabs;
        [SerializeField] private float minRadius;
        [SerializeField] private float stepRadiusOfEachLevel;
        [SerializeField] private int allLevelCount;
        public bool isTable = false;
        
        private HaloModel[] currentModels;
        private HaloSingleView[] currentHalos;
        private Transform haloRoot;

        public void UpdateHalos(HaloListModel model, Transform attachRoot, bool withOffset = true)
        {
            if (!model.isShow)
            {
                if (haloRoot != default)
                    haloRoot.gameObject.SetActive(false);
                return;
            }
            isTable = model.isTable;
            
            var childWasInit = false;
            // The root is created only on the first showing. childWasInit then forces a full build
            // even when the layout matches the cached models.
            if (haloRoot == default)
            {   // 第一次生成 光环父节点.
                var go = new GameObject($"HaloRoot@{nameof(HaloMultiView)}");
                haloRoot = go.transform;
                haloRoot.SetParent(attachRoot, false);
                if (withOffset)
                {
                    haloRoot.localPosition = haloRootPosition;
                    haloRoot.localRotation = Quaternion.Euler(haloRootRotation);
                }
                childWasInit = true;
            }
            haloRoot.gameObject.SetActive(true);
            var halos = GetLayout(model.datas.Where(d => d.LastTime > 0), allLevelCount);

            if (
                 !childWasInit &&
                 currentModels != null &&
                 currentModels.Length == halos.Length &&
                 Enumerable.Range(0, halos.Length).All(i =>
                 {
                     var (a, b) = (currentModels[i], halos[i]);
                     return a?.level == b?.level && a?.expiredTime == b?.expiredTime;
                 }))
            {
                return;
            }
            currentModels = halos;
            // Empty slots map to 0. GetHaloLevel never returns 0, so 0 marks a slot as empty.
            var levels = halos.Select(h => h?.level ?? 0).ToArray();
            var mainEffect = GetMainOrSub(levels);
            var halosInst = new HaloSingleView[allLevelCount];
            for (int i = 0; i < allLevelCount; i++)
            {
                // The loop reads up to allLevelCount entries of levels, which has the same length
                // as the GetLayout result.
                var level = levels[i];
                var idx = i;
                void NewExpiredHalo(long _)
                {
                    UpdateHalos(model, attachRoot, withOffset);
                }

                if (level != default)
                {
                    // Positive levels index haloPrefabs from 0, and negative levels index
                    // negativeHaloPrefabs by their magnitude: level 2 uses haloPrefabs[1], and
                    // level -3 uses negativeHaloPrefabs[2].
                    var prefab = level >= 0 ? haloPrefabs[level - 1] : negativeHaloPrefabs[-level - 1];
                    if (haloRoot == default) return;
                    var halo = prefab.CheckedInstantiate(haloRoot, false);
                    // Slot 0 gets the widest ring and the last slot gets minRadius. For example,
                    // with 3 slots, minRadius 1 and a step of 0.5, the radii are 2, 1.5 and 1.
                    halo.SetRadius(minRadius + stepRadiusOfEachLevel * (allLevelCount - 1 - i));
                    halo.SetEffect(mainEffect[i]);
                    
                    // The expiry timer is tied to the halo object, so destroying that halo on a
                    // later rebuild cancels the pending refresh.
                    Observable.Timer(TimeSpan.FromMilliseconds(halos[idx].LastTime))
                        .Subscribe(NewExpiredHalo)
                        .AddTo(halo);
                    halosInst[i] = halo;
                }
            }

            // Old halos are destroyed only after the new set is built.
            currentHalos?.ForEach(h =>
            {
                if (h != null) Destroy(h.gameObject);
            });
            currentHalos = halosInst;
        }

        public void OnDestroy()
        {
            if (haloRoot != default)
                Destroy(haloRoot.gameObject);
        }

        public static HaloModel[] GetLayout(IEnumerable<HaloModel> halos, int allLevelCount)
        {
            // Keeps the highest allLevelCount levels and centers them in the slot array. Even
            // ranks fill from the left and odd ranks from the right, so higher levels sit outside
            // and lower ones in the middle. With 5 slots and 3 halos, the offset is 1: rank 0 goes
            // to slot 1, rank 1 to slot 3 and rank 2 to slot 2.
            var sortedHalos = halos.OrderByDescending(h => h.level).Take(allLevelCount).ToArray();
            var len = sortedHalos.Length;
            var ret = new HaloModel[allLevelCount];
            var offset = (allLevelCount - len) / 2;
            for (int i = 0; i < len; i++)
            {
                int idx = 0;
                if (i % 2 == 0)
                {
                    idx = i / 2;
                }
                else
                {
                    idx = len - 1 - i / 2;
                }

                ret[idx + offset] = sortedHalos[i];
            }

            return ret;
        }

        public static bool[] GetMainOrSub(int[] levels)
        {
            var ret = new bool[levels.Length];
            // Within each distinct level, occurrences alternate main and sub from left to right.
            // For [2,1,2,2], this gives true, true, false, true.
            foreach (var l in new HashSet<int>(levels))
            {
                var next = true;
                for (int i = 0; i < levels.Length; i++)
                {
                    if (levels[i] == l)
                    {
                        ret[i] = next;
                        next = !next;
                    }
                }
            }

            return ret;
        }
    }
}
