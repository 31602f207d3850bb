/*
 * Splits a set of tile codes into every full arrangement of groups that a MahjongRule allows, by
 * building a tree in which each node takes one group out of its parent's remaining codes. The tree
 * is built as soon as a node is constructed: the node sorts its codes, tries each group function
 * on the smallest code, and keeps only children that can use up all codes. winHands follows each
 * root-to-leaf path, makes a MahjongWinHand from the path's groups, and keeps the valid, distinct
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameBase;

using UnityEngine;

namespace Mahjong.AI
{
    public class MahjongCombo
    {
        private static bool VERBOSE_INFO = false;

        /// <summary>
        /// 组合麻将 获取当前牌的组合
        /// </summary>
        public MahjongCombo(MahjongRule rule, IEnumerable<int> codes) : this(rule, codes.ToList())
        {
        }

        /// <summary>
        /// The list is sorted in place and kept by this node. The public constructor passes a fresh
        /// copy and GetRemainCodeList builds a new list, so no caller's collection is reordered.
        /// </summary>
        protected MahjongCombo(MahjongRule rule, List<int> codes, int[] selfGroup = null)
        {
            _rule = rule;
            _noComboCodes = codes;
            _group = selfGroup;

            _noComboCodes.Sort();

            Build();
        }

        public bool canWin
        {
            get
            {
                // A node with no children can win only if no codes are left. Build keeps only
                // winnable children, so any node that has a child reports true.
                if(_nextCombos.Count == 0)
                {
                    return _noComboCodes.Count == 0;
                }
                return _nextCombos.All(combo => combo.canWin);
            }
        }

        int[] _group;
        List<int> _noComboCodes;
        MahjongRule _rule;
        List<MahjongCombo> _nextCombos = new List<MahjongCombo>();

        /// <summary>
        /// 构建下一层
        /// </summary>
        public void Build()
        {
            if( _noComboCodes.Count == 0)
            {
                // this is the end
                if (VERBOSE_INFO)
                    PrettyLog.Log("<End of Combo Sequence>");
                return;
            }

            if (VERBOSE_INFO)
                PrettyLog.Log("<Building> {0} with {1}", this, _noComboCodes.printArray());
            // After sorting, index 0 holds the smallest code, so every group tried here must
            // contain it, and each level fixes one tile.
            var code = _noComboCodes[0];

            var groupFuncs = _rule.GetGroupFuncs();
            foreach(var func in groupFuncs)
            {
                var groupCodes = func(code, _noComboCodes);
                if(groupCodes != null)
                {
                    var nextCombo = new MahjongCombo(_rule, GetRemainCodeList(_noComboCodes, groupCodes), groupCodes);
                    if(nextCombo.canWin)
                        _nextCombos.Add(nextCombo);
                }
            }
            if(VERBOSE_INFO)
                PrettyLog.Log("Next Combo Count: {0}, No combo codes: {1}", _nextCombos.Count, _noComboCodes.printArray());
        }

        /// <summary>
        /// Removes one occurrence per entry, so duplicates count: {1,1,2} minus {1,2} leaves {1}.
        /// </summary>
        List<int> GetRemainCodeList(IEnumerable<int> src, int[] substract)
        {
            var ret = new List<int>(src);
            for(int i = 0; i < substract.Length; i ++)
            {
                ret.Remove(substract[i]);
            }
            return ret;
        }

        MahjongWinHand[] _whs;
        public MahjongWinHand[] winHands
        {
            get
            {
                // Computed on first access and reused after that.
                return _whs != null ? _whs : (_whs = GetWinHands());
            }
        }

        MahjongWinHand[] GetWinHands()
        {
            var groups = new List<List<int[]>>();
            GetWinHandsRecursively(groups);
            var whs = new List<MahjongWinHand>();
            foreach(var group in groups)
            {
                if (group == null || group.Count == 0)
                    continue;
                var wh = new MahjongWinHand(_rule, group.ToArray());
                if (wh.IsValid)
                {
                    whs.Add(wh);
                }
            }
            return whs.Distinct(new MahjongWinHand.Equality()).ToArray();
        }

        void GetWinHandsRecursively(List<List<int[]>> list)
        {
            // A leaf starts a path that holds its own group. A root with no children adds an empty
            // list, which GetWinHands skips.
            if(_nextCombos.Count == 0)
            {
                list.Add(_group != null ? new List<int[]>() { _group } : new List<int[]>());
                return;
            }
            var selfGroups = new List<List<int[]>>();
            foreach(var combo in _nextCombos)
            {
                combo.GetWinHandsRecursively(selfGroups);
            }
            if(_group != null)
            {
                foreach(var selfGroup in selfGroups)
                {
                    // Each child path gets this node's group added at the end, so a finished path
                    // lists its groups from leaf to root.
                    selfGroup.Add(_group);
                }
            }
            list.AddRange(selfGroups);
        }

        public void Print()
        {
            winHands.ForEach(wh => PrettyLog.Log("{0}", wh));
        }

        public override string ToString()
        {
            return _group.printArray();
        }
    }
}
