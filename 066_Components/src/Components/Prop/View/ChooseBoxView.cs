/*
 * Shows a choose box as a 3D ring of rewards, with one RingItemRewardView per reward. UpdateView
 * destroys the previous items and passes the reward count and InstantiateBoxRewardView to
 * RingScroll3DHandler, which calls back to build each item by index from _model. Clicks rotate the
 * ring to the clicked index before forwarding to the model, and drag, select and cancel pass
 * straight through. Each item receives the shared animator, durations, reveal root, ring object
 * and clips, then runs its own opening sequence.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using Nornerio.CoreData.Prop;
using Components.Attributes;
using Components.Audio.Gramophones.Scripts;
using Components.EditorExtension;
using Components.UI;
using UnityEngine;
using UnityEngine.Serialization;
using ViewComponents.Runtime.Script.Ext;

namespace Components.Prop.View {

    public class ChooseBoxView : ModelingView<ChooseBoxView.Model> {

        [Serializable]
        public class Model {
            public RingItemRewardView.Model[] rewards;

            public Action OnDrag;
            public Action<int> OnClick;
            public Action<int> OnSelect;
            public Action OnCancelSelect;
        }

        [SerializeField]
        private RingScroll3DHandler ringScroll3DHandler;
        /// <summary>
        /// Index the ring rotates to once it is built.
        /// </summary>
        [SerializeField, ShowAs("打开时默认展示的序号")]
        private int indexOnShow;
        [SerializeField]
        private RingItemRewardView boxRewardViewPrefab;
        [SerializeField]
        private AudioClip onClickAudioClip;
        [SerializeField]
        private AudioClip onOpenAudioClip;
        [SerializeField, AllowNone]
        private Animator animator;
        [SerializeField, Header("4个时长：打开前、打开至展示、展示时长、关闭后")]
        private float[] animatorDurations;
        [SerializeField, AllowNone]
        private Transform showRewardRoot;
        
        public async override Task UpdateView(Model model) {
            // Stops any tweens tagged with this view before rebuilding.
            DOTween.Kill(this);
            // Must be set before the handler's update, because InstantiateBoxRewardView reads
            // _model.rewards[index].
            _model = model;
            foreach (var item in _items) {
                ExtUnity.SafeDestroy(item.gameObject);
            }
            _items.Clear();
            await ringScroll3DHandler.UpdateView(new RingScroll3DHandler.Model() {
                count = model.rewards.Length,
                InstantiateFunc = InstantiateBoxRewardView,
                OnDrag = model.OnDrag,
                OnClick = (int index) => {
                              // The ring rotates first, then the model's OnClick sees the same
                              // index.
                              ringScroll3DHandler.RotateToIndex(index);
                              model.OnClick?.Invoke(index);
                          },
                OnSelect = (int index) => model.OnSelect?.Invoke(index),
                OnCancelSelect = () => model.OnCancelSelect?.Invoke()
            });
            
            // After building, the handler's OnHide runs, then the ring is activated and rotated to
            // indexOnShow, in that order.
            ringScroll3DHandler.OnHide();
            ringScroll3DHandler.gameObject.SetActive(true);
            ringScroll3DHandler.RotateToIndex(indexOnShow);
        }

        private List<RingItemRewardView> _items = new List<RingItemRewardView>();
        private Model _model;

        private RingScroll3DItem InstantiateBoxRewardView(int index) {
            var item = Instantiate(boxRewardViewPrefab, ringScroll3DHandler.rootTR);
            // Every item drives the same Animator and durations, so opening from any item plays
            // the single box animation.
            item.animator = animator;
            item.animatorDurations = animatorDurations;
            item.showRewardRoot = showRewardRoot;
            // Lets the item hide the whole ring when its opening starts; the next UpdateView here
            // activates it again.
            item.ringScrollGO = ringScroll3DHandler.gameObject;
            item.onClickAudioClip = onClickAudioClip;
            item.onOpenAudioClip = onOpenAudioClip;
            item.UpdateView(_model.rewards[index]);
            _items.Add(item);
            // The handler receives the item's RingScroll3DItem, not the view itself.
            return item.ringScroll3DItem;
        }

    }
}
