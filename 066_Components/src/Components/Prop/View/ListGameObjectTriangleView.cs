/*
 * Lays out caller-supplied transforms in a row with the middle items nearest, highest-scaled and
 * full-size, and the ends deeper and smaller. Items can optionally grow from the origin and spin
 * in place. UpdateModel wraps each transform in a fresh copy of the _objItem prefab and computes
 * final positions and scales. It then either tweens the items to those values or snaps them there.
 * Every tween and loop is tagged with this view as its id, so DOTween.Kill(this) at the start of
 * each update stops the previous round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cheers;
using Components.Attributes;
using Components.EditorExtension;
using DG.Tweening;
using UnityEngine;

namespace Components.Prop.View
{
    /// <summary>
    /// Prefab item: the caller's transform is parented under Archor, and Name, which may be left
    /// unassigned, shows the item's label.
    /// </summary>
    public class ListGameObjectItemView : MonoBehaviour
    {
        public Transform Archor;
        [AllowNone]
        public UI.FlagView Name;
    }

    // 三角形布局显示物体
    public class ListGameObjectTriangleView : ModelingViewInTime<ListGameObjectTriangleView.Model>
    {
        [Serializable]
        public class Model
        {
            public Func<List<Item>> InstantiateTrans;
            public float showDuration;
            /// <summary>
            /// Receives the built items after showDuration seconds, but only when isPlayShowAnim
            /// and isPlayHideAnim are both true.
            /// </summary>
            public Action<List<ListGameObjectItemView>> onComplete;
            public bool isPlayShowAnim = true;
            public bool isPlayHideAnim = true;
            public bool isAutoRotate = true;
        }

        public class Item
        {
            public Transform GameObject;
            public string Name;
        }

        private struct TransformInfo
        {
            public Transform target;
            public Vector3 localPos;
            public Vector3 localScale;
        }

        [SerializeField]
        [ShowAs("宽度间隔")]
        private float _xGap;

        [SerializeField]
        [ShowAs("高度")]
        private float _y;

        [SerializeField]
        [ShowAs("远近间隔")]
        private float _zGap;

        [Range(0, 1f)]
        [SerializeField]
        [Header("最小缩放倍率")]
        private float _minScale;

        [SerializeField]
        [ShowAs("出现动画时间")]
        private float _showTimeCost;

        [SerializeField]
        [ShowAs("物体自转速度(度/s)")]
        private float _autoRotSpd;

        [SerializeField]
        private ListGameObjectItemView _objItem;

        [SerializeField]
        private Transform _archorParent;

        protected override void UpdateModel(Model model, ref float timeTaken)
        {
            if (model.InstantiateTrans is null)
            {
                return;
            }
            
            // Stops the old rotation loop, show tweens and pending completion timer before
            // InstantiateTrans replaces the items they act on.
            DOTween.Kill(this);
            var targets = InstantiateTrans(model); //沿y轴正方向看去, 物体的顺序, 应为 2,1,0,1,2
            var finalTrans = GetTargetsFinalTransInfo(targets);
            if (model.isPlayShowAnim)
            {
                PlayShowAnim(finalTrans);
                if (model.isPlayHideAnim)
                {
                    // An empty sequence used only as a showDuration-second timer; because it is
                    // tagged with this, a newer update cancels it.
                    DOTween.Sequence()
                        .SetId(this)
                        .SetDelay(model.showDuration)
                        .onComplete = () =>
                    {
                        model.onComplete(targets);
                    };
                }
            }
            else
            {
                finalTrans.ForEach(transInfo =>
                {
                    transInfo.target.localPosition = transInfo.localPos;
                    transInfo.target.localScale = transInfo.localScale;
                });
            }
        }

        [SerializeField] private Model _testModel;

        [SerializeField]
        [ShowAs("测试物体")]
        private List<Transform> _testTargets;
        [ClickMe("视图测试")]
        private void RunTestModel()
        {
            _testModel.InstantiateTrans = () => _testTargets.Select(t =>
                new ListGameObjectTriangleView.Item()
                {
                    GameObject = t,
                    Name = "test",
                }).ToList();
            UpdateModel(_testModel);
        }

        private List<ListGameObjectItemView> InstantiateTrans(Model model)
        {
            var targets = new List<ListGameObjectItemView>();
            // Old items are destroyed, and DetachChildren unparents anything still under
            // _archorParent, so from here on only the new items are its children.
            _archorParent.DestroyAllChildren();
            _archorParent.DetachChildren();

            model.InstantiateTrans().ForEach(i =>
            {
                var target = Instantiate(_objItem, _archorParent);
                var trans = i.GameObject;
                // The supplied transform moves into the new item's Archor with its local position,
                // rotation and scale reset, so the item's own placement decides where it appears.
                trans.parent = target.Archor;
                trans.localPosition = Vector3.zero;
                trans.localScale = Vector3.one;
                trans.localEulerAngles = Vector3.zero;
                
                target.gameObject.SetActive(true);
                if (target.Name != null)
                {
                    target.Name.Show(i.Name, true);
                }
                targets.Add(target);
            });
            
            //自动旋转
            if (model.isAutoRotate)
            {
                // The interval is Time.deltaTime as read when the loop is built. Each tick turns
                // every item about its local up axis by the current deltaTime times _autoRotSpd
                // degrees, until the next update kills the loop.
                DOTween.Sequence()
                    .SetId(this)
                    .AppendInterval(Time.deltaTime)
                    .AppendCallback(() =>
                    {
                        targets.ForEach(t =>
                        {
                            t.transform.localEulerAngles += Time.deltaTime * _autoRotSpd * Vector3.up;
                        });
                    })
                    .SetLoops(-1);
            }

            return targets;
        }

        //从前往后显示, 最中间高, 两边低, 中间大, 两边小
        private List<TransformInfo> GetTargetsFinalTransInfo(List<ListGameObjectItemView> targets)
        {
            var transforms = new List<TransformInfo>();
            var itemNum = targets.Count;

            //最中间的下标为 maxMidIndex, 正值取右侧的, 负值取左侧的
            //举例1: itemNum 为 6, 那么下标为 0 ~ 5, 中间的下标是 2.5, 应该取右侧, 则 maxMidIndex = 3, 中间的权重为两个
            //举例2: itemNum 为 5, 那么下标为 0 ~ 4, 中间的下标是 2  应该取右侧, 则 maxMidIndex = 2, 中间的权重为1个

            var isZGapScaleFac = itemNum % 2;
            // midCount is the number of distinct depth levels, 3 for both 5 and 6 items.
            var midCount = itemNum / 2 + isZGapScaleFac;
            for (var i = 0; i < itemNum; i++)
            {
                // Centred on the middle of the list, with index 0 on the positive side: for 5
                // items, x runs 2, 1, 0, -1, -2 times _xGap.
                var x = -_xGap * (i - (itemNum - 1) / 2f);

                //对于itemNum%2 == 0 的情况, 左右中会各出现一次, 必须要取左边的作为 maxMidIndex
                //举例1: itemNum == 6, 0,1,2|3,4,5, maxMidIndex = 2.5, 左数: i >= 3, 没有等于3的情况, 权重为0, floor(2.5) == 2, ceil(2.5) == 3
                //举例2: itemNum == 5, 0,1,|2,|3,4, maxMidIndex = 2, 左数: i >= 2, 等于2的情况为1个, 权重为1, floor(2) == 2, ceil(2) == 2
                var scaleFaz = isZGapScaleFac == 0 && i >= itemNum / 2 ? -0.5f : 0;
                // (itemNum - 1) / 2 uses integer division, and for even counts the right half is
                // shifted by -0.5 before the cast truncates. Traced, 6 items give depths
                // 2,1,0,0,1,2 and 5 items give 2,1,0,1,2, so the two middle items of an even list
                // share depth 0.
                var maxMidIndex = (int) Mathf.Abs(i - (itemNum - 1) / 2 + scaleFaz);
                var z = _zGap * maxMidIndex;
                // Scale falls linearly from 1 at depth 0 to _minScale at depth midCount - 1: with
                // 5 items and _minScale 0.4, depths 0,1,2 give 1, 0.7, 0.4. With a single level (1
                // or 2 items), scale stays 1 and the division is skipped.
                var scale = midCount == 1 ? 1 : (_minScale - 1) * maxMidIndex / (midCount - 1) + 1;
                transforms.Add(new TransformInfo()
                {
                    target = targets[i].transform,
                    localPos = new Vector3(x, _y, z),
                    localScale = scale * Vector3.one,
                });
            }

            return transforms;
        }

        private void PlayShowAnim(List<TransformInfo> finalTransInfo)
        {
            finalTransInfo.ForEach(trans =>
            {
                // Each item starts collapsed at the parent's origin, then moves and scales to its
                // final values over _showTimeCost seconds.
                trans.target.localPosition = Vector3.zero;
                trans.target.localScale = Vector3.zero;
                trans.target.DOLocalMove(trans.localPos, _showTimeCost)
                    .SetId(this);
                trans.target.DOScale(trans.localScale, _showTimeCost)
                    .SetId(this);
            });
        }
    }
}
