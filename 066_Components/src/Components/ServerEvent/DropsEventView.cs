/*
 * Shows tappable reward drops by reusing a fixed set of slots found under a root transform.
 * DropListHandle is a small pool: it hands out a random free entry, or recycles the entry taken
 * longest ago when every entry is busy. Each UpdateView takes a slot, arms a timeout of
 * durationMs, attaches a fresh appearance object, wires the click handler and fires the "play"
 * trigger. Both a click and the timeout end in ResetDropItem, which fires "click", disables the
 * button, returns the slot to the pool and destroys the appearance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Components.Audio;
using Components.ServerEvent.View;
using UniRx;
using UnityEngine;
using DirectEventViewModel = Components.ServerEvent.View.DirectEventViewModel;

namespace Components.ServerEvent
{
    public class DropListHandle<T> where T : IEquatable<T>
    {
        class PoolTarget
        {
            public T target;
            public bool isActive;
        }

        private List<PoolTarget> _targetsList;

        /// <summary>
        /// origin is called once, and every entry starts inactive.
        /// </summary>
        public DropListHandle<T> Init(Func<List<T>> origin)
        {
            _targetsList = origin()
                .Select(t => new PoolTarget() { target = t, isActive = false })
                .ToList();
            return this;
        }

        /// <summary>
        /// Each picked entry is moved to the end of the list, so when none is free, First returns
        /// the one taken longest ago; for example [A,B,C] all active gives A and becomes [B,C,A].
        /// The list must not be empty, or First throws.
        /// </summary>
        public T GetItem()
        {
            var fs = _targetsList.Where(t => !t.isActive);

            //随机获取
            var item = fs.Any()
                ? fs.Skip(UnityEngine.Random.Range(0, fs.Count())).First()
                : _targetsList.First();

            item.isActive = true;

            // Moving the item to the end keeps the list ordered from least to most recently taken.
            _targetsList.Remove(item);
            _targetsList.Add(item);

            return item.target;
        }

        public void ReleaseItem(T item)
        {
            // Entries are matched through T.Equals, and a null target never matches.
            var f = _targetsList.FirstOrDefault(t => t.target?.Equals(item) ?? false);
            if (f != null)
            {
                f.isActive = false;
            }
        }
    }


    public class DropsEventView : ModelingView<DropsEventView.Model>
    {
        [SerializeField]
        private Transform _root;

        [SerializeField]
        private Prop.PropAndRewardObjectConfig _apprCfg;

        [SerializeField]
        private AudioClip _soundOnShow;

        [SerializeField]
        private AudioClip _soundOnClick;

        private DropListHandle<DropItem> _dropNodes;

        private void Awake()
        {
            // Only direct children of _root are scanned; a child without both a TapDelegate and an
            // Animator somewhere beneath it, inactive ones included, is not used as a slot.
            _dropNodes = new DropListHandle<DropItem>().Init((() =>
            {
                var ff =  new List<DropItem>();
                foreach(Transform trans in _root)
                {
                    var item = new DropItem()
                    {
                        btn = trans.GetComponentInChildren<View.TapDelegate>(true),
                        anim = trans.GetComponentInChildren<Animator>(true)
                    };
                    if (item.btn && item.anim)
                    {
                        ff.Add(item);
                    }
                }

                return ff;
            }));
        }

        public override Task UpdateView(Model model)
        {
            var dio = _dropNodes.GetItem();
            // A recycled slot may still hold the previous drop's timer, and replacing it here
            // stops that older timeout from releasing the new drop early.
            ResetAutoReleaseHandle(dio, model);
            ResetAppr(dio, model);
            ResetBtnOnClick(dio, model);
            dio.anim.SetTrigger(_playHash);
            
            App.audioPlayer.PlayOneShot(_soundOnShow);
            return Task.CompletedTask;
        }

        private void ResetAutoReleaseHandle(DropItem dropItem,Model model)
        {
            dropItem.autoReleaseHandle?.Dispose();
            // The timer fires once after durationMs and then releases the slot as if it had
            // expired untapped.
            dropItem.autoReleaseHandle = Observable.Timer(TimeSpan.FromMilliseconds(model.durationMs)).Subscribe((_) =>
            {
                ResetDropItem(dropItem);
            });
        }

        private void ResetAppr(DropItem dropItem,Model model)
        {
            ClearAppr(dropItem);
            // The appearance object is parented under the button, so destroying it in ClearAppr
            // removes only the visual.
            dropItem.appr = model.buttonApprModel.InstantiateApprObject(_apprCfg, dropItem.btn.transform).transform;
        }

        private void ResetBtnOnClick(DropItem dropItem, Model model)
        {
            dropItem.btn.SetTapHandler((() =>
            {
                // The timeout is cancelled first so it cannot reset the slot a second time after
                // the click.
                dropItem.autoReleaseHandle.Dispose();
                model.onClick();
                App.audioPlayer.PlayOneShot(_soundOnClick);
                ResetDropItem(dropItem);
            }));
            dropItem.btn.SetInteractable(true);
        }
        
        /// <summary>
        /// Shared end step for both click and timeout: it plays the exit animation, blocks further
        /// taps, frees the pool entry and removes the visual.
        /// </summary>
        private void ResetDropItem(DropItem item)
        {
            item.anim.SetTrigger(_clickHash);
            item.btn.SetInteractable(false);
            _dropNodes.ReleaseItem(item);
            ClearAppr(item);
        }

        private void ClearAppr(DropItem item)
        {
            if (item.appr)
            {
                Destroy(item.appr.gameObject);
                item.appr = null;
            }
        }

        /// <summary>
        /// Trigger hashes are computed once and reused for every SetTrigger call.
        /// </summary>
        private static readonly int _clickHash = Animator.StringToHash("click");
        private static readonly int _playHash = Animator.StringToHash("play");

        private class DropItem:IEquatable<DropItem>
        {
            public View.TapDelegate btn;
            public Animator anim;
            public Transform appr;
            public IDisposable autoReleaseHandle;


            /// <summary>
            /// Two items are equal when they share the same non-null button; this is the key
            /// ReleaseItem uses to find the pool entry.
            /// </summary>
            public bool Equals(DropItem other)
            {
                return btn != null && btn == other?.btn;
            }
        }

        public class Model
        {
            public DirectEventViewModel.IButtonApprModel buttonApprModel;
            public int durationMs;
            public Action onClick;
        }
    }
}
