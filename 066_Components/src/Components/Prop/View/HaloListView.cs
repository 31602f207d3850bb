/*
 * Shows halo items in a scrolling grid, with a pop-up info panel for the tapped item and a reward
 * animation hook. A pushed HaloListModel is stored and the grid is rebuilt; the grid then calls
 * back for each cell to build the item's visual, its expiry animation and timers, and its click
 * handler. Each cell records its transform under the halo id, so ShowHaloEffect can later scroll
 * to that item and animate it. An item's expiry timer removes expired entries from the stored
 * model and rebuilds the grid. The info panel's timers share one disposable, and HideInfo releases
 * it.
 */
using Components.Prop.Extension;
using Components.UI;
using Nornerio.CoreData.Prop;
using Nornerio.CoreData.StoredItem.Extends;
using Nornerio.CoreData.StoredItem.UserItemSeed;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using GameAnalyticsSDK;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Components.Prop.View
{
    public class HaloListView : ModelingViewInTime<HaloListModel>
    {
        [SerializeField]
        private ScrollGrid scrollGrid = null;

        [SerializeField]
        private HaloUIItemConfig apprConfig = null;

        [SerializeField]
        private Transform info = null;

        [SerializeField]
        private Text infoName = null;

        [SerializeField]
        private Text infoCountDown = null;

        [SerializeField]
        private Text infoDescription = null;

        [SerializeField]
        private BtnView buttonViewPrefab = null;

        [SerializeField]
        private Transform buttonRoot = null;

        [SerializeField]
        private FlagView closeBtn = null;

        /// <summary>
        /// Seconds the info panel stays open before it hides itself; the default is 3.
        /// </summary>
        [SerializeField]
        private float infoShowDuration = 3f;

        /// <summary>
        /// Animator parameter hashes are computed once and shared by all instances, so the trigger
        /// and bool names are not hashed again on each call.
        /// </summary>
        private static readonly int Reward = Animator.StringToHash("Reward");
        private static readonly int Born = Animator.StringToHash("Born");
        private static readonly int WillExpired = Animator.StringToHash("WillExpired");

        /// <summary>
        /// 过期前多少秒播放过期动画
        /// </summary>
        [Header("过期前多少秒播放过期动画")]
        [SerializeField]
        float expiredAnimTimeSec = 20;

        /// <summary>
        /// Maps a halo id to its grid index and the item transform built for it. OnUpdateItem fills
        /// it, and the expiry callback removes entries from it.
        /// </summary>
        private readonly Dictionary<string, (int, Transform)> _haloItemTransforms = new Dictionary<string, (int, Transform)>();

        (int, Transform) HaloItemTransform(string storeId)
        {
            // Returns (-1, null) for a null id or an id with no built cell, and ShowHaloEffect
            // treats that pair as "nothing to show".
            if (! (storeId is null) && _haloItemTransforms.ContainsKey(storeId))
                return _haloItemTransforms[storeId];
            return (-1, null);
        }

        private void Start()
        {
            // Starts the grid with zero cells and the info panel hidden until a model arrives.
            Clear();
        }

        private HaloListModel model = null;
        private Coroutine hideInfoRoutine = null;
        private CompositeDisposable infoShowDisposable;

        protected override void UpdateModel(HaloListModel model, ref float timeTaken)
        {
            // A model that carries a reward id only plays the reward animation. The grid, the
            // stored model and the info panel are left as they are.
            if (RewardAmin(model))
            {
                return;
            }
            HideInfo();
            // When isShow is false, the previous model and the grid contents stay in place; only
            // the info panel is hidden.
            if (model.isShow)
            {
                this.model = model;

                UpdateModelInternal();
            }
        }

        bool RewardAmin(HaloListModel model)
        {
            if(model.rewardHaloId != null)
            {
                ShowHaloEffect(model.rewardHaloId);
                return true;
            }
            return false;
        }

        private void UpdateModelInternal()
        {
            // The layout is rebuilt first, presumably so the grid measures current sizes before it
            // lays out its cells.
            LayoutRebuilder.ForceRebuildLayoutImmediate(transform as RectTransform);
                
            scrollGrid.UpdateModel(new ScrollGrid.Model
            {
                dataCount = model.datas.Length,
                OnUpdateItem = OnUpdateItem,
                OnItemVisible = OnItemVisible
            });
        }

        private void OnUpdateItem(Transform cellTrans, int index)
        {
            if (!(model is null) && (index < model.datas.Length))
            {
                // Cells are reused, so the old item visual goes first. Destroying it also ends
                // every timer tied to it with AddTo(item).
                cellTrans.DestroyChildren();
                var data = model.datas[index];

                void infoHandler()
                {
                    UpdateInfo(cellTrans, data, model.onClick, model.btnOnClick);
                }

                var item = apprConfig.Instantiate(data?.haloData, cellTrans);
                if (data?.enabled != null)
                    UnityEngine.Object.Instantiate(apprConfig.GetEnabledMark(data.enabled.Value), item);

                var btn = cellTrans.GetComponent<Button>();
                // The listener list is cleared before adding, so a reused cell opens only the info
                // of its current entry.
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(infoHandler);

                Animator anim = item.GetComponentInChildren<Animator>();

                if (anim != null)
                {
                    // The WillExpired animation should start expiredAnimTimeSec before expiry. For
                    // example, with 50000 ms left and the default 20 s, beginDelayMs = 50000 -
                    // 20000 = 30000, so the timer sets the flag after 30 s. With 15000 ms left the
                    // value is -5000, and the flag is set at once.
                    var beginDelayMs = data.LastTime - expiredAnimTimeSec * 1000;

                    var expired = beginDelayMs <= 0;

                    anim.SetBool(WillExpired, expired);

                    if (!expired)
                    {
                        Observable
                        .Timer(TimeSpan.FromMilliseconds(beginDelayMs))
                        .Subscribe(_ =>
                        {
                            anim.SetBool(WillExpired, true);
                        })
                        .AddTo(item);
                    }

                    if (data.isNew)
                        anim.SetTrigger(Born);
                }

                if ((data?.haloData?.Id) != null)
                {
                    // Records where this halo sits, so that a later reward id can scroll to it and
                    // trigger its animation.
                    _haloItemTransforms[data.haloData.Id] = (index, item);
                }
                // 道具过期刷新
                Observable.Timer(TimeSpan.FromMilliseconds(data.LastTime))
                .Subscribe(_ =>
                {
                    // Keeps only entries with time left and removes this halo's id from the
                    // lookup. The grid rebuild that follows then drops the expired cell.
                    HaloModel[] VerifyCacheHalos(HaloModel[] haloDatas)
                    {
                        var halos = haloDatas;
                        halos = halos.Where(d => d.LastTime > 0).ToArray();
                        if (data?.haloData?.Id != null)
                        {
                            _haloItemTransforms.Remove(data.haloData.Id);
                        }

                        return halos;
                    }

                    model.datas = VerifyCacheHalos(model.datas);
                    UpdateModelInternal();
                }).AddTo(item);
                return;
            }

            // Indexes past the data, or calls before any model is set, get an empty, inactive
            // cell.
            ClearItem(cellTrans);
        }

        private void ClearItem(Transform item)
        {
            item.gameObject.SetActive(false);
            item.DestroyChildren();
        }

        private void UpdateInfo(Transform cellTrans,
            HaloModel data,
            Action<string> onClick = null,
            Action<string, string> btnOnClick = null
        )
        {
            // Tapping any item while the panel is open closes the panel instead of switching to
            // the new item.
            if(info.gameObject.activeSelf)
            {
                HideInfo();
                return;
            }
            // A fresh container is made for each opening, so HideInfo can stop the countdown and
            // the auto-hide timer of only this showing.
            infoShowDisposable = new CompositeDisposable();
            info.gameObject.SetActive(true);
            info.position = cellTrans.position;
            infoName.text = data.haloData.RawName;

            var buttons = data.haloData?.Interactions?.Where(i => i.InteractionCanBeShowed());
            buttonRoot.DestroyAllChildren();

            if (!(buttons is null))
                foreach (var interaction in buttons)
                {
                    var btn = Instantiate(buttonViewPrefab, buttonRoot);
                    // A button is interactable only when its interaction has an onClick target.
                    // The click handler checks the same condition again before it reports the
                    // click and opens the target.
                    btn.SetInteractable(interaction.onClick?.GetType() != null);
                    btn.Show(new BtnView.Model
                    {
                        interaction = interaction,
                        OnClick = () =>
                        {
                            if (interaction.onClick?.GetType() != null)
                            {
                                btnOnClick?.Invoke(data.haloData?.Id, interaction.title);
                                App.openerHub.OpenAsync(interaction.onClick);
                            }
                        }
                    });
                }

            onClick?.Invoke(data.haloData?.Id);
            
            closeBtn.SetSingleListener(HideInfo);
            // A zero initial delay fills the countdown at once, and it then refreshes every second
            // from the live LastTime.
            Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1))
            .Subscribe(_ =>
            {
                infoCountDown.text = UpdateLastTime(data.LastTime);
            })
            .AddTo(infoShowDisposable);

            if (string.IsNullOrEmpty(data.haloData.Desc))
            {
                infoDescription.gameObject.SetActive(false);
            }
            else
            {
                infoDescription.gameObject.SetActive(true);
                infoDescription.text = data.haloData.Desc;
            }

            var hv = info.GetComponent<HorizontalOrVerticalLayoutGroup>();

            // Runs the layout group by hand so that the panel size matches the new name, buttons
            // and description in this same frame.
            hv.SetLayoutVertical();
            hv.SetLayoutHorizontal();

            // Closes the panel after infoShowDuration seconds unless HideInfo has already disposed
            // this subscription.
            Observable.Timer(TimeSpan.FromSeconds(infoShowDuration))
                .Subscribe(_ =>
                {
                    HideInfo();
                }).AddTo(infoShowDisposable);
        }

        private string UpdateLastTime(long lastMs)
        {
            // A remaining time of zero or less shows the expired label instead of a formatted
            // duration.
            if (lastMs <= 0)
            {
                return "已过期";
            }

            return TimeUtility.ToTimeString(lastMs);
        }

        private void OnItemVisible(Transform cellTrans, int index, bool isVisible)
        {
            // Visibility changes only for indexes backed by data; other cells stay as ClearItem
            // left them.
            if (!(model is null) && index < model.datas.Length)
            {
                cellTrans.gameObject.SetActive(isVisible);
            }
        }

        private void Clear()
        {
            HideInfo();
            // Resets the grid to zero cells but keeps the callbacks, so a later
            // UpdateModelInternal can repopulate it.
            scrollGrid.UpdateModel(new ScrollGrid.Model()
            {
                dataCount = 0,
                OnUpdateItem = OnUpdateItem,
                OnItemVisible = OnItemVisible
            });
        }

        private void HideInfo()
        {
            // Disposing ends the countdown and auto-hide subscriptions before the panel hides. The
            // call is safe before the first showing, when the field is null.
            infoShowDisposable?.Dispose();
            info.gameObject.SetActive(false);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            infoShowDisposable?.Dispose();
        }

        /// <summary>
        /// Scrolls to the halo's cell when its index is known, then fires its Reward trigger. It
        /// returns the item transform, or null when this id has no built cell.
        /// </summary>
        public Transform ShowHaloEffect(string haloId)
        {
            var (idx, tf) = HaloItemTransform(haloId);
            if(idx > -1)
                scrollGrid.ScrollToIndex(idx);

            if (tf == default) return tf;

            var anim = tf.GetComponentInChildren<Animator>();
            if(anim != null)
            {
                anim.SetTrigger(Reward);
            }
            return tf;
        }
    }
}
