/*
 * Plays win fireworks at anchors keyed by angle index, converting seat types to angle indexes
 * through TableUtils where needed. A normal win uses the first prefab; a strong win plays both the
 * first and the second. Each prefab gets at most one instance per angle, created on first use
 * under that angle's anchor and cached in its own dictionary. Later plays and Clear reuse those
 * same objects.
 */
using System.Collections.Generic;
using System.Linq;
using Cheers;
using GameBase;
using UnityEngine;

namespace Components.PerspectiveBalance {
    // 获取对应头像位置的烟花特效
    public class FireworksEffectView : MonoBehaviour {

        [System.Serializable]
        public class FireworksAnchor {
            public int angleIdx;
            public Transform anchor;
        }

        public List<FireworksAnchor> fireworksAnchors;
        public FireworksView fireworksViewPrefab;
        public FireworksView fireworksViewPrefab2;

        private Dictionary<int, FireworksView> angleToViewDict = new Dictionary<int, FireworksView>();
        private Dictionary<int, FireworksView> angleToViewDict2 = new Dictionary<int, FireworksView>();
        public void PlayNormalWinFXByAngleIdx(int angleIdx) {
            PlayFx(angleIdx, angleToViewDict, fireworksViewPrefab);
        }
        
        public void PlayNormalWinFXBySeatType(TSeatType seatType) {
            PlayNormalWinFXByAngleIdx(TableUtils.ViewSeatToAngleIdx((int)seatType));
        }
        
        public void PlayStrongWinFxByAngleIdx(int angleIdx) {
            PlayFx(angleIdx, angleToViewDict, fireworksViewPrefab);
            PlayFx(angleIdx, angleToViewDict2, fireworksViewPrefab2);
        }
        
        public void PlayStrongWinFxBySeatType(TSeatType seatType) {
            var angleIdx = TableUtils.ViewSeatToAngleIdx((int)seatType);    
            PlayStrongWinFxByAngleIdx(angleIdx);
        }

        private void PlayFx(int angleIdx, Dictionary<int, FireworksView> table, FireworksView prefab) {
            if (!table.ContainsKey(angleIdx)) {
                // First throws when no anchor has this angle index, so every angle that can be
                // played needs an entry in fireworksAnchors.
                Transform achor = fireworksAnchors.First(x => x.angleIdx == angleIdx).anchor;
                var fw = Instantiate(prefab, achor);
                fw.gameObject.SetActive(true);
                // A new instance is cleared before caching, so show starts with both effects
                // hidden.
                fw.Clear();
                table.Add(angleIdx, fw);
            }
            table[angleIdx].show();
        }
        
        [ClickMe]
        public void Clear() {
            angleToViewDict.Values.ForEach(x => x.Clear());
            angleToViewDict2.Values.ForEach(x => x.Clear());
        }
    }
}
