/*
 * Reuses a small set of item views for a long list: only views near the visible window exist, and
 * views leaving it pass through a cache and a pool before being destroyed. Init wraps the layout
 * holder in a LayoutManager and builds the first views through OnDataChange. After that, each
 * UpdateScrap call reads the first visible index and refills the window around it. Holders live in
 * three tiers: AttachedScrap for the current window, Cache for recently left views that keep their
 * data, and a bounded FIFO Pool of hidden views that are rebound to new indices. The adapter
 * supplies the item count, view creation and binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Nornerio.Bamboo;
using UnityEngine;

namespace UI.Extensions.RecyclerView
{
    public abstract class RecyclerView<TViewHolder, TView> : MonoBehaviour where TViewHolder : RecyclerView<TViewHolder, TView>.ViewHolder where TView : Component
    {
        /// <summary>
        /// Holders for the current window, from one before the first visible index to one after the
        /// last.
        /// </summary>
        private readonly List<IViewHolderInfo> AttachedScrap = new List<IViewHolderInfo>();
        /// <summary>
        /// Holders that left the window, oldest first; they keep their index and data and are not
        /// hidden, so scrolling back reuses them without rebinding.
        /// </summary>
        private readonly List<IViewHolderInfo> Cache = new List<IViewHolderInfo>();
        /// <summary>
        /// Checked on each ThrowToCache; PoolSize, by contrast, is only read when OnDataChange
        /// creates the Pool.
        /// </summary>
        public int CacheSize = 3;
        public int PoolSize = 3;
        /// <summary>
        /// First visible index last handled, so UpdateScrap can skip work until scrolling crosses
        /// an item boundary.
        /// </summary>
        private int _firstPosition;
        private ILayoutManager layoutManager;
        private IAdapter adapter;
        private Pool pool;

        /// <summary>
        /// Must run before any scroll or UpdateScrap, since it creates layoutManager and, through
        /// OnDataChange, the pool.
        /// </summary>
        protected void Init(ILayoutHolder layoutHolder, IAdapter adapter)
        {
            layoutManager = new LayoutManager(layoutHolder);
            this.adapter = adapter;
            OnDataChange();
        }

        void AddToAttachedScrap(IViewHolderInfo vh, bool up)
        {
            layoutManager.AttachToGrid(vh, up);
            vh.Show();
            AttachedScrap.Add(vh);
        }

        /// <summary>
        /// Looks up a view by index in the window and then the cache, without moving it; returns
        /// null if the index is in neither, and never looks in the pool.
        /// </summary>
        protected TView TryGetAttachedViewHolderForPosition(int position)
        {
            for (int i = 0; i < AttachedScrap.Count; i++)
            {
                if (AttachedScrap[i].CurrentIndex == position)
                {
                    return AttachedScrap[i].ItemView;
                }
            }

            for (int i = 0; i < Cache.Count; i++)
            {
                if (Cache[i].CurrentIndex == position)
                {
                    return Cache[i].ItemView;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves one index in order: an attached holder, then a cached one, each removed from
        /// its list so the caller owns it. Failing those, a pooled holder is rebound; otherwise a
        /// new view is created. Indices outside 0..count-1 give null, which lets UpdateScrap's
        /// window run one past each end.
        /// </summary>
        IViewHolderInfo TryGetViewHolderForPosition(int position)
        {
            if (position < 0 || position >= adapter.GetItemCount())
                return null;
            for (int i = 0; i < AttachedScrap.Count; i++)
            {
                if (AttachedScrap[i].CurrentIndex == position)
                {
                    var attachedScrap = AttachedScrap[i];
                    AttachedScrap.RemoveAt(i);
                    return attachedScrap;
                }
            }

            for (int i = 0; i < Cache.Count; i++)
            {
                if (Cache[i].CurrentIndex == position)
                {
                    var cache = Cache[i];
                    Cache.RemoveAt(i);
                    return cache;
                }
            }

            // A pooled holder still shows old data, so it is moved to the new index and bound
            // again; LastIndex keeps its previous index.
            IViewHolderInfo fromPool = pool.GetFromPool();
            if (fromPool != null)
            {
                fromPool.Status = ViewHolder.Status.SCRAP;
                fromPool.LastIndex = fromPool.CurrentIndex;
                fromPool.CurrentIndex = position;
                fromPool.Show();
                layoutManager.AttachToGrid(fromPool, true);
                adapter.OnBindViewHolder((TViewHolder)Convert.ChangeType(fromPool, typeof(TViewHolder)), fromPool.CurrentIndex);
                return fromPool;
            }
            // TViewHolder needs a public constructor taking a single TView.
            IViewHolderInfo holderInfo = (ViewHolder)Activator.CreateInstance(typeof(TViewHolder), new object[] { adapter.OnCreateViewHolder() });
            holderInfo.Show();
            holderInfo.CurrentIndex = position;
            holderInfo.LastIndex = position;
            holderInfo.Status = ViewHolder.Status.SCRAP;
            layoutManager.AttachToGrid(holderInfo, true);
            adapter.OnBindViewHolder((TViewHolder)Convert.ChangeType(holderInfo, typeof(TViewHolder)), holderInfo.CurrentIndex);
            return holderInfo;
        }

        /// <summary>
        /// Every holder still in AttachedScrap here has left the window, because UpdateScrap
        /// already removed the ones it reused.
        /// </summary>
        void ThrowAttachedScrapToCache()
        {
            foreach (IViewHolderInfo viewHolderInfo in AttachedScrap)
            {
                ThrowToCache(viewHolderInfo);
            }
        }

        /// <summary>
        /// Example with showCount 3 and first visible index 5: indices 4 to 8 are resolved, reusing
        /// holders already shown and taking the rest from cache, pool or new views. Leftover
        /// holders go to the cache before the window list is replaced.
        /// </summary>
        protected void UpdateScrap()
        {
            int firstPosition = layoutManager.GetFirstPosition();
            if (firstPosition == _firstPosition)
            {
                return;
            }

            _firstPosition = firstPosition;
            var holderInfos = new List<IViewHolderInfo>();
            for (int i = firstPosition - 1; i < firstPosition + layoutManager.GetScreenListSize() + 1; i++)
            {
                var viewHolderInfo = TryGetViewHolderForPosition(i);
                if (viewHolderInfo != null)
                {
                    holderInfos.Add(viewHolderInfo);
                }
            }

            // Runs after the loop, so holders the loop reused are already out of AttachedScrap and
            // are not cached.
            ThrowAttachedScrapToCache();
            AttachedScrap.Clear();
            AttachedScrap.AddRange(holderInfos);
        }

        /// <summary>
        /// Lists each holder's current index per tier, e.g. "Attached: {4,5,6,} Cache: {1,2,} Pool:
        /// {0,}".
        /// </summary>
        public string GetDebugInfo()
        {
            var result = "";
            result += "Attached: {";
            foreach (IViewHolderInfo viewHolderInfo in AttachedScrap)
            {
                result += viewHolderInfo.CurrentIndex + ",";
            }

            result += "} Cache: {";
            foreach (IViewHolderInfo viewHolderInfo in Cache)
            {
                result += viewHolderInfo.CurrentIndex + ",";
            }

            result += "} Pool: {";
            foreach (IViewHolderInfo viewHolderInfo in pool.Scrap)
            {
                result += viewHolderInfo.CurrentIndex + ",";
            }

            result += "}";
            return result;
        }

        /// <summary>
        /// Hides the holder and queues it; if the pool was full, the oldest pooled holder comes
        /// back and is destroyed.
        /// </summary>
        void ThrowToPool(IViewHolderInfo vh)
        {
            vh.Status = ViewHolder.Status.RECYCLED;
            vh.Hide();
            IViewHolderInfo viewHolderInfo = pool.Throw(vh);
            if (viewHolderInfo != null)
            {
                viewHolderInfo.Destroy();
            }
        }

        /// <summary>
        /// Example with CacheSize 3: adding a fourth holder sends the oldest one to the pool, so at
        /// most CacheSize entries remain.
        /// </summary>
        void ThrowToCache(IViewHolderInfo viewHolder)
        {
            viewHolder.Status = ViewHolder.Status.CACHE;
            Cache.Add(viewHolder);
            if (Cache.Count > CacheSize)
            {
                ThrowToPool(Cache[0]);
                Cache.RemoveAt(0);
            }
        }

        /// <summary>
        /// Destroys every holder in all three tiers, then every child of the content. pool is null
        /// on the first call from Init, hence the empty fallback, and it must be recreated before
        /// further use, as OnDataChange does.
        /// </summary>
        protected void Clear()
        {
            (AttachedScrap.Concat(Cache).Concat(pool?.Scrap ?? Enumerable.Empty<IViewHolderInfo>()))
                .ForEach(i => i.Destroy());
            layoutManager.Clear();
            AttachedScrap.Clear();
            pool = null;
            Cache.Clear();
        }

        /// <summary>
        /// Rebuilds all views starting at index pos; a pos outside 0..count returns before anything
        /// is cleared. Example with showCount 3, pos 0 and 10 items: holders 0 to 3 (showCount + 1)
        /// are created and bound; with 2 items only 0 and 1 are.
        /// </summary>
        void OnDataChange(int pos = 0)
        {
            layoutManager.IsCreating = true;
            if (pos < 0 || pos > adapter.GetItemCount())
            {
                return;
            }

            Clear();
            pool = new Pool(PoolSize, CacheSize);
            _firstPosition = pos;
            if (adapter.GetItemCount() > 0)
            {
                IViewHolderInfo item = (IViewHolderInfo) Activator.CreateInstance(typeof(TViewHolder), new object[] { adapter.OnCreateViewHolder() });
                item.CurrentIndex = pos;
                item.LastIndex = pos;
                item.Status = ViewHolder.Status.SCRAP;
                // Attached before binding, so OnBindViewHolder gets a view that is already
                // parented and positioned.
                AddToAttachedScrap(item, true);
                adapter.OnBindViewHolder((TViewHolder)item, pos);
                int size = layoutManager.GetScreenListSize() + 1;
                for (int i = pos + 1; i < size + pos; i++)
                {
                    if (i < adapter.GetItemCount())
                    {
                        IViewHolderInfo holderInfo = (IViewHolderInfo) Activator.CreateInstance(typeof(TViewHolder),
                            new object[] { adapter.OnCreateViewHolder() });
                        holderInfo.CurrentIndex = i;
                        holderInfo.LastIndex = i;
                        holderInfo.Status = ViewHolder.Status.SCRAP;
                        AddToAttachedScrap(holderInfo, true);
                        adapter.OnBindViewHolder((TViewHolder)Convert.ChangeType(holderInfo, typeof(TViewHolder)), i);
                    }
                }

                layoutManager.ClampList();
            }

            layoutManager.IsCreating = false;
            // If the layout's real first index differs from pos, the window is rebuilt around that
            // index.
            UpdateScrap();
        }

        /// <summary>
        /// OnCreateViewHolder makes a new unbound item view; OnBindViewHolder fills a holder for an
        /// index.
        /// </summary>
        protected interface IAdapter
        {
            TView OnCreateViewHolder();
            void OnBindViewHolder(TViewHolder holder, int i);
            int GetItemCount();
        }

        interface IDataObservable
        {
            void NotifyDatasetChanged();
        }

        interface ILayoutManager
        {
            void ScrollTo(int position);
            void SmothScrollTo(int position);
            void AttachToGrid(IViewHolderInfo vh, bool up);
            int GetFirstPosition();
            int GetScreenListSize();
            void Clear();
            bool IsCreating { get; set; }
            void ClampList();
        }
        /// <summary>
        /// Derives from the recycler itself, so a concrete subclass is one component that is both
        /// the list and its adapter and can pass itself to Init.
        /// </summary>
        public abstract class Adapter : RecyclerView<TViewHolder, TView>, IDataObservable, IAdapter
        {
            public abstract TView OnCreateViewHolder();
            public abstract void OnBindViewHolder(TViewHolder holder, int i);
            public abstract int GetItemCount();
            public void NotifyDatasetChanged()
            {
                OnDataChange();
            }

            public void ScrollTo(int position)
            {
                // Clamped so scrolling never passes the last full page: with 10 items and a
                // viewport of 3, ScrollTo(9) becomes 7 and negative positions become 0.
                layoutManager.ScrollTo(Mathf.Clamp(position, 0, Mathf.Max(0, GetItemCount() - GetViewPortSize())));
                UpdateScrap();
            }

            /// <summary>
            /// Forwards the position without the clamp that ScrollTo applies.
            /// </summary>
            public void SmothScrollTo(int position)
            {
                layoutManager.SmothScrollTo(position);
                UpdateScrap();
            }

            public void ScrollToNextItem()
            {
                ScrollTo(layoutManager.GetFirstPosition() + 1);
            }

            public void ScrollToNextPage()
            {
                // Moves by one viewport; the clamp in ScrollTo stops it at the last full page.
                ScrollTo(layoutManager.GetFirstPosition() + GetViewPortSize());
            }

            public void ScrollToPrevItem()
            {
                ScrollTo(layoutManager.GetFirstPosition() - 1);
            }

            public void ScrollToPrevPage()
            {
                ScrollTo(layoutManager.GetFirstPosition() - GetViewPortSize());
            }

            public int Position
            {
                get { return layoutManager.GetFirstPosition(); }
            }

            public bool CanMovePrev()
            {
                return Position > 0;
            }

            public bool CanMoveNext()
            {
                // True while the first visible index is below the last page start, e.g. below 7
                // for 10 items and a viewport of 3.
                return Position < GetItemCount() - GetViewPortSize();
            }

            public abstract int GetViewPortSize();
        }

        /// <summary>
        /// Forwards to the layout holder; AttachToGrid parents a view, places it by CurrentIndex
        /// and renames it Item_ plus that index.
        /// </summary>
        class LayoutManager : ILayoutManager
        {
            ILayoutHolder _layoutHolder;

            public LayoutManager(ILayoutHolder layoutHolder)
            {
                _layoutHolder = layoutHolder;
            }

            public void ScrollTo(int position)
            {
                _layoutHolder.ScrollTo(position);
            }

            public void SmothScrollTo(int position)
            {
                _layoutHolder.SmoothScrollTo(position);
            }

            public void AttachToGrid(IViewHolderInfo vh, bool up)
            {
                _layoutHolder.AddChild(vh.RectTransform, up);
                _layoutHolder.PositionChild(vh.RectTransform, vh.CurrentIndex);
                vh.RectTransform.name = $"Item_{vh.CurrentIndex}";
            }

            public int GetFirstPosition()
            {
                return _layoutHolder.GetFirstVisibleChildIndex();
            }

            public int GetScreenListSize()
            {
                return _layoutHolder.GetSize();
            }

            public void Clear()
            {
                _layoutHolder.ClearChildren();
            }

            public bool IsCreating { get; set; }

            public void ClampList()
            {
            }
        }

        #region inner class

        /// <summary>
        /// Bounded FIFO of hidden holders waiting to be rebound; the oldest is both the first
        /// reused and the first evicted.
        /// </summary>
        class Pool
        {
            private int poolSize;

            /// <summary>
            /// 回收队列
            /// </summary>
            public Queue<IViewHolderInfo> Scrap = new Queue<IViewHolderInfo>();

            private int cacheSize;

            public Pool(int poolSize, int cacheSize)
            {
                this.poolSize = poolSize;
                this.cacheSize = cacheSize;
            }

            public bool IsFull()
            {
                // True once Scrap holds poolSize or more holders.
                return Scrap.Count >= poolSize;
            }

            public IViewHolderInfo GetFromPool()
            {
                if (Scrap.Count > 0)
                {
                    return Scrap.Dequeue();
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// When full, dequeues the oldest holder, enqueues vh and returns the oldest so the
            /// caller destroys it; otherwise it returns null. The queue thus never grows past
            /// poolSize.
            /// </summary>
            public IViewHolderInfo Throw(IViewHolderInfo vh)
            {
                if (Scrap.Count < poolSize)
                {
                    vh.Status = ViewHolder.Status.RECYCLED;
                    Scrap.Enqueue(vh);
                }
                else
                {
                    vh.Status = ViewHolder.Status.RECYCLED;
                    IViewHolderInfo viewHolderInfo = Scrap.Dequeue();
                    Scrap.Enqueue(vh);
                    return viewHolderInfo;
                }

                return null;
            }
        }

        /// <summary>
        /// Lets the recycler move holders between tiers; ViewHolder implements it explicitly, so
        /// subclasses cannot change indices or status through their own type.
        /// </summary>
        interface IViewHolderInfo
        {
            int LastIndex { get; set; }
            int CurrentIndex { get; set; }
            TView ItemView { get; }
            RectTransform RectTransform { get; set; }
            ViewHolder.Status Status { get; set; }
            void Destroy();
            void Show();
            void Hide();
        }

        /// <summary>
        /// Subclasses supply Show and Hide and read the bound index through GetAdapterPosition.
        /// </summary>
        public abstract class ViewHolder : IViewHolderInfo
        {
            RectTransform rectTransform;
            int last_index;
            int current_index;
            Status status;
            long timeStamp;

            public enum Status
            {
                SCRAP,
                CACHE,
                RECYCLED
            }

            public TView ItemView { get; private set; }

            int IViewHolderInfo.LastIndex
            {
                get { return last_index; }
                set { last_index = value; }
            }

            int IViewHolderInfo.CurrentIndex
            {
                get { return current_index; }
                set { current_index = value; }
            }

            RectTransform IViewHolderInfo.RectTransform
            {
                get { return rectTransform; }
                set { rectTransform = value; }
            }

            Status IViewHolderInfo.Status
            {
                get { return status; }
                set { status = value; }
            }

            /// <summary>
            /// The item view needs a RectTransform, which the layout code sizes and positions.
            /// </summary>
            public ViewHolder(TView itemView)
            {
                ItemView = itemView;
                rectTransform = itemView.GetComponent<RectTransform>();
            }

            public int GetAdapterPosition()
            {
                return current_index;
            }

            protected abstract void Show(TView itemView);
            protected abstract void Hide(TView itemView);

            /// <summary>
            /// By default destroys the item's GameObject; this runs when the pool evicts the holder
            /// or on Clear.
            /// </summary>
            protected virtual void Destroy()
            {
                UnityEngine.Object.Destroy(ItemView.gameObject);
            }

            bool IsHidden()
            {
                // An item counts as visible when any of its four world corners falls inside the
                // rectangle from 0,0 to Screen.width,Screen.height.
                return !IsVisibleFrom(ItemView.GetComponent<RectTransform>(), Camera.main);
            }

            void IViewHolderInfo.Show()
            {
                Show(ItemView);
            }

            void IViewHolderInfo.Hide()
            {
                Hide(ItemView);
            }

            static bool IsVisibleFrom(RectTransform rectTransform, Camera camera)
            {
                return CountCornersVisibleFrom(rectTransform, camera) > 0;
            }

            static int CountCornersVisibleFrom(RectTransform rectTransform, Camera camera)
            {
                Rect screen = new Rect(0f, 0f, Screen.width, Screen.height);
                Vector3[] corners = new Vector3[4];
                rectTransform.GetWorldCorners(corners);
                int visibleCorners = 0;
                for (int i = 0; i < corners.Length; i++)
                {
                    if (screen.Contains(corners[i]))
                    {
                        visibleCorners++;
                    }
                }

                return visibleCorners;
            }

            /// <summary>
            /// Orders holders by current index, ascending.
            /// </summary>
            int CompareTo(ViewHolder vh)
            {
                if (vh.current_index > current_index)
                {
                    return -1;
                }
                else if (vh.current_index < current_index)
                {
                    return 1;
                }

                return 0;
            }

            void IViewHolderInfo.Destroy()
            {
                Destroy();
            }
        }

        #endregion
    }
}
